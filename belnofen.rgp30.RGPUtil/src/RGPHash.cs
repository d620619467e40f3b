/*
 * Builds a text listing of MD5 digests for the files under a directory tree, and computes MD5 hex
 * strings for files, streams and byte arrays. CreateHash walks the subdirectories before the
 * current directory's own files, both sorted by name ignoring case, and appends one digest line
 * per file to the output file. Every write opens the output in append mode, so repeated runs add
 * to an existing listing, and DeleteHash removes it when a fresh one is needed.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace belnofen.rgp30.RGPUtil
{
    public static class RGPHash
    {
        /// <summary>
        /// Returns true when the file is absent or was deleted, and false only when deletion
        /// throws.
        /// </summary>
        public static bool DeleteHash(string pathOutput)
        {
            bool ret = true;
            FileInfo fi = new FileInfo(pathOutput);
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns false when pathContents does not exist, writing nothing; with onlyTable set it
        /// appends the fixed line instead of hashing anything.
        /// </summary>
        public static bool CreateHash(string pathContents, string pathOutput, bool onlyTable = false)
        {
            bool ret = true;
            DirectoryInfo rootpath = new DirectoryInfo(pathContents);
            if (rootpath.Exists)
            {
                if (onlyTable)
                {
                    using (StreamWriter sw = new StreamWriter(pathOutput, true, Encoding.UTF8))
                    {
                        sw.WriteLine("table changed.");
                    }
                }
                else
                {
                    // Sorted by name: the file system's own order differs between machines.
                    DirectoryInfo[] dirs = rootpath.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                    foreach (DirectoryInfo nextpath in dirs)
                    {
                        ret = CreateHash(nextpath.FullName, pathOutput);
                    }
                    if (ret)
                    {
                        // Listing and writing share one try, so an unreadable directory or an
                        // unwritable output yields false; lines already written stay in the file.
                        try
                        {
                            FileInfo[] fs = rootpath.GetFiles().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                            if (fs.Length > 0)
                            {
                                using (StreamWriter sw = new StreamWriter(pathOutput, true, Encoding.UTF8))
                                {
                                    foreach (FileInfo fi in fs)
                                    {
                                        // Names are compared in lower case, so serverprj.xml and
                                        // project.hash are skipped in any casing.
                                        if (fi.Name.ToLower() != "serverprj.xml" && fi.Name.ToLower() != "project.hash")
                                        {
                                            // A file that cannot be opened gets an empty digest
                                            // from MD5String, so it appears as an empty line.
                                            sw.WriteLine(RGPHash.MD5String(fi.FullName));
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            ret = false;
                        }
                    }
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public static bool CompareHash(string pathObject, string pathHash)
        {
            return true;
        }

        /// <summary>
        /// Swallows every open or read error and returns an empty string instead of throwing.
        /// </summary>
        public static string MD5String(string path)
        {
            string s = "";
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    s = MD5String(fs);
                }
            }
            catch (Exception)
            {
            }
            return s;
        }

        /// <summary>
        /// Hashes from the stream's current position to its end; the 16-byte digest becomes 32
        /// lowercase hex characters, for example byte 0x0A becomes "0a".
        /// </summary>
        public static string MD5String(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                foreach (byte b in md5.ComputeHash(s))
                {
                    sb.Append(b.ToString("x2"));
                }
                md5.Clear();
            }
            return sb.ToString();
        }

        public static string MD5String(byte[] buf)
        {
            StringBuilder sb = new StringBuilder();
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                foreach (byte b in md5.ComputeHash(buf))
                {
                    sb.Append(b.ToString("x2"));
                }
                md5.Clear();
            }
            return sb.ToString();
        }
    }
}
