/*
 * Validates host names and IPv4 addresses and strips RTF hidden-text markers, using regular
 * expressions. IsMatch is the shared test: the input counts only if the pattern matches it exactly
 * once and that match covers the whole string.
 */
using System;
using System.Text.RegularExpressions;

namespace belnofen.rgp30.RGPUtil
{
    public static class RegExHelper
    {
        private const string DNS_MATCH_STR = @"([A-Za-z0-9][A-Za-z0-9\-]{1,61}[A-Za-z0-9]\.)+[A-Za-z]+";
        private const string IPV4_MATCH_STR = @"^(([01]?\d{1,2}|2[0-4]\d|25[0-5])\.){3}([01]?\d{1,2}|2[0-4]\d|25[0-5])$";

        private const string LBL_MATCH_STR = @"([A-Za-z0-9\-\.]+)";
        private const string INVISIBLE_STR = @"\\v.*?\\v0";

        /// <summary>
        /// The character check admits only letters, digits, hyphens and dots. Each dot-separated
        /// label must then be 1 to 63 characters and must not start or end with a hyphen, so
        /// "a-b.com" passes while "a..b" and "-a.com" fail.
        /// </summary>
        public static bool IsDNSName(string val)
        {
            bool ret = false;
            if (IsMatch(val, LBL_MATCH_STR))
            {
                string[] lbls = val.Split('.');
                if (lbls.Length > 0)
                {
                    ret = true;
                    for (int i = 0; i < lbls.Length; i++)
                    {
                        if (lbls[i].Length < 1 || lbls[i].Length > 63)
                        {
                            ret = false;
                            break;
                        }
                        if (lbls[i].Substring(0, 1) == "-")
                        {
                            ret = false;
                            break;
                        }
                        if (lbls[i].Substring(lbls[i].Length - 1, 1) == "-")
                        {
                            ret = false;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        public static bool IsIPAddrV4(string val)
        {
            return IsMatch(val, IPV4_MATCH_STR);
        }

        public static bool IsMatch(string val, string match)
        {
            bool ret = false;
            MatchCollection matchs = null;
            Regex r = new Regex(match);
            try
            {
                // Errors raised while matching, such as a null input, are caught and give false.
                matchs = r.Matches(val);
                if (matchs.Count == 1 && matchs[0].Value == val)
                {
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        public static string RemoveRtfInvisible(string s)
        {
            string str = s;
            Regex r = new Regex(INVISIBLE_STR);
            foreach (Match m in r.Matches(s))
            {
                // "\v0" must be removed before "\v", or its trailing 0 would remain; "a\vx\v0b"
                // becomes "axb".
                string s2 = m.Value.Replace(@"\v0", "").Replace(@"\v", "");
                str = str.Replace(m.Value, s2);
            }
            return str;
        }
    }
}
