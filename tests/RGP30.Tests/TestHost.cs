using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using Xunit;

// The drivers' table, the workspace and the type lists are process-wide statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RGP30.Tests
{
    /// <summary>The designer's surroundings for tests: its folders, settings and workspace.</summary>
    public static class TestHost
    {
        static readonly object Lock = new object();
        static bool initialized;
        public static readonly string WorkDir = Path.Combine(Path.GetTempPath(), "rgp30t_work");

        /// <summary>Makes the test runner's domain look like the designer's process: the code takes
        /// BaseDirectory + "Driver" / "Master" (the runner's base has no trailing separator) and the
        /// entry assembly's version (the runner has none).</summary>
        static TestHost()
        {
            // RGPObject.cfg (RGPWorkspace.WriteConfig) goes under ApplicationData: keep it in a temp folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(WorkDir, "config"));
            string appBase = AppDomain.CurrentDomain.BaseDirectory;
            if (!appBase.EndsWith("/"))
            {
                var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
                setup.ApplicationBase = appBase + "/";
            }
            if (Assembly.GetEntryAssembly() == null)
            {
                string dir = Path.Combine(Path.GetTempPath(), "rgp30t_entry_" + System.Diagnostics.Process.GetCurrentProcess().Id);
                Directory.CreateDirectory(dir);
                AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("designer"), AssemblyBuilderAccess.Save, dir);
                ModuleBuilder mb = ab.DefineDynamicModule("designer", "designer.exe");
                TypeBuilder tb = mb.DefineType("Program", TypeAttributes.Public);
                MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
                main.GetILGenerator().Emit(OpCodes.Ret);
                tb.CreateType();
                ab.SetEntryPoint(main);
                ab.Save("designer.exe");
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "designer.exe"));
            }
        }

        /// <summary>The settings at <paramref name="path"/> as <c>new Config()</c> loads them (the
        /// real path is fixed to a system folder).</summary>
        public static Config ConfigAt(string path)
        {
            var cfg = (Config)FormatterServices.GetUninitializedObject(typeof(Config));
            cfg._pathRO = path;
            typeof(Config).GetMethod("LoadCfg", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cfg, null);
            return cfg;
        }

        /// <summary>The workspace as Program.Main makes it (settings, drivers), with a new project.</summary>
        public static RGPWorkspace NewProject()
        {
            lock (Lock)
            {
                Directory.CreateDirectory(WorkDir);
                Config cfg = ConfigAt(Path.Combine(WorkDir, "designer.cfg"));
                cfg.RO.PathWork = WorkDir;
                RGPWorkspace ws = RGPWorkspace.GetContext(cfg);
                if (!initialized) { RGPWorkspace.Initialize(); initialized = true; }
                Assert.True(ws.NewProject());
                return ws;
            }
        }

        /// <summary>The row of Mono's property grid with this label.</summary>
        public static GridItem Row(PropertyGrid grid, string label)
        {
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            Func<GridItem, GridItem> find = null;
            find = g => g.Label?.Trim() == label ? g : g.GridItems.Cast<GridItem>().Select(find).FirstOrDefault(x => x != null);
            return find(root);
        }

        /// <summary>A value typed into the row, as Mono's grid sets it.</summary>
        public static void TypeIn(GridItem row, string text) =>
            row.GetType().GetMethod("SetValue").Invoke(row, new object[] { text, null });

        /// <summary>The row's "..." as Mono's grid runs it: <paramref name="fill"/> works in the
        /// editor's dialog, then its OK is clicked.</summary>
        public static void Edit(GridItem row, Action<Form> fill) =>
            row.GetType().GetMethod("EditValue").Invoke(row, new object[] { new Dialog(fill) });

        sealed class Dialog : IWindowsFormsEditorService
        {
            readonly Action<Form> fill;
            public Dialog(Action<Form> fill) { this.fill = fill; }
            public void CloseDropDown() { }
            public void DropDownControl(Control c) { }
            public DialogResult ShowDialog(Form dlg)
            {
                dlg.Show();
                fill(dlg);
                ((Button)dlg.AcceptButton).PerformClick();
                return dlg.DialogResult;
            }
        }
    }
}
