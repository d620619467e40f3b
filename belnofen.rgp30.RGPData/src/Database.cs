/*
 * Holds a single Jet OLE DB connection and at most one open transaction, and runs
 * positional-parameter SQL against it. Open connects to the file and reads the schema version from
 * RGPSystem into Version. Execute, ExecuteScl and GetCursorEx all enlist the current transaction,
 * so work issued between BeginTran and CommitTran or RollbackTran is grouped. The static helpers
 * read and write named RGPProperty rows through these same instance methods, and the DB*
 * converters turn raw field values into typed ones with a fallback default.
 */
using System;
using System.Data;
using Stubs.OleDb;


namespace belnofen.rgp30.RGPData
{
    public class Database : IDisposable
    {
        #region Const parts
        /// <summary>
        /// Only the data source path varies; the provider is Jet 4.0 with the default Admin account
        /// and locale 1033.
        /// </summary>
        private const string CNN_STR_BASE = "Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Persist Security Info=False;Locale Identifier=1033;Data Source=";
        #endregion

        #region Fields
        private OleDbConnection _cnn;
        private OleDbTransaction _tran;
        /// <summary>
        /// Stays 0 until Open parses a version; a failed parse leaves the previous value in place.
        /// </summary>
        private decimal _ver;
        #endregion

        #region Methods
        private static string CreateConnectionString(string path)
        {
            return CNN_STR_BASE + path;
        }
        #endregion

        #region Static funcions
        /// <summary>
        /// Any conversion failure returns def; e.g. DBLng("12", 0) gives 12, while DBLng("abc", 0)
        /// or DBNull gives 0.
        /// </summary>
        public static Int64 DBLng(object val, Int64 def)
        {
            Int64 ret = def;
            try { ret = Convert.ToInt64(val); }
            catch { }
            return ret;
        }
        public static int DBInt(object val, int def)
        {
            int ret = def;
            try { ret = Convert.ToInt32(val); }
            catch { }
            return ret;
        }
        public static Int16 DBShort(object val, Int16 def)
        {
            Int16 ret = def;
            // This is an unboxing cast, not a conversion: it succeeds only when val is a boxed
            // Int16, so a boxed int such as 5 returns def.
            try { ret = (Int16)val; }
            catch { }
            return ret;
        }
        public static string DBString(object val, string def)
        {
            string ret = def;
            // A null val throws here and yields def, while DBNull yields an empty string.
            try { ret = val.ToString(); }
            catch { }
            return ret;
        }
        public static string GetDBVersion(Database db)
        {
            // Returned unchanged when the RGPSystem table is missing or has no DBVersion row.
            string ver = "0.0";
            if (ExistTable(db, "RGPSystem"))
            {
                string sql = "select SysValue from RGPSystem where SysName=?";
                string sv = db.ExecuteScl<string>(sql, "DBVersion");
                if (sv != null) { ver = sv; }
            }
            return ver;
        }
        public static string GetLastKey(Database db)
        {
            string ret = "";
            if (ExistKey(db, "LastKey"))
            {
                string sql = "select PropStr from RGPProperty where PropName=?";
                string s = db.ExecuteScl<string>(sql, "LastKey");
                if (s != null) { ret = s; }
            }
            return ret;
        }
        public static void UpdateLastKey(Database db)
        {
            // Each call makes a fresh GUID, so every call replaces the stored key.
            string guid = System.Guid.NewGuid().ToString();
            if (ExistKey(db, "LastKey"))
            {
                string sql = "update RGPProperty set PropStr=? where PropName=?";
                db.Execute(sql, guid, "LastKey");
            }
            else
            {
                try
                {
                    string sql = "insert into RGPProperty (PropName, PropStr) values(?,?)";
                    db.Execute(sql, "LastKey", guid);
                }
                catch
                {
                    // 衝突は起こらないであろう
                }
            }
        }
        /// <summary>
        /// Stores level under CMPLLEVEL, inserting the row on first use; unlike UpdateLastKey, an
        /// insert failure here propagates.
        /// </summary>
        public static void SetCompatibilityLevel(Database db, int level)
        {
            if (ExistKey(db, "CMPLLEVEL"))
            {
                string sql = "update RGPProperty set PropInt=? where PropName=?";
                db.Execute(sql, level, "CMPLLEVEL");
            }
            else
            {
                string sql = "insert into RGPProperty (PropName, PropInt) values(?,?)";
                db.Execute(sql, "CMPLLEVEL", level);
            }
        }
        public static void SetCompatibilityLevel(Database db)
        {
            if (ExistKey(db, "CMPLLEVEL"))
            {
                string sql = "select PropInt from RGPProperty where PropName=?";
                int level = db.ExecuteScl<int>(sql, "CMPLLEVEL");
            }
        }
        public static bool ExistTable(Database db, string tableName)
        {
            // MSysObjects is the Jet system catalog, and only an exact count of 1 counts as
            // existing.
            string sql = "select count(*) from MSysObjects where [Name]=?";
            int cnt = db.ExecuteScl<int>(sql, tableName);
            if (cnt != 1) { return false; }
            return true;
        }
        private static bool ExistKey(Database db, string key)
        {
            // Zero or duplicate PropName rows both count as absent, so the callers above then take
            // their insert branch.
            string sql = "select count(*) from RGPProperty where PropName=?";
            int cnt = db.ExecuteScl<int>(sql, key);
            if (cnt != 1) { return false; }
            return true;
        }
        #endregion

