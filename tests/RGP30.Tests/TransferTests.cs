/*
 * Drives the transfer dialog in its Transfer, Confirm and Information modes against a unit folder
 * under a TempDir, and reads the results from files, from the dialog's fields and from the text of
 * any message box it raises. Setup builds a new project with a small contents folder. It also
 * points RGP30_UNIT_DIR at the temp folder, writes the unit's unit.ini and the saved address list,
 * and sets the static credentials on RGPXfer. Open creates the dialog. Run shows it modally,
 * presses its OK from the Shown event, and polls the open forms on a timer to capture and close
 * message boxes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPTransfer;
using Xunit;

namespace RGP30.Tests
{
    // Transfer, Compare and Info of the transfer dialog (RGPTransfer) as the designer's menus open it, against
    // a unit kept in a temp folder by the transfer stand-in (RGP30_UNIT_DIR); no address is contacted.
    public class TransferTests
    {
        /// <summary>
        /// Written into the saved address list and used as the start of the unit folder's name; the
        /// expected messages are formatted with it too.
        /// </summary>
        const string Addr = "192.0.2.10";   // a documentation address: only names the unit's folder
        /// <summary>
        /// Reads the transfer assembly's own resource strings, so the expected texts match whatever
        /// the dialog shows under the current UI culture.
        /// </summary>
        static readonly ResourceManager Res = new ResourceManager("belnofen.rgp30.RGPTransfer.Properties.Resources", typeof(FTransferContents).Assembly);

        // The test runner's AppDomain made to look like the designer's: the program joins "Master"
        // straight onto its base folder (an exe's ends with a separator, Mono gives the runner's
        // none), and CreateLocalInformation reads the entry assembly's version (the runner has none;
        // running a one-line exe in this AppDomain sets it).
        // A workspace with a new project and a built contents folder; the unit answers with user
        // "op", password "pw1" and the project's model.
        static RGPWorkspace Setup(TempDir t, out string unitDir)
        {
            RGPWorkspace ws = TestHost.NewProject();
            string contents = ws.GetContentsPath();
            // Besides the root page, one page sits in a subfolder, so a transfer must carry nested
            // folders; the first test later rewrites Screen/s1.html to make Compare differ.
            Directory.CreateDirectory(Path.Combine(contents, "Screen"));
            File.WriteAllText(Path.Combine(contents, "index.html"), "<html></html>");
            File.WriteAllText(Path.Combine(contents, "Screen", "s1.html"), "<p>1</p>");
            // The variable is process-wide, so each test sets it to its own TempDir; the unit is
            // then the subfolder named from Addr with the numeric suffix below.
            Environment.SetEnvironmentVariable("RGP30_UNIT_DIR", t.Path);
            unitDir = t.File(Addr + "_30559");
            Directory.CreateDirectory(unitDir);
            // unit.ini holds the user and password the unit accepts and its model as the integer
            // of the project's Model; the refusal test rewrites this file to break one of them.
            File.WriteAllLines(Path.Combine(unitDir, "unit.ini"), new[] { "user=op", "pass=pw1", "model=" + (int)ws.Project.Model });
            // The saved address list gets only Addr, and WriteConfig must succeed; the
            // invalid-address test overwrites the list the same way.
            RGPCfg cfg = new RGPCfg();
            cfg.RGPIPAddrs.Add(Addr);
            Assert.True(RGPWorkspace.WriteConfig(cfg));
            // The credentials are statics on RGPXfer that outlive a test, so every Setup restores
            // op and pw1 after the wrong-password test has changed Pass.
            RGPXfer.UserID = "op";
            RGPXfer.Pass = "pw1";
            return ws;
        }

        // Opens the dialog as FMain does and presses OK; a message box is closed and its text
        // returned. A dialog left open after its message is cancelled.
        static string Run(FTransferContents f, out DialogResult result)
        {
            // msg keeps the text of the last box seen; ticks counts 100 ms timer ticks and
            // restarts at each closed box.
            string msg = null;
            int ticks = 0;
            // Forms open before the dialog are recorded, so only windows that appear while it runs
            // are taken for message boxes.
            var before = new System.Collections.Generic.List<Form>();
            foreach (Form o in Application.OpenForms) before.Add(o);
            // A Windows Forms timer ticks on the UI thread, which keeps pumping during the modal
            // ShowDialog, so the handler can close boxes the dialog opens from its own work.
            Timer tm = new Timer { Interval = 100 };
            tm.Tick += (s, e) =>
            {
                ticks++;
                foreach (Form o in Application.OpenForms)
                {
                    if (o != f && !before.Contains(o))
                    {
                        // Where the box's type has the non-public msgbox_text field, its message
                        // is read by reflection; otherwise the form's caption is taken.
                        FieldInfo fi = o.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        msg = fi != null ? (string)fi.GetValue(o) : o.Text;
                        o.Close();
                        // Resetting ticks after a box gives the dialog another half second before
                        // the check below can cancel it.
                        ticks = 0;
                        return;
                    }
                }
                // The dialog is cancelled more than 5 ticks after a box closed while it stays
                // open, or after 300 ticks in all; e.g. a box closed at tick 12 resets ticks to 0,
                // and at the 6th tick after that DialogResult becomes Cancel, ending ShowDialog.
                if ((msg != null && ticks > 5) || ticks > 300)
                {
                    f.DialogResult = DialogResult.Cancel;
                }
            };
            // OK is pressed only once the dialog is shown, so its work runs inside the pumped
            // modal loop; the timer is started first so it catches a box raised during the click.
            f.Shown += (s, e) => { tm.Start(); ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); };
            result = f.ShowDialog();
            // Stopping and disposing the timer keeps its handler away from the next dialog.
            tm.Stop();
            tm.Dispose();
            return msg;
        }

        /// <summary>
        /// The dialog gets the workspace's contents and temporary folders, the mode and the model
        /// number; it is handed back through dlg so the caller can read its fields, and the caller
        /// must dispose it.
        /// </summary>
        static string Open(RGPWorkspace ws, FTransferContents.DialogTypeEnum type, int model, out DialogResult result, out FTransferContents dlg)
        {
            dlg = new FTransferContents(ws.GetContentsPath(), ws.GetTmpPath(), type, model);
            return Run(dlg, out result);
        }

        [Fact]
        public void Transfer_PutsTheBuiltFolderOnTheUnit_ThenCompareSaysSame_AndDifferentAfterAChange()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Setup(t, out string unitDir);
                int model = (int)ws.Project.Model;
                FTransferContents dlg;
                DialogResult r;

                // A successful transfer raises no box and closes with OK.
                string msg = Open(ws, FTransferContents.DialogTypeEnum.Transfer, model, out r, out dlg);
                dlg.Dispose();
                Assert.Null(msg);
                Assert.Equal(DialogResult.OK, r);
                // The unit's copy sits in a contents subfolder; beside the pages it receives
                // serverprj.xml and a project.hash equal to the one written to the workspace's
                // temporary folder.
                string onUnit = Path.Combine(unitDir, "contents");
                Assert.Equal("<p>1</p>", File.ReadAllText(Path.Combine(onUnit, "Screen", "s1.html")));
                Assert.True(File.Exists(Path.Combine(onUnit, "index.html")));
                Assert.True(File.Exists(Path.Combine(onUnit, "serverprj.xml")));
                Assert.Equal(File.ReadAllText(Path.Combine(ws.GetTmpPath(), "project.hash")), File.ReadAllText(Path.Combine(onUnit, "project.hash")));

                // Confirm right after the transfer reports the same-target message for Addr and
                // leaves the matching result text in ConfirmString.
                msg = Open(ws, FTransferContents.DialogTypeEnum.Confirm, model, out r, out dlg);
                Assert.Equal(string.Format(Res.GetString("MSG_SAMETGT"), Addr), msg);
                Assert.Equal(Res.GetString("MSG_RSLT_SAMETGT"), dlg.ConfirmString);
                Assert.Equal(DialogResult.OK, r);
                dlg.Dispose();

                // Changing one page locally makes the next Confirm report the not-same message.
                File.WriteAllText(Path.Combine(ws.GetContentsPath(), "Screen", "s1.html"), "<p>2</p>");
                msg = Open(ws, FTransferContents.DialogTypeEnum.Confirm, model, out r, out dlg);
                Assert.Equal(string.Format(Res.GetString("MSG_NSAMETGT"), Addr), msg);
                Assert.Equal(Res.GetString("MSG_RSLT_NSAMETGT"), dlg.ConfirmString);
                dlg.Dispose();
            }
        }

        [Fact]
        public void Info_ShowsTheLocalAndTheUnitsProjectInformation()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Setup(t, out string unitDir);
                int model = (int)ws.Project.Model;
                FTransferContents dlg;
                DialogResult r;
                // This first transfer puts the project on the unit; renaming it afterwards changes
                // only the local side.
                Open(ws, FTransferContents.DialogTypeEnum.Transfer, model, out r, out dlg);
                dlg.Dispose();
                Assert.Equal(DialogResult.OK, r);
                ws.Project.Name = "Changed";

                // Information shows no box; _piLocal carries the new name, while _piServer keeps
                // the transferred one and the project's CreateTime in yyyy-MM-dd HH:mm:ss form.
                string msg = Open(ws, FTransferContents.DialogTypeEnum.Information, model, out r, out dlg);
                Assert.Null(msg);
                Assert.Equal(DialogResult.OK, r);
                Assert.Equal("Changed", dlg._piLocal.ProjectName);
                Assert.NotEqual("Changed", dlg._piServer.ProjectName);
                Assert.Equal(ws.Project.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"), dlg._piServer.ProjectCreate);
                // the drivers RGPWorkspace.Initialize loaded from Driver/ under the base folder
                Assert.Contains(dlg._piLocal.DriverList, d => d.Name == "belnofen.rgp30.SlaveDriver.DriverDL8.dll");
                dlg.Dispose();
            }
        }

        [Fact]
        public void Transfer_IsRefused_OnAWrongPassword_AndOnAModelMismatch()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Setup(t, out string unitDir);
                int model = (int)ws.Project.Model;
                // other is a model number unlike the project's: 1 becomes 0, anything else becomes
                // 1.
                int other = model == 1 ? 0 : 1;
                File.WriteAllLines(Path.Combine(unitDir, "unit.ini"), new[] { "user=op", "pass=pw1", "model=" + other });
                FTransferContents dlg;
                DialogResult r;

                string msg = Open(ws, FTransferContents.DialogTypeEnum.Transfer, model, out r, out dlg);
                dlg.Dispose();
                // The mismatch message names the unit's model first and the project's second.
                Assert.Equal(string.Format(Res.GetString("ERR_MODELMISMUTCH"), RGPWorkspace.GetModelName(other), RGPWorkspace.GetModelName(model)), msg);
                Assert.NotEqual(DialogResult.OK, r);

                // With the model restored, only the password differs: the unit keeps pw1 while the
                // dialog sends pw2, so some error text appears and no contents folder is made on
                // the unit.
                File.WriteAllLines(Path.Combine(unitDir, "unit.ini"), new[] { "user=op", "pass=pw1", "model=" + model });
                RGPXfer.Pass = "pw2";
                msg = Open(ws, FTransferContents.DialogTypeEnum.Transfer, model, out r, out dlg);
                dlg.Dispose();
                Assert.False(string.IsNullOrEmpty(msg));
                Assert.NotEqual(DialogResult.OK, r);
                Assert.False(Directory.Exists(Path.Combine(unitDir, "contents")));
            }
        }

        [Fact]
        public void AnInvalidAddressText_IsRefusedBeforeAnyTransfer()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Setup(t, out string unitDir);
                // Text that is not an address stops the dialog before any hashing or copying: it
                // ends with Cancel, with no project.hash in the temporary folder and no contents
                // on the unit.
                RGPCfg cfg = new RGPCfg();
                cfg.RGPIPAddrs.Add("192.0.2.10 unit!");
                Assert.True(RGPWorkspace.WriteConfig(cfg));
                FTransferContents dlg;
                DialogResult r;
                string msg = Open(ws, FTransferContents.DialogTypeEnum.Transfer, (int)ws.Project.Model, out r, out dlg);
                dlg.Dispose();
                Assert.Equal(Res.GetString("ERR_INVALID_IPADDR"), msg);
                Assert.Equal(DialogResult.Cancel, r);
                Assert.False(File.Exists(Path.Combine(ws.GetTmpPath(), "project.hash")));
                Assert.False(Directory.Exists(Path.Combine(unitDir, "contents")));
            }
        }
    }
}
