/*
 * Drives the adapters into their failure and empty-read paths: a save the database refuses, an
 * update that finds no DataSet table to write, and reads whose key matches nothing. Small
 * subclasses of the test adapters force two of these paths by overriding one member each. Each
 * test checks the return value together with CRUD_Status and CRUD_MsgDesc of the DBLayer_Value
 * passed by ref.
 */
using System;
using System.Data;
using SolvoRio.RA_Define;
using Xunit;
using F = SolvoRio.RA_FieldName.JobCenter;
using TF = SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment;

namespace BackEnd.Tests
{
    /// <summary>
    /// The error paths that the jobs rest on.
    /// </summary>
    public class ErrorPathTests
    {
        [Fact]
        public void Save_TheDatabaseRefuses_ReturnsFalseWithSourceAndMessage()
        {
            // booking_no is declared not null while the record's Booking_No is null, so PostgreSQL
            // rejects the row when the save writes it.
            Db.Table("ctl_job", "job_guid varchar primary key, booking_no varchar not null");
            var r = new F.ControlTrx.JobFile().InitValue();
            r.Job_GUID = "G1";
            r.Booking_No = null;
            var db = Db.Layer();

            Assert.False(new CtlJob().SaveRecord_DBAdapter(Db.Key("ctl_job", "job_guid = 'G1'"), ref db, r));
            Assert.False(db.CRUD_Status);
            // The message must start with the exception source, then a newline, then the
            // database's own error text naming the column.
            Assert.Matches("^System\\.Data\\.Common\n23502: null value in column \"booking_no\"", db.CRUD_MsgDesc);
            // No row may remain after the refused save.
            Assert.Equal(0L, Db.Scalar("select count(*) from ctl_job"));
        }

        // Save_TableRow of these subclasses takes the table out of the DataSet, so that
        // Update_DBAdapter finds no table to write.
        class CtlJobNoTable : CtlJob
        {
            /// <summary>
            /// Removing the row's table from its DataSet makes the Tables.Contains check in
            /// Update_DBAdapter fail, so the save reaches its no-table failure.
            /// </summary>
            public override void Save_TableRow(DataRow dr, F.ControlTrx.JobFile r) => dr.Table.DataSet.Tables.Remove(dr.Table);
        }

        class CnHeaderNoTable : CnHeader
        {
            public override void Save_TableRow(DataRow dr, F.ConsignmentNote.HeaderTrx r) => dr.Table.DataSet.Tables.Remove(dr.Table);
        }

        class SendLogNoTable : SendLog
        {
            public override void Save_TableRow(DataRow dr, F.LinkB2B.SendLog r) => dr.Table.DataSet.Tables.Remove(dr.Table);
        }

        /// <summary>
        /// Runs one record through the normal adapter and then through its no-table subclass, with
        /// the same key and the same DBLayer_Value.
        /// </summary>
        static void NoTable<T>(Save<T> save, Save<T> saveNoTable, string table, string seek, T rec, string text)
        {
            var db = Db.Layer();
            // The first save must succeed, so the later failure can come only from the removed
            // table; CRUD_MsgDesc becomes the assertion message if it does not.
            Assert.True(save(Db.Key(table, seek), ref db, rec), db.CRUD_MsgDesc);
            Assert.False(saveNoTable(Db.Key(table, seek), ref db, rec));
            Assert.False(db.CRUD_Status);
            Assert.Equal(text, db.CRUD_MsgDesc);
        }

