// Stand-in for the Jet OLE DB provider (System.Data.OleDb, Microsoft.Jet.OLEDB.4.0) as RGPData
// calls it: only the members Database.cs and CursorEx.cs use. The .mdb file is a SQLite database,
// opened through Mono.Data.Sqlite; the Jet dialect of the given SQL is translated here.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs.OleDb
{
    public class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { }

        // Runs a provider call, giving SQLite's errors (and a missing file) as OleDbException.
        internal static T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException ex) { throw new OleDbException(ex.Message, ex); }
            catch (System.IO.FileNotFoundException ex) { throw new OleDbException(ex.Message, ex); }
        }
    }

    public class OleDbConnection : IDisposable
    {
        private string _cnnStr = "";
        private string _path = "";
        internal SqliteConnection Inner;

        public string ConnectionString
        {
            get { return _cnnStr; }
            set { _cnnStr = value; }
        }
        // Jet gives the Data Source of the connection string; here its full path.
        public string DataSource { get { return _path; } }
        public ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        public void Open()
        {
            // Jet connection string: only Data Source counts; Provider, User ID etc. are Jet's own.
            var b = new DbConnectionStringBuilder { ConnectionString = _cnnStr };
            string src = b.ContainsKey("Data Source") ? (string)b["Data Source"] : "";
            if (System.IO.Path.DirectorySeparatorChar != '\\') { src = src.Replace('\\', System.IO.Path.DirectorySeparatorChar); }
            _path = System.IO.Path.GetFullPath(src);
            if (Inner != null) { Inner.Dispose(); }
            // Jet opens only an existing file; SQLite would create a new empty one.
            Inner = new SqliteConnection("Data Source=" + _path + ";FailIfMissing=True");
            OleDbException.Run(() => { Inner.Open(); return 0; });
        }
        public void Close()
        {
            if (Inner != null) { Inner.Close(); }
        }
        public void Dispose()
        {
            if (Inner != null) { Inner.Dispose(); Inner = null; }
        }
        public OleDbTransaction BeginTransaction(IsolationLevel level)
        {
            // SQLite knows only Serializable and ReadCommitted; Jet's ReadUncommitted becomes the latter.
            if (level != IsolationLevel.Serializable) { level = IsolationLevel.ReadCommitted; }
            return new OleDbTransaction(OleDbException.Run(() => Inner.BeginTransaction(level)));
        }
    }

    public class OleDbTransaction : IDisposable
    {
        internal SqliteTransaction Inner;
        internal OleDbTransaction(SqliteTransaction tran) { Inner = tran; }

        public void Commit() { OleDbException.Run(() => { Inner.Commit(); return 0; }); }
        public void Rollback() { OleDbException.Run(() => { Inner.Rollback(); return 0; }); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class OleDbParameter
    {
        internal string Name;
        internal object Value;
        public OleDbParameter(string name, object value) { Name = name; Value = value; }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand _cmd;
        internal OleDbParameterCollection(SqliteCommand cmd) { _cmd = cmd; }

        // Jet binds by position to the "?" marks; SQLite does the same for unnamed parameters.
        public OleDbParameter Add(OleDbParameter p)
        {
            _cmd.Parameters.Add(new SqliteParameter(string.IsNullOrEmpty(p.Name) ? null : p.Name, p.Value));
            return p;
        }
    }

    public class OleDbCommand : IDisposable
    {
        private static readonly Regex DeleteAll = new Regex(@"\bdelete\s+\*\s+from\b", RegexOptions.IgnoreCase);
        private static readonly Regex SysObjects = new Regex(@"\bMSysObjects\b", RegexOptions.IgnoreCase);
        internal SqliteCommand Inner;

        public OleDbCommand(string sql, OleDbConnection cnn, OleDbTransaction tran)
        {
            Inner = new SqliteCommand(ToSqlite(sql), cnn.Inner, tran == null ? null : tran.Inner);
            Parameters = new OleDbParameterCollection(Inner);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        // Jet dialect in the given SQL: "delete * from", and the system table listing the objects.
        internal static string ToSqlite(string sql)
        {
            sql = DeleteAll.Replace(sql, "delete from");
            return SysObjects.Replace(sql, "sqlite_master");
        }

        public int ExecuteNonQuery() { return OleDbException.Run(() => Inner.ExecuteNonQuery()); }

        public object ExecuteScalar()
        {
            object o = OleDbException.Run(() => Inner.ExecuteScalar());
            // Jet has no 64-bit integers: count(*) and its other integer results are Int32.
            if (o is long && (long)o >= int.MinValue && (long)o <= int.MaxValue) { return (int)(long)o; }
            return o;
        }

        public void Dispose() { Inner.Dispose(); }
    }

    public class OleDbDataAdapter : IDisposable
    {
        internal SqliteDataAdapter Inner;
        public OleDbDataAdapter(OleDbCommand cmd) { Inner = new SqliteDataAdapter(cmd.Inner); }

        public DataTable FillSchema(DataTable table, SchemaType type) { return OleDbException.Run(() => Inner.FillSchema(table, type)); }
        public int Fill(DataTable table) { return OleDbException.Run(() => Inner.Fill(table)); }
        public int Update(DataTable table) { return OleDbException.Run(() => Inner.Update(table)); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class OleDbCommandBuilder : IDisposable
    {
        private readonly SqliteCommandBuilder _inner;
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { _inner = new SqliteCommandBuilder(adapter.Inner); }

        public string QuotePrefix { get { return _inner.QuotePrefix; } set { _inner.QuotePrefix = value; } }
        public string QuoteSuffix { get { return _inner.QuoteSuffix; } set { _inner.QuoteSuffix = value; } }
        public void Dispose() { _inner.Dispose(); }
    }
}
