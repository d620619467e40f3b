using System;
using System.Collections.Generic;

namespace belnofen.rgp30.RGPUtil
{
    /// <summary>
    /// 式セル: one node of a parsed expression. An operator has ValueType Expression and its
    /// operator in Text, with Left and Right (binary) or Arg (unary). A number is a Literal, a
    /// symbol a Symbol or, written as @{name}, a Reference; Text holds the number or the name.
    /// </summary>
    public class ExpCell
    {
        public ExpCellStateEnum State { get; set; } = ExpCellStateEnum.Success;
        public ValueTypeEnum ValueType { get; set; }
        public string Text { get; set; } = "";
        public ExpCell Left { get; set; }
        public ExpCell Right { get; set; }
        public ExpCell Arg { get; set; }

        /// <summary>
        /// Writes the tree as a JavaScript expression, every operation in brackets. Each symbol
        /// becomes a variable "d_" + Expression.CntObjStr, entered in table (variable name to
        /// symbol name); a symbol already in table reuses its variable. A cell in an error state
        /// (E_*) throws FormatException.
        /// </summary>
        public static string BuildExp(ref SortedList<string, string> table, ExpCell cell)
        {
            if (cell.State >= ExpCellStateEnum.E_Syntax) throw new FormatException(cell.State + ": " + cell.Text);
            switch (cell.ValueType)
            {
                case ValueTypeEnum.Symbol:
                case ValueTypeEnum.Reference:
                    int i = table.IndexOfValue(cell.Text);
                    if (i >= 0) return table.Keys[i];
                    string name = "d_" + Expression.CntObjStr;
                    table.Add(name, cell.Text);
                    return name;
                case ValueTypeEnum.Literal:
                    return cell.Text;
                default:
                    if (cell.Arg != null) return "(" + cell.Text + BuildExp(ref table, cell.Arg) + ")";
                    return "(" + BuildExp(ref table, cell.Left) + " " + cell.Text + " " + BuildExp(ref table, cell.Right) + ")";
            }
        }
    }
}
