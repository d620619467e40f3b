/*
 * Starts the designer as a single instance: it takes a machine-wide named mutex, loads add-in part
 * types from every *.parts.dll beside the executable, reads at most one argument as a project path
 * and applies the configured UI language. A splash runs on its own STA thread while the workspace
 * creates a new project and may open the given one; RGPWorkspace.inInit is the shared flag that
 * keeps the splash up, so every exit path inside the workspace block clears it. The main form then
 * runs, the config is saved after it closes, and the finally block releases the mutex however Main
 * ends.
 */
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Windows;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.SlaveDriver.LocalXML;

using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace belnofen.rgp30.designer
{
    static class Program
    {
        /// <summary>
        /// CreateMutex adds a Global\ prefix to this string; any process that uses the same string
        /// counts as a running instance.
        /// </summary>
        private const string MUTEX_STR = "RGPDesigner_v1_24ab94bc-92c8-46f7-bbd6-77850cb7cf46";
        /// <summary>
        /// Non-null only while this process owns the mutex, which is what lets the finally block
        /// call ReleaseMutex without checking ownership.
        /// </summary>
        private static Mutex _mutex;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // -------------------------------------------------------------------
                // 二重起動防止
                // -------------------------------------------------------------------
                _mutex = CreateMutex(MUTEX_STR);
                // Null means another process already holds the mutex; returning here still passes
                // through finally, which releases nothing because nothing is owned.
                if (_mutex == null)
                {
                    MessageBox.Show(Resources.ERR_LAUNCHED,
                        Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // -------------------------

                Config cfg = new Config();

                string pathWorkBase = cfg.RO.PathWork;
                // An empty or missing configured work path falls back to the temp folder;
                // GetTempPath ends with a separator, so "/tmp/" becomes "/tmp/rgpd".
                if (pathWorkBase == "" || !(new DirectoryInfo(pathWorkBase)).Exists)
                {
                    pathWorkBase = Path.GetTempPath() + "rgpd";
                }
                DirectoryInfo diWork = new DirectoryInfo(pathWorkBase);

                // ----------------------
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // ローカルXMLの pull up
                CLocalXML.NOP();

                // Clearing before the scan makes the registry hold only the types found in this
                // run.
                RGPWorkspace._listType.Clear();

                // dll を探しリフレクションで見つけたクラスを workspace 登録
                foreach (string path in Directory.GetFiles(Application.StartupPath, "*.parts.dll"))
                {
                    Assembly asm = Assembly.LoadFrom(path);
                    foreach (Type t in asm.GetTypes())
                    {
                        // A type is registered only if it is a public class implementing an
                        // interface named IAddinParts and an instance can actually be created from
                        // its DLL; it then goes in under both its full name and its
                        // assembly-qualified name.
                        if (t.IsClass && t.IsPublic && t.GetInterface("IAddinParts") != null)
                        {
                            if (AddinnPartsCommon.CreateInstanceFromDll(path, t.FullName) != null)
                            {
                                RGPWorkspace._listType.Add(t.FullName, t);
                                RGPWorkspace._listTypeQ.Add(t.AssemblyQualifiedName, t);
                            }
                        }
                    }
                }

                string[] args_proj;

                // project does not defined
                string prj = "";

                // ---------------------------
                // パラメータチェック
                // ---------------------------
                args_proj = args;

                // Zero arguments start with an empty project, one argument is taken as a project
                // file path, and more than one is rejected before any window opens.
                if (args_proj.Length == 0)
                {
                    prj = "";
                }
                else if (args_proj.Length == 1)
                {
                    prj = args_proj[0];
                }
                else
                {
                    MessageBox.Show(Resources.ERR_INVALID_ARGS
                        , Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // ------

                if (cfg.RO.LangApp != "" && cfg.RO.LangApp != "default")
                {
                    // An empty or "default" language keeps the operating system's UI culture; any
                    // other value must be a culture name GetCultureInfo accepts, or the exception
                    // leaves Main through the finally block.
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(cfg.RO.LangApp);
                }

                // Setting the process-wide defaults makes threads started afterwards, including
                // the splash thread, use the same culture; the formatting culture is set to the UI
                // culture as well.
                CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentUICulture;
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                // The splash gets its own STA thread so it can show a form while this thread keeps
                // initializing; as a background thread it does not keep the process alive if Main
                // returns early.
                Thread t1 = new Thread(ShowSplash);
                t1.IsBackground = true;
                t1.SetApartmentState(ApartmentState.STA);
                t1.Start();

                using (RGPWorkspace aContext = RGPWorkspace.GetContext(cfg))
                {
                    // new project
                    if (!aContext.NewProject())
                    {
                        // Each early return clears inInit first, because the splash loop keeps
                        // spinning while it is true.
                        RGPWorkspace.inInit = false;
                        MessageBox.Show(Resources.ERR_NEW_PROJECT
                            , Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    diWork.GetDirectories();

                    // 読み込むプロジェクトが存在する
                    if (prj.Length > 0)
                    {
                        int ret = 0;

                        // OpenProject returning 0 means the project could not be opened and 2
                        // means the password prompt was aborted; an exception is logged and leaves
                        // ret at 0, so it is reported as an open failure.
                        try
                        {
                            // xmlファイルからプロジェクトを開く
                            ret = aContext.OpenProject(prj);
                        }
                        catch (Exception ex)
                        {
                            Util.DebugUtil.ExceptionHolder(ex);
                        }

                        // プロジェクトファイルが存在しない。
                        if (ret == 0)
                        {
                            RGPWorkspace.inInit = false;
                            aContext.IsAfterLoadProject = true;
                            MessageBox.Show(Resources.ERR_OPEN_PROJECT
                                , Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return;
                        }
                        // プロジェクトの暗号化ﾊﾟｽﾜｰﾄﾞ入力中断
                        else if (ret == 2)
                        {
                            RGPWorkspace.inInit = false;
                            aContext.IsAfterLoadProject = true;
                            MessageBox.Show(Resources.ERR_ABORTED
                                , Resources.CAP_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Any return value other than 0 or 2 is treated as a successful load.
                        aContext.IsAfterLoadProject = true;
                    }

                    // プロジェクトを開いた場合はダーティを取る。
                    aContext.Project.Dirty = false;

                    // workspace の初期化完了
                    RGPWorkspace.inInit = false;

                    // window bounds are kept in the application config
                    AppConfig.Initialize(Path.Combine(Application.LocalUserAppDataPath, "app.config"));

                    // message flter regist
                    Application.AddMessageFilter(new WinMessageFilter());

                    // validate prameter list
                    RGPWorkspace.Initialize();
                    // The splash is gone before the main window is made: Mono's X11 driver hangs
                    // when two UI threads take events at once.
                    t1.Join();
                    // run app
                    Application.Run(new FMain(aContext, cfg));
                    // Runs only after the main form has closed, and before the workspace is
                    // disposed at the end of the using block; the early returns skip it.
                    cfg.SaveCfg();
                }
            }
            finally
            {
                //アプリケーション終了時にMutexを開放する
                if (_mutex != null)
                {
                    // Ownership is released before the handle is closed, so a second instance
                    // waiting on the name can then acquire it.
                    _mutex.ReleaseMutex();
                    _mutex.Close();
                }
            }
        }

        private static void RemoveWork(DirectoryInfo diWork)
        {
            if (diWork.Exists)
            {
                // ワークディレクトリ配下のサブディレクトリを削除する
                foreach (DirectoryInfo diSub in diWork.GetDirectories())
                {
                    try
                    {
                        RGPTools.DeleteDirRecursive(diSub.FullName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static Mutex CreateMutex(String mutexName)
        {
            // Granting full control to the World SID lets processes under other accounts open the
            // same mutex rather than fail with access denied.
            var ac = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var ms = new MutexSecurity();
            ms.AddAccessRule(ac);

            // The Global\ prefix puts the name in the machine-wide namespace on Windows, so
            // instances in other sessions also see it.
            mutexName = @"Global\" + mutexName;
            bool result;
            var mutex = new Mutex(false, mutexName, out result, ms);
            try
            {
                // The mutex is created unowned and WaitOne(0) tries to take it without blocking;
                // if another process owns it, the handle is closed and null is returned.
                if (!mutex.WaitOne(0, false))
                {
                    mutex.Close();
                    mutex = null;
                }
            }
            catch (AbandonedMutexException)
            {
            }

            // An AbandonedMutexException means the previous owner exited without releasing; the
            // wait still grants ownership, so the mutex is returned as owned.
            return mutex;
        }


        /// <summary>
        /// Runs on the thread started from Main and pumps its messages with DoEvents until at least
        /// 3 seconds have passed and inInit has been cleared; if initialization ends after 1
        /// second, the splash stays about 2 seconds more.
        /// </summary>
        private static void ShowSplash()
        {
            DateTime startTime = DateTime.Now;
            FSplash sp = new FSplash();
            sp.TopMost = true;
            sp.Show();
            // 最低３秒は表示する。
            while ((DateTime.Now - startTime).Seconds < 3 || RGPWorkspace.inInit)
            {
                Application.DoEvents();
            }
            // The form is disposed on the thread that created it, and Main joins this thread
            // before it creates the main window.
            sp.Dispose();
            sp = null;
        }
    }
}
