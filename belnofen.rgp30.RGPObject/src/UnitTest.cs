/*
 * Two static helpers that work on the project's Resources strings. checkResource loads the
 * invariant-culture and "ja" resource sets, collects each set's keys into sorted lists, and checks
 * every key for presence in the other list, storing each result only in a local.
 * createResourceTeble empties a RESOURCE table in a Jet OLE DB database. It then inserts one row
 * per resource entry from each culture, tagged "default" or "ja".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Resources;
using System.Globalization;
using System.Data.OleDb;
using System.Data;


using System.Collections;

using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject {
    public static class UnitTest {
        public static void checkResource() {
            // tryParents is false, so only the exact culture's set is loaded, with no fallback to
            // a parent culture. The empty name selects the invariant culture.
            ResourceSet res1 = Resources.ResourceManager.GetResourceSet(CultureInfo.GetCultureInfo(""), true, false);
            ResourceSet res2 = Resources.ResourceManager.GetResourceSet(CultureInfo.GetCultureInfo("ja"), true, false);

            SortedList<string, string> sl1 = new SortedList<string, string>();
            SortedList<string, string> sl2 = new SortedList<string, string>();

            foreach (DictionaryEntry r in res1) {
                // SortedList.Add throws on a duplicate key, which cannot occur because keys within
                // one resource set are unique.
                sl1.Add(r.Key.ToString(), r.Key.ToString());
            }

            foreach (DictionaryEntry r in res2) {
                sl2.Add(r.Key.ToString(), r.Key.ToString());
            }
            foreach (String s in sl1.Keys) {
                bool r = sl2.Keys.Contains(s);
            }
            foreach (String s in sl2.Keys) {
                bool r = sl1.Keys.Contains(s);
            }
        }

        public static void createResourceTeble() {
            // Uses the Jet 4.0 provider, with the database file location fixed in the connection
            // string.
            string strCon = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=E:\!work\RGP\RGPX\Source\trunk\src\tmp\resource.mdb";
            ResourceSet res1 = Resources.ResourceManager.GetResourceSet(CultureInfo.GetCultureInfo(""), true, false);
            ResourceSet res2 = Resources.ResourceManager.GetResourceSet(CultureInfo.GetCultureInfo("ja"), true, false);

            using (OleDbConnection cnn = new OleDbConnection((strCon))) {
                cnn.Open();

                using (OleDbCommand cmd = new OleDbCommand()) {


                    cmd.Connection = cnn;
                    // Deletes every existing row first, so each run replaces the table's contents
                    // instead of adding to them.
                    cmd.CommandText = "delete * from RESOURCE";
                    cmd.ExecuteNonQuery();
                }

                using (OleDbDataAdapter da = new OleDbDataAdapter("select * from RESOURCE", cnn)) {

                    // The command builder derives an INSERT command from the select statement,
                    // which da.Update needs to write the new rows.
                    using (OleDbCommandBuilder cb = new OleDbCommandBuilder(da)) {
                        using (DataTable dt = new DataTable()) {

                            try {

                                // Fill gives dt the table's columns (PROJECT, LANG, RNAME, RVAL),
                                // which NewRow relies on. The table is empty after the earlier
                                // delete.
                                da.Fill(dt);

                                foreach (DictionaryEntry r in res1) {
                                    DataRow dr = dt.NewRow();
                                    dr["PROJECT"] = "RGPObject";
                                    dr["LANG"] = "default";
                                    dr["RNAME"] = r.Key;
                                    // Key and value are stored exactly as they come from the
                                    // resource set.
                                    dr["RVAL"] = r.Value;
                                    dt.Rows.Add(dr);
                                }
                                foreach (DictionaryEntry r in res2) {
                                    DataRow dr = dt.NewRow();
                                    dr["PROJECT"] = "RGPObject";
                                    dr["LANG"] = "ja";
                                    dr["RNAME"] = r.Key;
                                    dr["RVAL"] = r.Value;
                                    dt.Rows.Add(dr);
                                }

                                // Writes each row added above as an INSERT, covering both cultures
                                // in one call.
                                da.Update(dt);
        
                            }
                            catch (System.Exception) {
                            }
                        }
                    }
                }
                cnn.Close();
            }
            // The resource sets are released only after the database work, including its swallowed
            // exceptions, has finished.
            res1.Dispose();
            res2.Dispose();

        }
    }
}