        #region Properties
        public decimal Version { get { return _ver; } }
        public string Path { get { if (_cnn != null) { return _cnn.DataSource; } return ""; } }
        #endregion

        #region APIs
        public void Open(string path)
        {
            // The connection object is reused across calls, and an open one is closed first so it
            // can take the new connection string.
            if (_cnn == null)
            {
                _cnn = new OleDbConnection();
            }
            if (_cnn.State == ConnectionState.Open)
            {
                _cnn.Close();
            }
            _cnn.ConnectionString = CreateConnectionString(path);
            _cnn.Open();

            // The connection must already be open here, because GetDBVersion queries through this
            // instance.
            string db_ver_str = GetDBVersion(this);
            decimal ver;
            if (decimal.TryParse(db_ver_str, out ver))
            {
                _ver = ver;
            }
        }
        public void Close()
        {
            if (_cnn != null)
            {
                // The field is cleared either way, so the next Open builds a new connection.
                if (_cnn.State != ConnectionState.Closed)
                {
                    _cnn.Close();
                    _cnn.Dispose();
                }
                _cnn = null;
            }
        }
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Only one transaction at a time is allowed: this returns false if one is already active
        /// or if the begin fails.
        /// </summary>
        public bool BeginTran()
        {
            bool ret = false;
            if (_tran == null)
            {
                try
                {
                    _tran = _cnn.BeginTransaction(IsolationLevel.ReadUncommitted);
                    ret = true;
                }
                catch (Exception ex)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        public bool CommitTran()
        {
            bool ret = false;
            if (_tran != null)
            {
                try
                {
                    _tran.Commit();
                    ret = true;
                }
                catch (Exception ex)
                {
                    ret = false;
                }
                // The transaction is released and cleared even when Commit fails, so a new
                // BeginTran can follow.
                _tran.Dispose();
                _tran = null;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        public bool RollbackTran()
        {
            bool ret = false;
            if (_tran != null)
            {
                try
                {
                    _tran.Rollback();
                    ret = true;
                }
                catch (Exception ex)
                {
                    ret = false;
                }
                // As with commit, the transaction is cleared even when the rollback throws.
                _tran.Dispose();
                _tran = null;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// The cursor keeps the transaction that is current at this call; options follow
        /// CursorEx.Open, with an optional leading bool and then the parameter values.
        /// </summary>
        public CursorEx GetCursorEx(string sqlSelect, params object[] options)
        {
            CursorEx cur = new CursorEx(_cnn, sqlSelect, _tran);
            cur.Open(options);
            return cur;
        }
        /// <summary>
        /// Each value in ps fills the next "?" mark in order, and the result is the affected row
        /// count from ExecuteNonQuery.
        /// </summary>
        public int Execute(string sql, params object[] ps)
        {
            int ret = 0;
            using (OleDbCommand cmd = new OleDbCommand(sql, _cnn, _tran))
            {
                if (ps != null && ps.Length > 0)
                {
                    foreach (object obj in ps)
                    {
                        cmd.Parameters.Add(new OleDbParameter("", obj));
                    }
                }
                try
                {
                    ret = cmd.ExecuteNonQuery();
                }
                catch (OleDbException oex)
                {
                    throw oex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return ret;
        }
        public T ExecuteScl<T>(string sql, params object[] ps)
        {
            T ret = default(T);
            using (OleDbCommand cmd = new OleDbCommand(sql, _cnn, _tran))
            {
                if (ps != null && ps.Length > 0)
                {
                    foreach (object obj in ps)
                    {
                        cmd.Parameters.Add(new OleDbParameter("", obj));
                    }
                }
                try
                {
                    // The scalar is cast rather than converted, so for a value type T the
                    // provider's returned type must match T exactly.
                    ret = (T)cmd.ExecuteScalar();
                }
                catch (OleDbException oex)
                {
                    throw oex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return ret;
        }
        #endregion

    }
}
