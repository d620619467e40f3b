/*
 * Static helpers for the parts code: font text conversion through one shared FontConverter,
 * recursive directory deletion, regex and encoding checks on strings, Base64 over UTF-8, and small
 * formatters for numbers, colors and script strings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace belnofen.rgp30.RGPObject {
	public class RGPTools {
		public static Font DefaultFont() {
			return SystemFonts.DefaultFont;
		}
		
		/// <summary>
		/// Both font methods use this one converter with the en-US culture, so font text reads and
		/// writes the same way on any machine culture.
		/// </summary>
		private static FontConverter _fc = new FontConverter();
		public static string xFontToString(Font f) {
			if (f == null) f = DefaultFont();
			return _fc.ConvertToString(null, System.Globalization.CultureInfo.GetCultureInfo("en-US"), f);
		}
		
		public static Font xFontFromString(string s) {
			try {
				return (Font)RGPTools._fc.ConvertFromString(null, System.Globalization.CultureInfo.GetCultureInfo("en-US"), s);
			} catch (Exception ex) {
				// Any parse failure is logged and replaced by the system default font instead of
				// propagating.
				DebugUtil.ExceptionHolder(ex);
				return DefaultFont();
			}
		}

		public static void DeleteDirRecursive(string path) {
			DirectoryInfo TargetInfo = new DirectoryInfo(path);

			if (!TargetInfo.Exists) {
				throw new System.IO.FileNotFoundException(string.Format("{0} was not found!", path), path);
			}

			// Files are deleted first and subdirectories are emptied by recursion, because
			// DirectoryInfo.Delete() without the recursive flag throws IOException on a non-empty
			// directory.
			foreach (FileInfo file in TargetInfo.GetFiles()) {
				file.Delete();
			}

			foreach (DirectoryInfo subDir in TargetInfo.GetDirectories()) {
				RGPTools.DeleteDirRecursive(subDir.FullName);
			}

			TargetInfo.Delete();
		}

		/// <summary>
		/// &#x30B5;&#x30ED;&#x30B2;&#x30FC;&#x30C8;&#x30DA;&#x30A2;&#x30C1;&#x30A7;&#x30C3;&#x30AF;
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool IsSurrogateNet(string str) {
			bool ret = false;
			string str2 = str;
			for (int i = 0; i < str2.Length; i++) {
				if (Char.IsSurrogate(str2[i])) {
					ret = true;
					break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Each pattern matches characters that make a check fail: anything but ASCII letters,
		/// digits and underscore; a fixed set of ranges that includes both surrogate halves and the
		/// private-use area; and quote or backslash characters.
		/// </summary>
		public const string SV_UID_PASS = @"[^a-zA-Z0-9_]+";
		public const string SV_SURROGATE = @"[\u2600-\u26FF\u0530-\u058F\u0A00-\u0A7F\uD800-\uDBFF\uDC00-\uDFFF\uE000-\uF8FF]+";
		public const string SV_SPCL1 = @"['""\\]+";
		
		public static bool IsSurrogate(string str)
		{
			MatchCollection mc;
			return IsSurrogate(str, out mc);
		}
		public static bool IsSurrogate(string str, out MatchCollection mc)
		{
			bool ret = false;
			mc = null;
			Regex reg = new Regex(SV_SURROGATE);
			try{
				mc = reg.Matches(str);
				// True means there is no match at all, for example in plain ASCII text. A null
				// string makes Matches throw, and the catch then returns false.
				ret = mc.Count <= 0;
			}catch{
				ret = false;
			}
			return ret;
		}
		public static bool IsUidPass(string str)
		{
			MatchCollection mc;
			return IsUidPass(str, out mc);
		}
		public static bool IsUidPass(string str, out MatchCollection mc)
		{
			bool ret = false;
			mc = null;
			Regex reg = new Regex(SV_UID_PASS);
			try{
				mc = reg.Matches(str);
				// "user_1" passes and "a-b" fails, and an empty string passes because nothing
				// matches.
				ret = mc.Count <= 0;
			}catch{
				ret = false;
			}
			return ret;
		}
		
		//&#x6587;&#x5B57;&#x30C1;&#x30A7;&#x30C3;&#x30AF;
		public static bool IsGeneralStr(string str)
		{
			MatchCollection mc;
			return IsGeneralStr(str, out mc);
		}
		public static bool IsGeneralStr(string str, out MatchCollection mc)
		{
			bool ret = false;
			mc = null;
			Regex reg = new Regex(SV_SPCL1);
			try{
				mc = reg.Matches(str);
				ret = mc.Count <= 0;
			}catch{
				ret = false;
			}
			return ret;
		}
		
		//&#x6A19;&#x6E96;&#x6587;&#x5B57;
		public static void RTrim(int n, ref string str)
		{
			// With n=3, "abcdef" becomes "abc". An n at or above the length leaves the string
			// unchanged, and a negative n makes Substring throw.
			if (n < str.Length) {
				str = str.Substring(0, n);
			}
		}
		
		/// <summary>
		/// &#x534A;&#x89D2;&#x30C1;&#x30A7;&#x30C3;&#x30AF;
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
		public static bool IsSingleByteString(string v)
		{
			bool ret = true;
			// Compares the character count with the Shift_JIS byte count. For "abc" both counts
			// are 3, so the result is true, while any character that takes two bytes makes the
			// counts differ.
			if (0 < v.Length) {
				int lengthCharByChar = v.Length;
				int lengthString = Encoding.GetEncoding("sjis").GetByteCount(v);
				ret = lengthCharByChar == lengthString;
			}
			return ret;
		}
		
		public static string BS64Enc(string val)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(val));
		}
		
		public static string BS64Dec(string val)
		{
			byte[] bytes = Convert.FromBase64String(val);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// &#x4E38;&#x3081;&#x3092;&#x884C;&#x3046;
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static float FloatFmt(float val)
		{
			// Rounds by going through three-decimal text: 1.23456f becomes "1.235" and then
			// 1.235f.
			return float.Parse(val.ToString("0.000"));
		}
		
		/// <summary>
		/// &#x8272;&#x53D8;&#x63DB;
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static Color ConvColor(Color c)
		{
			return Color.FromArgb(c.ToArgb());
		}

		public static string ReadIndexString(DevAddress addr) {
			string indexJson = "";
			// Doubled braces print literal braces, and the values go in unescaped; a null address
			// gives index -1 with empty names.
			if (addr != null) {
				//-- parts.js&#x5185;&#x3067;&#x5B9A;&#x7FA9;&#x3057;&#x3066;&#x3044;&#x308B;configObj&#x30B9;&#x30BF;&#x30A4;&#x30EB;&#x306B;&#x5408;&#x3046;&#x3088;&#x3046;&#x4FEE;&#x6B63;
				indexJson = string.Format("{{index: {0}, varname: '{1}', type: '{2}'}}"
					, addr.ReadIndex.ToString(), addr.VariableName, addr.AccessType.ToString());
			}else {
				indexJson = "{index: -1, varname: '', type: ''}";
			}
			return indexJson;
		}

		public static string GetRgbString(Color color) {
			// Alpha is scaled to 0..1 and rounded to two places: A=128 gives 0.50196 and then 0.5,
			// so the output is rgba(R, G, B, 0.5).
			double a = Math.Round((double)(color.A / 255f), 2);
			return string.Format(string.Format("rgba({0}, {1}, {2}, {3})", color.R, color.G, color.B, a));
		}
	}
}
