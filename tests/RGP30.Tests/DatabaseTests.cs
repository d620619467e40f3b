/*
 * Runs the project database layer against a fresh copy of the master database for each test, so
 * inserts, updates and deletes change only the copy. Each test opens the copy with Database.Open
 * and then goes through one public path of the layer. These paths are a symbol lookup through a
 * cursor, positional ? parameters in Execute and ExecuteScl, and a transaction that is rolled
 * back. The others are CursorEx edits written back with Update, and the static helpers for the
 * save key, the compatibility level and table existence. The nested using blocks dispose the
 * Database before the TempDir.
 */
using System;
using System.Data;
using System.IO;
using belnofen.rgp30.RGPData;
using Xunit;

namespace RGP30.Tests
{
    // The project database (RGPData) on a copy of the master database the build makes.
    public class DatabaseTests
    {
        /// <summary>
        /// Copies Master/Project/rgp30.mdb from the test output folder into the temp folder under
        /// another name and returns the new path. A missing master file makes File.Copy throw, so
        /// the test fails at setup.
        /// </summary>
        static string CopyMaster(TempDir t)
        {
            string path = t.File("rgpd15.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Master", "Project", "rgp30.mdb"), path);
            return path;
        }

        [Fact]
        public void Open_ReadsVersionAndSystemSymbols_AndFailsOnAMissingFile()
        {
            using (var t = new TempDir())
            using (var db = new Database())
            {
                string path = CopyMaster(t);
                db.Open(path);
                // The version is read as a decimal, and 1.6 is the value this master copy is
                // expected to hold.
                Assert.Equal(1.6m, db.Version);
                Assert.Equal(path, db.Path);
                // GetCursorEx binds the array's values to the ? markers in order; the
                // backslash-led name is a system symbol the master copy already holds.
                using (CursorEx c = db.GetCursorEx("select * from vSymbol where SymbolName=?", new object[] { @"\SB\COUNTER15" }))
                {
                    Assert.Single(c.Table.Rows);
                    Assert.Equal(4098, Database.DBInt(c.Table.Rows[0]["DeviceCode"], -1));
                    Assert.Equal(15, Database.DBInt(c.Table.Rows[0]["BitPos"], -1));
                }
                db.Close();

                string missing = t.File("none.mdb");
                // Opening a path that does not exist must throw and must not leave an empty
                // database file behind.
                Assert.ThrowsAny<Exception>(() => db.Open(missing));
                Assert.False(File.Exists(missing));
            }
        }

        [Fact]
        public void Execute_BindsPositionalParameters_AndARolledBackTransactionLeavesNoRow()
        {
            using (var t = new TempDir())
            using (var db = new Database())
            {
                db.Open(CopyMaster(t));
                // Execute takes its values as params and binds them to the ? markers by position,
                // so their order must follow the column list.
                db.Execute("insert into AddressList (UID, DriverCode, DeviceCode, AccessType, BitPos, InterlockUID, OwnerID, PropertyType) values (?,?,?,?,?,?,?,?)",
                    "A1", 0, 4098, 2, 3, "", "P1", "");
                db.Execute("Update AddressList set DeviceCode=?, OwnerID=? where UID=?", 17, "P2", "A1");
                Assert.Equal(1, db.ExecuteScl<int>("select count(*) from AddressList where UID=?", "A1"));
                Assert.Equal("P2", db.ExecuteScl<string>("select OwnerID from AddressList where UID=? and DeviceCode=?", "A1", 17));

                Assert.True(db.BeginTran());
                // A second BeginTran while one is open returns false instead of nesting.
                Assert.False(db.BeginTran());
                db.Execute("delete * from AddressList");
                db.Execute("insert into AddressList (UID) values (?)", "A2");
                Assert.True(db.RollbackTran());
                Assert.Equal(0, db.ExecuteScl<int>("select count(*) from AddressList where UID=?", "A2"));
                // The rollback undoes both the delete of every row and the insert of A2, so A1
                // from before the transaction is the only row left.
                Assert.Equal(1, db.ExecuteScl<int>("select count(*) from AddressList"));
            }
        }

        [Fact]
        public void CursorUpdate_InsertsChangesAndDeletesRows()
        {
            using (var t = new TempDir())
            using (var db = new Database())
            {
                db.Open(CopyMaster(t));
                const string sql = "select * from RGPObjects where TypeNo=?";
                using (CursorEx c = db.GetCursorEx(sql, new object[] { 8448 }))
                {
                    // F1 is added before F0, so the second query, ordered by SubNo, shows F0 first
                    // only through its stored SubNo of 0.
                    c.Table.Rows.Add("F1", "P", 8448, 1, "<a/>", "T");
                    c.Table.Rows.Add("F0", "P", 8448, 0, "<b/>", "T");
                    c.Update();
                }
                using (CursorEx c = db.GetCursorEx(sql + " order by SubNo", new object[] { 8448 }))
                {
                    Assert.Equal(2, c.Table.Rows.Count);
                    Assert.Equal("F0", c.Table.Rows[0]["ID"]);
                    c.Table.Rows[0]["Property"] = "<c/>";
                    // DataRow.Delete marks the row instead of removing it from the table, so the
                    // single Update writes both the change to F0 and the deletion of F1.
                    c.Table.Rows[1].Delete();
                    c.Update();
                }
                // A count of 1 over the whole table means the master copy held no rows there and
                // only F0 remains.
                Assert.Equal(1, db.ExecuteScl<int>("select count(*) from RGPObjects"));
                Assert.Equal("<c/>", db.ExecuteScl<string>("select Property from RGPObjects where ID=?", "F0"));
            }
        }

        [Fact]
        public void SaveStamp_WritesRGPProperty_AndExistTableAnswers()
        {
            using (var t = new TempDir())
            using (var db = new Database())
            {
                db.Open(CopyMaster(t));
                // Each UpdateLastKey call must store a new, non-empty key, so two calls in a row
                // give different GetLastKey values.
                Database.UpdateLastKey(db);
                string first = Database.GetLastKey(db);
                Database.UpdateLastKey(db);
                Assert.NotEqual("", first);
                Assert.NotEqual(first, Database.GetLastKey(db));

                Database.SetCompatibilityLevel(db, 1004);
                // The second call replaces the stored level, 1004 then 1005, instead of adding a
                // row, which keeps the table's count at 2.
                Database.SetCompatibilityLevel(db, 1005);
                Assert.Equal(1005, db.ExecuteScl<int>("select PropInt from RGPProperty where PropName=?", "CMPLLEVEL"));
                Assert.Equal(2, db.ExecuteScl<int>("select count(*) from RGPProperty"));

                Assert.True(Database.ExistTable(db, "PictureTable"));
                Assert.False(Database.ExistTable(db, "NoSuchTable"));
            }
        }
    }
}