        [Fact]
        public void Save_UpdateFindsNoTable_ReturnsFalseWithTheAdapterText()
        {
            Db.Table("ctl_job", "job_guid varchar primary key");
            var c = new F.ControlTrx.JobFile().InitValue();
            c.Job_GUID = "G1";
            // The failure text differs by adapter: CtlJob gives "Fail to Update...", while the
            // consignment-note header and the send log give "Fail to Update Database...".
            NoTable(new CtlJob().SaveRecord_DBAdapter, new CtlJobNoTable().SaveRecord_DBAdapter, "ctl_job", "job_guid = 'G1'", c, "Fail to Update...");

            Db.Table("cn_header", "csd_no varchar primary key");
            var h = new F.ConsignmentNote.HeaderTrx().InitValue();
            h.CSD_No = "C1";
            NoTable(new CnHeader().SaveRecord_DBAdapter, new CnHeaderNoTable().SaveRecord_DBAdapter, "cn_header", "csd_no = 'C1'", h, "Fail to Update Database...");

            Db.Table("send_log", "rec_guid varchar primary key");
            var s = new F.LinkB2B.SendLog().InitValue();
            s.Rec_GUID = "R1";
            NoTable(new SendLog().SaveRecord_DBAdapter, new SendLogNoTable().SaveRecord_DBAdapter, "send_log", "rec_guid = 'R1'", s, "Fail to Update Database...");
        }

        /// <summary>
        /// Records whether Update_FieldName ran and which row it got, then returns the base
        /// mapping, so the test can see a null row being handed on.
        /// </summary>
        class CtlJobSeen : CtlJob
        {
            public bool Called;
            public DataRow Seen;

            public override F.ControlTrx.JobFile Update_FieldName(DataRow dr)
            {
                Called = true;
                Seen = dr;
                return base.Update_FieldName(dr);
            }
        }

        [Fact]
        public void Reads_FindingNothing_GiveTheBlankRecord()
        {
            // Retrieve: nothing loaded gives InitValue.
            Db.Table("job_bl", "edoc_guid varchar primary key, remark varchar, open_date timestamp");
            var db = Db.Layer();
            // The seek matches no row, so every field must keep its InitValue value: blank text,
            // and Default.DateValue for dates.
            var bl = new BLRecord().Retrieve_SQLRecord(Db.Key("job_bl", "edoc_guid = 'none'"), ref db);
            Assert.Equal("", bl.eDoc_GUID);
            Assert.Equal("", bl.Remark);
            Assert.Equal(Default.DateValue, bl.Open_Date);
            // job_bl here has no amend_date column, yet Amend_Date must still come back as the
            // default.
            Assert.Equal(Default.DateValue, bl.Amend_Date);

            // An adapter that keeps its last record gives the blank one, not the record before.
            Db.Table("tv_header", "csd_no varchar primary key, import_date timestamp");
            var h = new TF.HeaderTrx().InitValue();
            h.CSD_No = "C1";
            h.Import_Date = new DateTime(2026, 1, 2);
            // One TvHeader instance reads a hit and then a miss, so the miss must not return C1's
            // values.
            var tv = new TvHeader();
            Assert.True(tv.SaveRecord_DBAdapter(Db.Key("tv_header", "csd_no = 'C1'"), ref db, h), db.CRUD_MsgDesc);
            Assert.Equal("C1", tv.Retrieve_SQLRecord(Db.Key("tv_header", "csd_no = 'C1'"), ref db).CSD_No);
            var none = tv.Retrieve_SQLRecord(Db.Key("tv_header", "csd_no = 'none'"), ref db);
            Assert.Equal("", none.CSD_No);
            Assert.Equal(Default.DateValue, none.Import_Date);

            // Fetch_Record: no matching row in the loaded table hands a null row on.
            Db.Table("ctl_job", "job_guid varchar primary key, booking_no varchar");
            var r = new F.ControlTrx.JobFile().InitValue();
            r.Job_GUID = "G1";
            r.Booking_No = "B1";
            Assert.True(new CtlJob().SaveRecord_DBAdapter(Db.Key("ctl_job", "job_guid = 'G1'"), ref db, r), db.CRUD_MsgDesc);
            var seen = new CtlJobSeen();
            // The DataSet is loaded separately and the seek matches none of its rows, so
            // Update_FieldName must receive null and still yield an empty Booking_No.
            var got = seen.Fetch_Record(Db.Key("ctl_job", "job_guid = 'none'"), Db.Load("ctl_job"));
            Assert.True(seen.Called);
            Assert.Null(seen.Seen);
            Assert.Equal("", got.Booking_No);
        }
    }
}
