using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace belnofen.rgp30.RGPUtil
{
    /// <summary>
    /// Turns the address text a user types for the unit into a dotted IPv4 address.
    /// </summary>
    public static class NetHelper
    {
        /// <summary>
        /// Dotted IPv4 text comes back with each part as a plain decimal ("010.0.0.1" gives
        /// "10.0.0.1"). A host name is looked up and gives its first IPv4 address. Anything else,
        /// or a name that does not resolve, gives "".
        /// </summary>
        public static string GetIPAddressString(string text)
        {
            string ret = "";
            if (RegExHelper.IsIPAddrV4(text))
            {
                ret = string.Join(".", text.Split('.').Select(s => int.Parse(s).ToString()));
            }
            else if (RegExHelper.IsDNSName(text))
            {
                try
                {
                    IPAddress addr = Dns.GetHostAddresses(text).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                    if (addr != null) ret = addr.ToString();
                }
                catch (SocketException)
                {
                    ret = "";
                }
            }
            return ret;
        }
    }
}
