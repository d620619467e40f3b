/*
 * Holds one ModelEnum value and converts it to and from an integer and a display name such as
 * "RGP30-N"; the string constructor and ToString use the same six names, so those names
 * round-trip.
 */
namespace belnofen.rgp30.RGPObject
{
    public class Model
    {
        ModelEnum _mdl;

        public Model(ModelEnum mdl)
        {
            _mdl = mdl;
        }

        /// <summary>
        /// The cast does not check that v is a defined member, so an undefined integer is stored as
        /// is and later yields an empty ToString.
        /// </summary>
        public Model(int v)
        {
            try
            {
                _mdl = (ModelEnum)v;
            }
            catch { }
        }

        public Model(string v)
        {
            switch (v)
            {
                case "RGP30-N": _mdl = ModelEnum.RGP30_N; break;
                case "RGP30-G": _mdl = ModelEnum.RGP30_G; break;
                case "RGP6-N": _mdl = ModelEnum.RGP6_N; break;
                case "RGP6-G": _mdl = ModelEnum.RGP6_G; break;
                case "RGP30-N2": _mdl = ModelEnum.RGP30_N2; break;
                case "RGP6-N2": _mdl = ModelEnum.RGP6_N2; break;
                // Unrecognized or null text falls back to RGP30_N rather than failing.
                default: _mdl = ModelEnum.RGP30_N; break;
            }
        }

        public int ToInt32()
        {
            return (int)_mdl;
        }

        public override string ToString()
        {
            string s = "";
            switch (_mdl)
            {
                case ModelEnum.RGP30_N: s = "RGP30-N"; break;
                case ModelEnum.RGP30_G: s = "RGP30-G"; break;
                case ModelEnum.RGP6_N: s = "RGP6-N"; break;
                case ModelEnum.RGP6_G: s = "RGP6-G"; break;
                case ModelEnum.RGP30_N2: s = "RGP30-N2"; break;
                case ModelEnum.RGP6_N2: s = "RGP6-N2"; break;
            }
            return s;
        }

    }
}
