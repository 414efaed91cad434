using System;
using System.Data;
using Npgsql;

namespace SQL_DBLayer
{
    /// <summary>
    /// The database connection of DBLayer_Value, on PostgreSQL through Npgsql in the place of the
    /// SQL Server that the adapters were written for.
    /// </summary>
    public class SQL_Connect
    {
        private readonly string ConnectionString;

        public SQL_Connect(string _ConnectionString)
        {
            ConnectionString = _ConnectionString;
        }

        /// <summary>
        /// Runs _SelectSQL as it is given and loads its rows into the DataSet table named
        /// _TableName, in place of what that table held. Returns true when a row came back.
        /// </summary>
        public bool GetTableRecords(string _TableName, string _SelectSQL, ref DataSet _DBDataset)
        {
            if (_DBDataset == null) _DBDataset = new DataSet();
            if (_DBDataset.Tables.Contains(_TableName)) _DBDataset.Tables.Remove(_TableName);

            using (var conn = new NpgsqlConnection(ConnectionString))
            using (var adapter = new NpgsqlDataAdapter(_SelectSQL, conn))
            {
                return adapter.Fill(_DBDataset, _TableName) > 0;
            }
        }

        /// <summary>
        /// Writes the added and changed rows of the DataSet table _TableName to the database
        /// table of that name, values as parameters.
        /// </summary>
        public void UpdateTableRecords(string _TableName, DataSet _DBDataset)
        {
            using (var conn = new NpgsqlConnection(ConnectionString))
            using (var adapter = new NpgsqlDataAdapter("Select * from " + _TableName, conn))
            using (var builder = new NpgsqlCommandBuilder(adapter))
            {
                adapter.Update(_DBDataset.Tables[_TableName]);
            }
        }
    }
}
