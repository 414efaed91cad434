using System;
using System.Data;
using System.Reflection;
using Npgsql;
using SolvoRio.Library.BaseClass;
using SolvoRio.Library.DBLayer;
using SQL_DBLayer;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    public delegate bool Save<T>(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, T _Info);
    public delegate T Retrieve<T>(Appl_TableKey _Key, ref DBLayer_Value _DBLayer);

    /// <summary>
    /// The test database (the BACKEND_DB setting), and the caller's round trip of one record.
    /// </summary>
    public static class Db
    {
        public static string Setting => Environment.GetEnvironmentVariable("BACKEND_DB")
            ?? throw new InvalidOperationException("BACKEND_DB is not set: see README.md");

        public static DBLayer_Value Layer() => new DBLayer_Value { DBConnect = new SQL_Connect(Setting) };

        public static object Scalar(string sql)
        {
            using (var conn = new NpgsqlConnection(Setting))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn)) return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Makes the table anew with the given columns.
        /// </summary>
        public static void Table(string name, string columns) =>
            Scalar("drop table if exists " + name + "; create table " + name + " (" + columns + ")");

        /// <summary>
        /// Loads the whole table into a DataSet, as a caller does before Fetch_Record.
        /// </summary>
        public static DataSet Load(string table)
        {
            DataSet ds = null;
            Layer().DBConnect.GetTableRecords(table, "Select * from " + table, ref ds);
            return ds;
        }

        public static Appl_TableKey Key(string table, string seek) => Map.Key(new Appl_TableKey(), table, seek);

        /// <summary>
        /// Saves rec, saves it again with field set to edited (an EDIT of the same row), checks
        /// the one row in PostgreSQL, then reads it back with Fetch_Record and, where given,
        /// with retrieve.
        /// </summary>
        public static void SaveEditFetch<T>(Save<T> save, Func<Appl_TableKey, DataSet, T> fetch, Retrieve<T> retrieve,
            string table, string seek, T rec, string field, object edited)
        {
            var key = Key(table, seek);
            var db = Layer();
            db.DBDataset = Load(table);
            Assert.True(save(key, ref db, rec), db.CRUD_MsgDesc);
            Assert.Equal("NEW", db.CRUD_Mode);

            rec = Map.Set(rec, field, edited);
            Assert.True(save(key, ref db, rec), db.CRUD_MsgDesc);
            Assert.True(db.CRUD_Status);
            Assert.Equal("EDIT", db.CRUD_Mode);

            Assert.Equal(1L, Scalar("select count(*) from " + table));
            Assert.Equal(edited, Scalar("select " + field + " from " + table));
            Assert.Equal(edited, Map.Get(fetch(key, Load(table)), field));
            if (retrieve != null)
            {
                var fresh = Layer();
                Assert.Equal(edited, Map.Get(retrieve(key, ref fresh), field));
            }
        }
    }

    /// <summary>
    /// Record fields to row columns of the same name, and back.
    /// </summary>
    public static class Map
    {
        static FieldInfo Field(Type type, string name) =>
            type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

        public static void ToRow(DataRow dr, object rec)
        {
            foreach (DataColumn col in dr.Table.Columns)
                dr[col] = Field(rec.GetType(), col.ColumnName).GetValue(rec) ?? DBNull.Value;
        }

        public static T FromRow<T>(DataRow dr, T blank)
        {
            if (dr == null) return blank;
            object rec = blank;
            foreach (DataColumn col in dr.Table.Columns)
                Field(typeof(T), col.ColumnName).SetValue(rec, dr.IsNull(col) ? null : dr[col]);
            return (T)rec;
        }

        public static T Set<T>(T rec, string field, object value)
        {
            object box = rec;
            Field(typeof(T), field).SetValue(box, value);
            return (T)box;
        }

        public static object Get(object rec, string field) => Field(rec.GetType(), field).GetValue(rec);

        /// <summary>
        /// A test subclass's Set_TableKey: its own table, and the caller's SeekKey unless seek is given.
        /// </summary>
        public static Appl_TableKey Key(Appl_TableKey key, string table, string seek = null)
        {
            key.TableName = table;
            key.SeekKey = seek ?? key.SeekKey;
            return key.Set_KeyValue(key);
        }
    }
}
