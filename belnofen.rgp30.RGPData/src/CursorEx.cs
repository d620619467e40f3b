/*
 * Wraps one parameterized select as an editable DataTable. Database.GetCursorEx builds the cursor
 * on its own connection and transaction, and Open runs the query and fills Table. Callers then
 * edit Table's rows, and Update writes the changes back through statements generated by the
 * command builder. The connection is borrowed, so Dispose releases only the table, builder,
 * adapter and command.
 */
using System;
using System.Data;
using Stubs.OleDb;

namespace belnofen.rgp30.RGPData
{
    public class CursorEx : IDisposable
    {
        private string _sql = "";
        /// <summary>
        /// Owned by the Database that created this cursor; it is never closed or disposed here.
        /// </summary>
        private OleDbConnection _cnn;
        private OleDbCommand _command;
        private OleDbDataAdapter _adapter;
        private OleDbCommandBuilder _builder;

        private OleDbTransaction _tran;
        public DataTable Table;


        internal CursorEx(OleDbConnection cnn, string sqlSelect, OleDbTransaction tran)
        {
            _cnn = cnn;
            _sql = sqlSelect;
            _tran = tran;
        }

        internal void Open(params object[] options)
        {
            // Schema loading is on by default, and only a bool in the first option slot can turn
            // it off.
            bool getTable = true;

            if (options.Length > 0)
            {
                if (options[0] is bool)
                {
                    getTable = (bool)options[0];
                }
            }

            _command = new OleDbCommand(_sql, _cnn, _tran);
            // The other options are the values of the "?" marks in the select, in order.
            for (int i = (options.Length > 0 && options[0] is bool) ? 1 : 0; i < options.Length; i++)
            {
                // Unnamed parameters are bound by position; e.g. Open(false, 5, "x") skips the
                // schema and binds 5 and "x" to the first and second marks.
                _command.Parameters.Add(new OleDbParameter("", options[i]));
            }
            _adapter = new OleDbDataAdapter(_command);
            // The builder attaches to the adapter and supplies the insert, update and delete
            // commands that Update needs; the brackets quote Jet identifiers with spaces or
            // reserved words.
            _builder = new OleDbCommandBuilder(_adapter);
            _builder.QuotePrefix = "[";
            _builder.QuoteSuffix = "]";


            DataTable table = new DataTable();
            _adapter.FillSchema(table, SchemaType.Source);
            Table = new DataTable();
            if (getTable)
            {
                // Loading the source schema first gives Table its column types and key constraints
                // before the rows arrive.
                _adapter.FillSchema(Table, SchemaType.Source);
            }
            _adapter.Fill(Table);
        }
        public void Update()
        {
            // Requires Open to have run first, since _adapter is only created there.
            _adapter.Update(Table);
        }

        public void Dispose()
        {
            if (Table != null)
            {
                Table.Dispose();
                Table = null;
            }
            if (_builder != null)
            {
                _builder.Dispose();
                _builder = null;
            }
            if (_adapter != null)
            {
                _adapter.Dispose();
                _adapter = null;
            }
            if (_command != null)
            {
                _command.Dispose();
                _command = null;
            }
        }
    }
}
