// Stand-in for the transfer client of the RGP30 panel unit (its TCP file-transfer protocol), as
// RGPTransfer's FTransferContents calls it: only those members. Each unit is a folder on this machine,
// $RGP30_UNIT_DIR/<address>_<port>/ (default: <LocalApplicationData>/RGP30Units); it holds unit.ini
// (lines user=, pass=, model=; missing lines mean "", "", 0) and the transferred files under
// contents/. No address is ever contacted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace belnofen.rgp30.RGPTransfer
{
    public enum XferStateEnum
    {
        None,
        Interrupt,
        Same,
        NotSame,
        Info,
    }

    public class RGPXferErr
    {
        public int Code;
        public string Message = "";
        public XferStateEnum State = XferStateEnum.None;
        public bool Cancel;
    }

    public struct RGPVerInfo
    {
        public int model;

        public static RGPVerInfo NewValue()
        {
            return new RGPVerInfo();
        }
    }

    public class RGPXferException : Exception
    {
        public int Code { get; private set; }

        public RGPXferException(RGPXferErr err) : base(err.Message)
        {
            Code = err.Code;
        }
    }

    public static class TransCommon
    {
        /// <summary>Logs in to the unit and reads its version (the model).</summary>
        public static void InitAndGetUnitVer(string addr, ushort port, string uid, string pass, ref RGPVerInfo ver)
        {
            ver.model = RGPXfer.Login(addr, port, uid, pass).Model;
        }
    }

    public static class RGPXfer
    {
        private const int ERR_CONNECT = 0x01010001;
        private const int ERR_LOGIN = 0x01020001;
        private const int ERR_IO = 0x01030001;
        private const int ERR_NOFILE = 0x01030012;
        private const int ERR_ABORTED = 0x01040001;

        public delegate void CallbackFuncDelegate(int state);

        public static string UserID = "";
        public static string Pass = "";
        public static string PrevIPAddr = "";
        public static bool AbortRequest;

        private static string _addr = "";
        private static ushort _port;
        private static string _uid = "";
        private static string _pass = "";
        private static string _localDir = "";
        private static volatile bool _abort;
        private static RGPXferErr _lastError = new RGPXferErr();

        internal class Unit
        {
            public string Dir;
            public int Model;
            public string Contents { get { return Path.Combine(Dir, "contents"); } }
        }

        private static string UnitRoot()
        {
            string root = Environment.GetEnvironmentVariable("RGP30_UNIT_DIR");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RGP30Units");
            }
            return root;
        }

        private static RGPXferException Fail(int code, string message)
        {
            _lastError = new RGPXferErr { Code = code, Message = message };
            return new RGPXferException(_lastError);
        }

        /// <summary>Reaches the unit's folder and checks the user and password it holds.</summary>
        internal static Unit Login(string addr, ushort port, string uid, string pass)
        {
            string dir = Path.Combine(UnitRoot(), addr + "_" + port);
            if (!Directory.Exists(dir))
            {
                throw Fail(ERR_CONNECT, string.Format("No RGP30 unit answers at {0}:{1}.", addr, port));
            }
            Dictionary<string, string> ini = new Dictionary<string, string>();
            string pathIni = Path.Combine(dir, "unit.ini");
            if (File.Exists(pathIni))
            {
                foreach (string line in File.ReadAllLines(pathIni))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        ini[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
            }
            string u, p, m;
            ini.TryGetValue("user", out u);
            ini.TryGetValue("pass", out p);
            ini.TryGetValue("model", out m);
            if ((u ?? "") != (uid ?? "") || (p ?? "") != (pass ?? ""))
            {
                throw Fail(ERR_LOGIN, "The RGP30 unit refused the user ID or password.");
            }
            int model;
            int.TryParse(m, out model);
            return new Unit { Dir = dir, Model = model };
        }

        private static Unit Connect()
        {
            Unit unit = Login(_addr, _port, _uid, _pass);
            Directory.CreateDirectory(unit.Contents);
            return unit;
        }

        private static string UnitPath(Unit unit, string path)
        {
            return Path.Combine(unit.Contents, path.Replace('\\', '/').TrimEnd('/'));
        }

        private static T Io<T>(Func<T> f)
        {
            try
            {
                return f();
            }
            catch (IOException ex)
            {
                throw Fail(ERR_IO, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw Fail(ERR_IO, ex.Message);
            }
        }

        public static void Init(string addr, ushort port, string uid, string pass, string localDir, int model)
        {
            _addr = addr;
            _port = port;
            _uid = uid;
            _pass = pass;
            _localDir = localDir;
        }

        /// <summary>Wipes every file of the unit's project.</summary>
        public static void Delete()
        {
            Unit unit = Connect();
            Io(() => { Directory.Delete(unit.Contents, true); Directory.CreateDirectory(unit.Contents); return 0; });
        }

        /// <summary>Deletes one file, or a folder ("Table/"), on the unit; a missing one is no error.</summary>
        public static void Delete(string path)
        {
            Unit unit = Connect();
            string target = UnitPath(unit, path);
            Io(() =>
            {
                if (Directory.Exists(target))
                {
                    Directory.Delete(target, true);
                }
                else if (File.Exists(target))
                {
                    File.Delete(target);
                }
                return 0;
            });
        }

        /// <summary>Sends one file of the local folder to the same place on the unit.</summary>
        public static void Put(string file)
        {
            Unit unit = Connect();
            string src = Path.Combine(_localDir, file);
            if (!File.Exists(src))
            {
                throw Fail(ERR_NOFILE, "File not found: " + src);
            }
            string dst = UnitPath(unit, file);
            Io(() => { Directory.CreateDirectory(Path.GetDirectoryName(dst)); File.Copy(src, dst, true); return 0; });
        }

        /// <summary>
        /// Sends the local folder (or its sub-folder <paramref name="path"/>) with all sub-folders on a
        /// worker thread. The callback gets 1 at the start, 2 after each file, then 3 (done), 4 (error)
        /// or 5 (aborted).
        /// </summary>
        public static void PutA(string path, CallbackFuncDelegate callback)
        {
            Unit unit = Connect();
            string src = path == null ? _localDir : Path.Combine(_localDir, path);
            _abort = false;
            new Thread(() =>
            {
                int state = 3;
                callback(1);
                try
                {
                    foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
                    {
                        if (_abort)
                        {
                            Fail(ERR_ABORTED, "The transfer was aborted.");
                            state = 5;
                            break;
                        }
                        string rel = f.Substring(src.Length).TrimStart(Path.DirectorySeparatorChar);
                        if (path != null)
                        {
                            rel = Path.Combine(path, rel);
                        }
                        string dst = UnitPath(unit, rel);
                        Directory.CreateDirectory(Path.GetDirectoryName(dst));
                        File.Copy(f, dst, true);
                        callback(2);
                    }
                }
                catch (Exception ex)
                {
                    Fail(ERR_IO, ex.Message);
                    state = 4;
                }
                callback(state);
            }) { IsBackground = true }.Start();
        }

        /// <summary>Fetches one file of the unit into the local folder.</summary>
        public static void Get(string file)
        {
            Unit unit = Connect();
            string src = UnitPath(unit, file);
            if (!File.Exists(src))
            {
                throw Fail(ERR_NOFILE, "The RGP30 unit has no file " + file + ".");
            }
            Io(() => { File.Copy(src, Path.Combine(_localDir, file), true); return 0; });
        }

        /// <summary>Stops a running PutA after the file it is sending.</summary>
        public static void Abort()
        {
            _abort = true;
        }

        /// <summary>Makes the unit take up the transferred project: it notes the time in applied.txt.</summary>
        public static void ApplySettings()
        {
            Unit unit = Connect();
            Io(() => { File.WriteAllText(Path.Combine(unit.Dir, "applied.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")); return 0; });
        }

        public static RGPXferErr GetLastError()
        {
            return _lastError;
        }
    }
}
