/*
 * Drives the tool-menu table editors (accounts, string table, symbols, picture table) through
 * their private members, reached by reflection. That means the grid field dgvMain, the private
 * Save method that OK runs, and the list view's event handlers. Each test starts from a new
 * project from TestHost. Saved data is checked in ws.Database, in the RGPWorkspace static lookups,
 * or by reopening the form. Expected error text is built from the assembly's own resource strings,
 * so the assertions follow the current UI culture rather than fixed wording.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.SlaveDriver.Common;
using Xunit;

namespace RGP30.Tests
{
    /// <summary>The Tool menu's table editors, through each form's own load and save code.</summary>
    [Collection("Drivers")]
    public class TableEditorTests
    {
        static RGPWorkspace Ws()
        {
            // Each call gives a new project, so tests do not see each other's tables.
            return TestHost.NewProject();
        }

        /// <summary>
        /// The RGPObject resource table, read through ResourceManager.GetString with the current UI
        /// culture, which is the same source the forms use for their messages.
        /// </summary>
        static readonly System.Resources.ResourceManager Res =
            new System.Resources.ResourceManager("belnofen.rgp30.RGPObject.Properties.Resources", typeof(RGPWorkspace).Assembly);
        static string R(string key) => Res.GetString(key);

        /// <summary>
        /// The private field is found by name: if it is renamed, GetField returns null and the cast
        /// throws a NullReferenceException.
        /// </summary>
        static DataGridView Grid(object form) =>
            (DataGridView)form.GetType().GetField("dgvMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>The grid's rows as text, one string per row, cells joined by "|".</summary>
        static string[] Cells(object form, params int[] cols) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("|", cols.Select(c => r.Cells[c].Value))).ToArray();

        /// <summary>The form's check and save (what OK runs before closing): null, or the error text.</summary>
        static string Save(object form) =>
            (string)form.GetType().GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

        [Fact]
        public void Accounts_EmptyNameRefused_SavedAccountsReachRGP30SYS()
        {
            RGPWorkspace ws = Ws();
            using (var t = new TempDir())
            {
                using (FAccount f = FAccount.GetForm(ws))
                {
                    var g = Grid(f);
                    // The level is given as the int 1 in one row and the string "7" in the other;
                    // both are accepted once the names are valid.
                    g.Rows.Add("", "p1", 1);
                    g.Rows.Add("admin", "secret_7", "7");
                    string err = Save(f);
                    // Each error line starts with the one-based row number in three digits, so
                    // "001" is the empty name in the first row.
                    Assert.Contains("001: " + string.Format(R("ERR_INVALID_STNG0"), R("TXT_USERNAME")), err);
                    // A refused save writes nothing, not even the valid second row.
                    Assert.Equal(0, ws.Database.ExecuteScl<int>("select count(*) from Account"));
                    g.Rows[0].Cells[0].Value = "oper";
                    Assert.Null(Save(f));
                }
                using (FAccount f = FAccount.GetForm(ws))
                {
                    // A new form loads the rows back from the database in their saved order.
                    Assert.Equal(new[] { "oper|p1|1", "admin|secret_7|7" }, Cells(f, 0, 1, 2));
                }
                // Writes the runtime support files, among them RGP30SYS.xml, into the temporary
                // folder.
                RGPWorkspace.OutputSupportXML(t.Path, 30559);
                var doc = new XmlDocument();
                doc.Load(t.File("RGP30SYS.xml"));
                // The USER numbers are zero-based in grid order, and the password is written as
                // typed.
                Assert.Equal(new[] { "0 oper p1 1", "1 admin secret_7 7" },
                    doc.SelectNodes("/RGP30_SYS/RGPUSER/USER").Cast<XmlElement>().Select(u =>
                        $"{u["NO"].InnerText} {u["LOGIN"].InnerText} {u["PASSWORD"].InnerText} {u["LEVEL"].InnerText}"));
            }
        }

        [Fact]
        public void Accounts_BadPasswordAndLevelRefused()
        {
            RGPWorkspace ws = Ws();
            using (FAccount f = FAccount.GetForm(ws))
            {
                var g = Grid(f);
                // A password with a space is refused for row 1; "" in rows 2 and 3 draws no
                // password error.
                g.Rows.Add("a", "x y", 0);
                // Level 8 is out of range, while 7 was accepted in the previous test.
                g.Rows.Add("b", "", 8);
                // "A" is counted as a duplicate of "a", so the name comparison ignores case.
                g.Rows.Add("A", "", 0);
                string err = Save(f);
                // The message starts with a header that carries the error count, 3.
                Assert.StartsWith(string.Format(R("ERR_LOGIN_ONE1"), 3, ""), err);
                Assert.Contains("001: " + string.Format(R("ERR_ACC_NOTSUPPORT_STR0"), R("TXT_PASSWORD")), err);
                Assert.Contains("002: " + string.Format(R("ERR_OUTOFRANGE_STR0"), R("TXT_SECLEVEL")), err);
                Assert.Contains("003: " + string.Format(R("ERR_DUP_STR0"), R("TXT_USERNAME")), err);
            }
        }

        [Fact]
        public void Strings_SavedInTable0_ReadBackByGetTextList()
        {
            RGPWorkspace ws = Ws();
            int updated = 0;
            using (FStringTable f = FStringTable.GetForm(ws, () => updated++))
            {
                var g = Grid(f);
                g.Rows.Add(0, "Stop");
                // The number is given as 0 and as "0"; both read as the same number, so row 2 is
                // reported as a duplicate.
                g.Rows.Add("0", "Run");
                Assert.Contains("002: " + string.Format(R("ERR_DUP_STR0"), R("TXT_STR_TABLE_NO")), Save(f));
                // After the refused save, table 0 is still empty.
                Assert.Empty(ws.GetTextList(0));
                g.Rows[1].Cells[0].Value = "2";
                Assert.Null(Save(f));
            }
            Assert.Equal(new[] { "0=Stop", "2=Run" }, ws.GetTextList(0).Select(kv => kv.Key + "=" + kv.Value));
            // The static lookup takes the table and the number: table 0, number 2.
            Assert.Equal("Run", RGPWorkspace.GetStringFromTable(0, 2));
            using (FStringTable f = FStringTable.GetForm(ws, null))
            {
                Assert.Equal(new[] { "0|Stop", "2|Run" }, Cells(f, 0, 1));
            }
        }

        [Fact]
        public void Symbols_AddressAndExpression_FoundByTheWorkspace()
        {
            RGPWorkspace ws = Ws();
            // true opens the address symbol list and false the expression list. The false form
            // starts empty even though PUMP has been saved.
            using (FSymbol f = FSymbol.GetForm(ws, true))
            {
                var g = Grid(f);
                // The system symbols are listed, read-only, and not saved into Symbol.
                Assert.Contains(@"\SB\ALWAYSON|" + R("SYMC_ALWAYSON"), Cells(f, 0, 4));
                // The address dialog's result, as its OK leaves it in the row.
                g.Rows[g.Rows.Add("PUMP", AccessType.Bit, "", "", "pump")].Tag = new FSymbol.symRow { SlaveNo = 0, DeviceCode = 1, AddressPos = 5, BitPos = 3 };
                // A row with no Tag has no station or address, so Save refuses it.
                g.Rows.Add("NOADDR", AccessType.Bit, "", "", "");
                Assert.Contains(R("ERR_ENTER_SNBLORADDR"), Save(f));
                // Count − 2 skips the grid's trailing new-row placeholder and removes the NOADDR
                // row.
                g.Rows.RemoveAt(g.Rows.Count - 2);
                Assert.Null(Save(f));
            }
            // Only PUMP is stored; the listed system symbols are not.
            Assert.Equal(1, ws.Database.ExecuteScl<int>("select count(*) from Symbol"));
            using (FSymbol f = FSymbol.GetForm(ws, false))
            {
                Assert.Empty(Cells(f, 0));
                // The columns are name, type, an unused third column, the expression in column 3
                // and the comment in column 4.
                Grid(f).Rows.Add("PUMP2", AccessType.I16, "", "PUMP * 2 + 1", "");
                Assert.Null(Save(f));
            }
            DevAddress a = RGPWorkspace.GetAddressFromSymbol("PUMP");
            Assert.True(a.IsSymbol);
            // DeviceCode, AddressPos and BitPos from the row's Tag come back as DeviceCode,
            // Address and BitPosition.
            Assert.Equal(new[] { 1, 5, 3 }, new[] { a.DeviceCode, a.Address, a.BitPosition });
            Assert.Equal("PUMP * 2 + 1", RGPWorkspace.GetExpFromSymbol("PUMP2"));
            Assert.Equal(AccessType.I16, RGPWorkspace.GetAccessType("PUMP2"));
            // A part's address naming the expression symbol splits into the symbols it reads.
            var e = new DevAddress((RGPParts)null) { IsSymbol = true, IsExpression = true, SymbolName = "PUMP2" };
            DevAddress[] split = DevicesSplitter.Split(e);
            Assert.Equal("PUMP", Assert.Single(split).SymbolName);
            // The split symbol keeps PUMP's address 5.
            Assert.Equal(5, split[0].Address);
        }

        [Fact]
        public void Expressions_BadSyntaxUnknownSymbolAndTakenNamesRefused()
        {
            RGPWorkspace ws = Ws();
            using (FSymbol f = FSymbol.GetForm(ws, false))
            {
                var g = Grid(f);
                g.Rows.Add("E1", AccessType.I16, "", "(1 + 2", "");
                g.Rows.Add("E2", AccessType.I16, "", "NOPE * 2", "");
                // Row 3 reads a system symbol and E1, which is defined in this same unsaved batch.
                // It draws no error although E1 itself is refused.
                g.Rows.Add("E3", AccessType.I16, "", @"\SB\COUNTER00 + E1", "");
                // A name that starts "1X" is refused as a symbol name.
                g.Rows.Add("1X", AccessType.I16, "", "1", "");
                // The second E3 is the duplicate and is reported on row 5; row 3 has no error.
                g.Rows.Add("E3", AccessType.I16, "", "1", "");
                string err = Save(f);
                // Four errors in all: rows 1, 2, 4 and 5.
                Assert.StartsWith(string.Format(R("ERR_LOGIN_ONE1"), 4, ""), err);
                Assert.Contains("001: " + R("TXT_EXP") + ": " + R("E_InvalidBrackets"), err);
                Assert.Contains("002: " + R("TXT_EXP") + ": " + R("W_NotFoundSymbol") + " (NOPE)", err);
                Assert.DoesNotContain("003:", err);
                Assert.Contains("004: " + R("ERR_INVALID_SYMBOL"), err);
                Assert.Contains("005: " + string.Format(R("ERR_DUP_STR0"), R("TXT_SMBLNAME")), err);
                // With errors, no row is stored, including the valid E3.
                Assert.Equal(0, ws.Database.ExecuteScl<int>("select count(*) from Symbol"));
            }
        }

        /// <summary>A row deleted from the middle of the picture table, then a row edited after it
        /// and a new one added: each dialog shows and changes the row that was chosen.</summary>
        [Fact]
        public void Pictures_AfterAMiddleRowIsDeleted_EditAndAddReachTheirRows()
        {
            RGPWorkspace ws = Ws();
            string lib = Path.Combine(ws.Loader.WorkPath, "imgList");
            Directory.CreateDirectory(lib);
            foreach (var n in new[] { 1, 2, 3 })
            {
                using (var bmp = new System.Drawing.Bitmap(8, 8)) bmp.Save(Path.Combine(lib, $"img{n}.png"));
                // Three stored pictures: numbers 1–3 in group 0 with comments c1–c3, each file
                // present in imgList.
                ws.Database.Execute("insert into PictureTable (Grp, [Number], Path, Comment) values (?,?,?,?)", 0, n, $"img{n}.png", $"c{n}");
            }
            using (FPictureTable f = FPictureTable.GetForm(ws, null))
            {
                f.Show();
                var lv = (ListView)f.Controls.Find("lvMain", true).Single();
                // Selects exactly one item and calls the private handler with the list view as
                // sender, as a real click or key press would.
                void Run(string handler, int index, EventArgs e)
                {
                    lv.SelectedIndices.Clear();
                    lv.SelectedIndices.Add(index);
                    f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { lv, e });
                }
                string shown = null;
                // The double click opens DSelectPicture as a modal dialog and blocks. A Forms
                // timer still ticks in the dialog's message loop and finds the visible dialog. It
                // records the comment shown, sets a new comment and a source file, and clicks OK.
                // The timer stops first so that later ticks do nothing.
                void InDialog(int index)
                {
                    using (var t = new Timer { Interval = 100 })
                    {
                        t.Tick += (s, e) =>
                        {
                            var d = Application.OpenForms.OfType<belnofen.rgp30.RGPObject.UI.DSelectPicture>().FirstOrDefault(x => x.Visible);
                            if (d == null) return;
                            t.Stop();
                            shown = d.txtComment.Text;
                            d.txtComment.Text = "new";
                            d.GetType().GetField("_sourcePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(d, Path.Combine(lib, "img1.png"));
                            ((Button)d.AcceptButton).PerformClick();
                        };
                        t.Start();
                        Run("lvMain_DoubleClick", index, EventArgs.Empty);
                    }
                }

                // Deletes the middle picture, number 2.
                Run("lvMain_KeyDown", 1, new KeyEventArgs(Keys.Delete));
                InDialog(1);
                // After the delete, index 1 is picture 3, so the dialog shows c3 and not c2.
                Assert.Equal("c3", shown);
                InDialog(2);
                // Index 2 was the add row: OK turned it into an item with number text "0" and
                // comment "new". Picture 3 kept its number and took the new comment.
                Assert.Equal(new[] { "1|c1", "3|new", "0|new" },
                    Enumerable.Range(0, 3).Select(i => lv.Items[i].SubItems[2].Text + "|" + lv.Items[i].SubItems[3].Text));
                // After the add, a new "*" item is placed at the end for the next addition.
                Assert.Equal("*", lv.Items[3].Tag);
            }
        }
    }
}
