/*
 * Turns a symbol-based device address into the device addresses its expression names. Split
 * returns the parent alone unless it is both a symbol and an expression; otherwise it parses the
 * symbol's expression, rewrites parent.Expression in place and resolves the symbols gathered in
 * the process.
 */
using System.Collections.Generic;
using System.Linq;


namespace belnofen.rgp30.RGPObject
{
    public static class DevicesSplitter
    {
        #region Methods
        public static DevAddress[] Split(DevAddress parent)
        {
            var devices = new List<DevAddress>();
            if (!parent.IsSymbol || !parent.IsExpression)
            {
                return new DevAddress[] { parent };
            }

            try
            {
                var exp = new RGPUtil.Expression(RGPWorkspace.GetExpFromSymbol(parent.SymbolName));
                RGPUtil.ExpCell expCell = exp.Parse();
                var table = new SortedList<string, string>();

                parent.Expression = RGPUtil.ExpCell.BuildExp(ref table, expCell);

                // SortedList iterates by key, so devices come out ordered by variable name; any
                // unresolved symbol throws, and no partial array is returned.
                foreach (var item in table)
                {
                    var dev = RGPWorkspace.GetAddressFromSymbol(item.Value, parent.RGPParts);
                    if (dev == null)
                    {
                        throw new RGPException(Properties.Resources.ERR_SYMBOL_NOTFOUND);
                    }
                    dev.VariableName = item.Key;
                    devices.Add(dev);
                }

            }
            catch
            {
                throw;
            }

            return devices.ToArray();
        }
        #endregion
    }
}
