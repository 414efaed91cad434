/*
 * Creates the JobFile table in the PostgreSQL database named by the BACKEND_DB connection string.
 * It saves two JobFile records, saves the first again after setting its Ocean_DocNo, then reads
 * both back and prints each step. JobFile_Adapter supplies only the table name, the Job_GUID
 * filter and the field-to-column mapping; the save and read come from its base class. One
 * DBLayer_Value is passed by ref through every call, so it carries the connection, the loaded
 * DataSet and the mode and status of the latest save.
 */
using System;
using System.Data;
using Npgsql;
using SolvoRio.Library.BaseClass;
using SolvoRio.Library.DBLayer;
using SQL_DBLayer;
using ControlTrxField = SolvoRio.RA_FieldName.JobCenter.ControlTrx;

namespace Example
{
    /// <summary>
    /// The caller's part: the JobFile record's fields in the columns of a table JobFile, keyed by
    /// Job_GUID.
    /// </summary>
    class JobFile_Adapter : SolvoRio.RA_SQLBase.JobCenter.ControlTrx.JobFile
    {
        /// <summary>
        /// Used by the create statement in Main and by Set_TableKey, so the table that is created
        /// is the one the adapter seeks.
        /// </summary>
        public const string TableName = "JobFile";

        /// <summary>
        /// Appl_TableKey is a struct, so the table name is set on this copy, and Set_KeyValue
        /// returns the copy with Select_Records built, for example "Select * from JobFile where
        /// Job_GUID = 'JOB-GUID-0001'".
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
        {
            _Key.TableName = TableName;
            return _Key.Set_KeyValue(_Key);
        }

        public override Appl_TableKey Get_TableKey(ControlTrxField.JobFile _Info)
        {
            var _TableKey = new Appl_TableKey();
            // The GUID is quoted so that the filter works both as the DataTable.Select expression
            // and as the SQL where clause.
            _TableKey.SeekKey = "Job_GUID = '" + _Info.Job_GUID + "'";
            return Set_TableKey(_TableKey);
        }

        /// <summary>
        /// The column names must match the create statement in Main; a DataRow indexer throws
        /// ArgumentException for a column the table lacks.
        /// </summary>
        public override void Save_TableRow(DataRow dr, ControlTrxField.JobFile _Info)
        {
            dr["Job_GUID"] = _Info.Job_GUID;
            dr["BranchID"] = _Info.BranchID;
            dr["Booking_No"] = _Info.Booking_No;
            dr["CE_JobNo"] = _Info.CE_JobNo;
            dr["Ocean_DocNo"] = _Info.Ocean_DocNo;
            dr["SCN_No"] = _Info.SCN_No;
            dr["Booking_GUID"] = _Info.Booking_GUID;
            dr["Trpt_Mode"] = _Info.Trpt_Mode;
        }

        public override ControlTrxField.JobFile Update_FieldName(DataRow dr)
        {
            var _Info = new ControlTrxField.JobFile().InitValue();
            // A null row yields the InitValue record, so a seek that finds nothing reads as a
            // blank record rather than throwing.
            if (dr == null) return _Info;
            // Each cast needs the column to hold text; a database NULL arrives as DBNull, and the
            // cast then throws InvalidCastException.
            _Info.Job_GUID = (string)dr["Job_GUID"];
            _Info.BranchID = (string)dr["BranchID"];
            _Info.Booking_No = (string)dr["Booking_No"];
            _Info.CE_JobNo = (string)dr["CE_JobNo"];
            _Info.Ocean_DocNo = (string)dr["Ocean_DocNo"];
            _Info.SCN_No = (string)dr["SCN_No"];
            _Info.Booking_GUID = (string)dr["Booking_GUID"];
            _Info.Trpt_Mode = (string)dr["Trpt_Mode"];
            return _Info;
        }
    }

    static class Program
    {
        static int Main()
        {
            // An unset or empty variable ends the run with exit code 1 before any database work.
            string setting = Environment.GetEnvironmentVariable("BACKEND_DB");
            if (string.IsNullOrEmpty(setting))
            {
                Console.Error.WriteLine("Set BACKEND_DB to the PostgreSQL connection string (see README.md).");
                return 1;
            }

            // The create runs on its own short connection before any adapter call, and "if not
            // exists" lets the program run again against the same database. PostgreSQL folds the
            // unquoted names to lowercase, and the mixed-case lookups in Save_TableRow and
            // Update_FieldName still find them because DataTable column lookup falls back to a
            // case-insensitive match.
            using (var conn = new NpgsqlConnection(setting))
            {
                conn.Open();
                new NpgsqlCommand("create table if not exists " + JobFile_Adapter.TableName + " (Job_GUID varchar primary key, " +
                    "BranchID varchar, Booking_No varchar, CE_JobNo varchar, Ocean_DocNo varchar, SCN_No varchar, " +
                    "Booking_GUID varchar, Trpt_Mode varchar)", conn).ExecuteNonQuery();
            }

            // DBDataset starts null; GetTableRecords creates the DataSet on the first load.
            var _DBLayer = new DBLayer_Value();
            _DBLayer.DBConnect = new SQL_Connect(setting);
            var adapter = new JobFile_Adapter();

            var first = new ControlTrxField.JobFile().InitValue();
            first.Job_GUID = "JOB-GUID-0001";
            first.BranchID = "HQ";
            first.Booking_No = "BK-1001";
            first.CE_JobNo = "CE-1001";
            first.Trpt_Mode = "SEA";

            var second = new ControlTrxField.JobFile().InitValue();
            second.Job_GUID = "JOB-GUID-0002";
            second.BranchID = "HQ";
            second.Booking_No = "BK-1002";
            second.CE_JobNo = "CE-1002";
            second.Trpt_Mode = "AIR";

            Save(adapter, ref _DBLayer, first);
            Save(adapter, ref _DBLayer, second);

            // This uses the same Job_GUID as the first save, and Job_GUID is the primary key, so
            // this save changes the stored row's Ocean_DocNo rather than adding a row.
            first.Ocean_DocNo = "OBL-555";
            Save(adapter, ref _DBLayer, first);

            // Each record is read back through the same kind of key that Get_TableKey built for
            // its save, so the first should show OBL-555 from its third save.
            foreach (var saved in new[] { first, second })
            {
                var read = adapter.Retrieve_SQLRecord(adapter.Get_TableKey(saved), ref _DBLayer);
                Console.WriteLine("Read {0}: Booking_No={1} CE_JobNo={2} Ocean_DocNo={3} Trpt_Mode={4}",
                    read.Job_GUID, read.Booking_No, read.CE_JobNo, read.Ocean_DocNo, read.Trpt_Mode);
            }
            return 0;
        }

        /// <summary>
        /// Taking the layer by ref lets the mode, status and message of this save be printed right
        /// after it.
        /// </summary>
        static void Save(JobFile_Adapter adapter, ref DBLayer_Value _DBLayer, ControlTrxField.JobFile _Info)
        {
            bool saved = adapter.SaveRecord_DBAdapter(adapter.Get_TableKey(_Info), ref _DBLayer, _Info);
            Console.WriteLine("Save {0}: {1} CRUD_Mode={2} CRUD_Status={3} CRUD_MsgDesc={4}",
                _Info.Job_GUID, saved, _DBLayer.CRUD_Mode, _DBLayer.CRUD_Status, _DBLayer.CRUD_MsgDesc);
        }
    }
}
