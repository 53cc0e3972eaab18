// Stand-in for System.Data.SqlClient over MariaDB: the members that DBIndex calls, handing on to
// MySqlConnector. The connection string is MySqlConnector's own (Server, Database, User ID, Password).
using System.Collections.Generic;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// Connection to the database
    /// </summary>
    public sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    /// <summary>
    /// Named value handed to a command, "@Name"
    /// </summary>
    public sealed class SqlParameter
    {
        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Statement or stored procedure call
    /// </summary>
    public sealed class SqlCommand
    {
        public SqlConnection Connection { get; set; }

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        /// <summary>
        /// A plain list of name and value pairs, unlike SqlClient's SqlParameterCollection, which
        /// also types, sizes and validates each parameter.
        /// </summary>
        public List<SqlParameter> Parameters { get; } = new List<SqlParameter>();

        /// <summary>
        /// Runs the command; a stored procedure gets NULL for each parameter that the caller leaves
        /// out, as a SQL Server procedure declared with "= NULL" defaults does
        /// </summary>
        public SqlDataReader ExecuteReader()
        {
            // With no Connection set, this line throws NullReferenceException, whereas SqlClient
            // throws InvalidOperationException.
            MySqlCommand mcCommand = new MySqlCommand(CommandText, Connection.Inner);
            mcCommand.CommandType = CommandType;

            foreach (SqlParameter spParameter in Parameters)
            {
                mcCommand.Parameters.AddWithValue(spParameter.ParameterName, spParameter.Value);
            }

            if (CommandType == CommandType.StoredProcedure)
            {
                foreach (string sName in ProcedureParameters())
                {
                    if (!mcCommand.Parameters.Contains("@" + sName))
                    {
                        mcCommand.Parameters.AddWithValue("@" + sName, DBNull.Value);
                    }
                }
            }

            return new SqlDataReader(mcCommand.ExecuteReader());
        }

        /// <summary>
        /// Parameter names of the procedure named by CommandText
        /// </summary>
        private List<string> ProcedureParameters()
        {
            List<string> lstNames = new List<string>();
            // Names are looked up only in the current database, so a procedure named with its
            // schema, as in "db.Proc", matches no row and gets no NULL parameters.
            MySqlCommand mcQuery = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @Procedure", Connection.Inner);
            mcQuery.Parameters.AddWithValue("@Procedure", CommandText);

            using (MySqlDataReader mdrNames = mcQuery.ExecuteReader())
            {
                while (mdrNames.Read())
                {
                    lstNames.Add(mdrNames.GetString(0));
                }
            }

            return lstNames;
        }
    }

    /// <summary>
    /// Rows that a command returns; each member hands on to MySqlConnector's reader
    /// </summary>
    public sealed class SqlDataReader : IDataReader
    {
        private readonly MySqlDataReader mdrInner;

        internal SqlDataReader(MySqlDataReader mdrReader)
        {
            mdrInner = mdrReader;
        }

        /// <summary>
        /// The class implements only IDataReader, while SqlClient's reader derives from
        /// DbDataReader, so code that needs DbDataReader cannot take it.
        /// </summary>
        public object this[Int32 i] => mdrInner[i];
        public object this[string name] => mdrInner[name];
        public Int32 Depth => mdrInner.Depth;
        public Boolean IsClosed => mdrInner.IsClosed;
        public Int32 RecordsAffected => mdrInner.RecordsAffected;
        public Int32 FieldCount => mdrInner.FieldCount;
        public void Close() => mdrInner.Close();
        public void Dispose() => mdrInner.Dispose();
        public DataTable GetSchemaTable() => mdrInner.GetSchemaTable();
        public Boolean NextResult() => mdrInner.NextResult();
        public Boolean Read() => mdrInner.Read();
        public Boolean GetBoolean(Int32 i) => mdrInner.GetBoolean(i);
        public byte GetByte(Int32 i) => mdrInner.GetByte(i);
        public Int64 GetBytes(Int32 i, Int64 fieldOffset, byte[] buffer, Int32 bufferOffset, Int32 length) => mdrInner.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        public char GetChar(Int32 i) => mdrInner.GetChar(i);
        public Int64 GetChars(Int32 i, Int64 fieldOffset, char[] buffer, Int32 bufferOffset, Int32 length) => mdrInner.GetChars(i, fieldOffset, buffer, bufferOffset, length);
        public IDataReader GetData(Int32 i) => mdrInner.GetData(i);
        public string GetDataTypeName(Int32 i) => mdrInner.GetDataTypeName(i);
        public DateTime GetDateTime(Int32 i) => mdrInner.GetDateTime(i);
        public decimal GetDecimal(Int32 i) => mdrInner.GetDecimal(i);
        public double GetDouble(Int32 i) => mdrInner.GetDouble(i);
        public Type GetFieldType(Int32 i) => mdrInner.GetFieldType(i);
        public Single GetFloat(Int32 i) => mdrInner.GetFloat(i);
        public Guid GetGuid(Int32 i) => mdrInner.GetGuid(i);
        public Int16 GetInt16(Int32 i) => mdrInner.GetInt16(i);
        public Int32 GetInt32(Int32 i) => mdrInner.GetInt32(i);
        public Int64 GetInt64(Int32 i) => mdrInner.GetInt64(i);
        public string GetName(Int32 i) => mdrInner.GetName(i);
        public Int32 GetOrdinal(string name) => mdrInner.GetOrdinal(name);
        public string GetString(Int32 i) => mdrInner.GetString(i);
        public object GetValue(Int32 i) => mdrInner.GetValue(i);
        public Int32 GetValues(object[] values) => mdrInner.GetValues(values);
        public Boolean IsDBNull(Int32 i) => mdrInner.IsDBNull(i);
    }
}
