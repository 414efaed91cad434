/*
 * Runs one fact per job, each against a PostgreSQL table that the fact creates with a few
 * lowercase columns of chosen types. A fact builds a record from InitValue and sets its key field.
 * It then hands Db.SaveEditFetch the adapter's save and fetch, a read delegate or null, the table,
 * a seek filter, and one field name with a new value of that column's type. Several facts also
 * assert InitValue defaults. J8 instead takes the two container adapters through existence checks
 * and through saves by number and by GUID.
 */
using System;
using System.Data;
using SolvoRio.Library.BaseClass;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;
using Xunit;
using F = SolvoRio.RA_FieldName.JobCenter;
using TF = SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment;

namespace BackEnd.Tests
{
    /// <summary>
    /// One test a job of ../shared/jobs.md: each record is saved, edited and read back.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Shared value for the bytea columns of J1, J4 and J15.
        /// </summary>
        static readonly byte[] Bytes = { 1, 2, 0, 255 };

        [Fact]
        public void J1_ConsignmentNotes()
        {
            Db.Table("cn_header", "csd_no varchar primary key, import_date timestamp, cif_value numeric, lexist boolean");
            var h = new F.ConsignmentNote.HeaderTrx().InitValue();
            h.CSD_No = "C1";
            var a = new CnHeader();
            // Import_Date goes into a timestamp column; no read delegate is passed for any of the
            // four consignment-note adapters of J1.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "cn_header", "csd_no = 'C1'", h, "Import_Date", new DateTime(2026, 3, 4));

            Db.Table("cn_item", "item_recguid varchar primary key, csd_no varchar, goods_desc varchar");
            var i = new F.ConsignmentNote.ItemRecord().InitValue();
            i.Item_RecGUID = "I1";
            var b = new CnItem();
            Db.SaveEditFetch(b.SaveRecord_DBAdapter, b.Fetch_Record, null, "cn_item", "item_recguid = 'I1'", i, "Goods_Desc", "Tyres");

            Db.Table("cn_file", "doc_guid varchar primary key, doc_file bytea");
            var f = new F.ConsignmentNote.FileDoc().InitValue();
            f.Doc_GUID = "D1";
            var c = new CnFile();
            // Doc_File takes the shared byte array into a bytea column.
            Db.SaveEditFetch(c.SaveRecord_DBAdapter, c.Fetch_Record, null, "cn_file", "doc_guid = 'D1'", f, "Doc_File", Bytes);

            Db.Table("cn_ct", "rec_guid varchar primary key, ct_no varchar");
            var t = new F.ConsignmentNote.Container().InitValue();
            t.Rec_GUID = "R1";
            var d = new CnContainer();
            Db.SaveEditFetch(d.SaveRecord_DBAdapter, d.Fetch_Record, null, "cn_ct", "rec_guid = 'R1'", t, "CT_No", "ABCU1234567");
        }

        [Fact]
        public void J2_BookingToJobControlKeys()
        {
            Db.Table("ctl_job", "job_guid varchar primary key, booking_no varchar, ce_jobno varchar");
            var r = new F.ControlTrx.JobFile().InitValue();
            r.Job_GUID = "G1";
            r.Booking_No = "B1";
            var a = new CtlJob();
            // Retrieve_SQLRecord is passed as the read delegate here, unlike J1's null, and
            // CE_JobNo is the varchar field edited.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, a.Retrieve_SQLRecord, "ctl_job", "job_guid = 'G1'", r, "CE_JobNo", "J-77");
        }

        [Fact]
        public void J3_BillOfLadingMessages()
        {
            Db.Table("job_bl", "edoc_guid varchar primary key, msg_type varchar, amend_date timestamp");
            var r = new F.JobBL.BL_Record().InitValue();
            r.eDoc_GUID = "E1";
            var a = new BLRecord();
            // The new Amend_Date carries a time of day down to the second, not just a date.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, a.Retrieve_SQLRecord, "job_bl", "edoc_guid = 'E1'", r, "Amend_Date", new DateTime(2026, 5, 6, 7, 8, 9));
        }

        [Fact]
        public void J4_JobImageDocuments()
        {
            Db.Table("job_image", "rec_guid varchar primary key, doc_filename varchar, doc_image bytea");
            var r = new F.JobExtra.ImageDoc().InitValue();
            r.Rec_GUID = "R1";
            r.Doc_FileName = "scan.png";
            var a = new ImageDoc();
            // Doc_FileName is set beside the key before the first save; Doc_Image is the bytea
            // field edited.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, a.Retrieve_SQLRecord, "job_image", "rec_guid = 'R1'", r, "Doc_Image", Bytes);
        }

        [Fact]
        public void J5_JobFileHeaders()
        {
            Db.Table("job_header", "job_no varchar primary key, open_date timestamp, for_hbl boolean, total_ct numeric");
            var r = new F.JobFile.HeaderTrx().InitValue();
            // InitValue must leave Job_Status and Custom_Station as empty strings, not null.
            Assert.Equal(("", ""), (r.Job_Status, r.Custom_Station));
            r.Job_No = "J1";
            var a = new JobHeader();
            // Total_CT is given as the decimal 3m for the numeric column.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, a.Retrieve_SQLRecord, "job_header", "job_no = 'J1'", r, "Total_CT", 3m);
        }

        [Fact]
        public void J6_JobCargoInvoiceShipmentAndSecondVesselTrip()
        {
            Db.Table("job_cargo", "rec_guid varchar primary key, invoice_value numeric, invoice_date timestamp");
            var c = new F.JobFile.CargoInvoice().InitValue();
            // CargoInvoice's InitValue must set KWSP_Date to Default.DateValue.
            Assert.Equal(Default.DateValue, c.KWSP_Date);
            c.Rec_GUID = "R1";
            var a = new JobCargo();
            // 1250.75m puts a value with a fraction into the numeric column.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "job_cargo", "rec_guid = 'R1'", c, "Invoice_Value", 1250.75m);

            Db.Table("job_shipment", "job_no varchar primary key, eta_date timestamp, with_2vessel boolean");
            var s = new F.JobFile.Shipment().InitValue();
            // All four JK_ fields must start empty.
            Assert.Equal(("", "", "", ""), (s.JK_Station, s.JK_Year, s.JK_Month, s.JK_RefNo));
            s.Job_No = "J1";
            var b = new JobShipment();
            // With_2Vessel is the boolean field edited.
            Db.SaveEditFetch(b.SaveRecord_DBAdapter, b.Fetch_Record, null, "job_shipment", "job_no = 'J1'", s, "With_2Vessel", true);

            Db.Table("job_vsl2", "job_no varchar primary key, vslname_2 varchar");
            var v = new F.JobFile.Vsl2Trip().InitValue();
            v.Job_No = "J1";
            var d = new JobVsl2();
            // job_vsl2 keys on job_no like job_shipment but is a separate table.
            Db.SaveEditFetch(d.SaveRecord_DBAdapter, d.Fetch_Record, null, "job_vsl2", "job_no = 'J1'", v, "VslName_2", "Second Star");
        }

        [Fact]
        public void J7_ExportContainerRequests()
        {
            Db.Table("job_exportct", "trx_guid varchar primary key, ct_qty1 numeric, ct_reqdate1 timestamp");
            var r = new F.JobFile.ExportCT().InitValue();
            r.Trx_GUID = "T1";
            var a = new JobExportCT();
            // JobExportCT reads through Retrieve_Record, which takes the DBLayer_Value by value.
            // The lambda wraps it in the ref-parameter shape of the other read delegates, with
            // explicit parameter types as a lambda with a ref parameter requires.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record,
                (Appl_TableKey k, ref DBLayer_Value db) => a.Retrieve_Record(k, db),
                "job_exportct", "trx_guid = 'T1'", r, "CT_Qty1", 4m);
        }

        /// <summary>
        /// Both container adapters: Check_RecordExist is false before the first save and true
        /// after it; saved by container number and then by GUID, the one row is edited.
        /// </summary>
        [Fact]
        public void J8_JobContainers_SavedByNumberThenByGuid()
        {
            // Each adapter carries the container number and GUID it seeks by; the last argument
            // lets Containers change the GUID between checks.
            var j = new JobContainer { CT_No = "CT1", CT_GUID = "G1" };
            Containers("job_ct", j.Check_RecordExist, j.SaveRecord_DBAdapter, j.Fetch_Record, g => j.CT_GUID = g);
            var s = new ShareContainer { CT_No = "CT1", CT_GUID = "G1" };
            Containers("share_ct", s.Check_RecordExist, s.SaveRecord_DBAdapter, s.Fetch_Record, g => s.CT_GUID = g);
        }

        /// <summary>
        /// exists takes the DBLayer_Value by value while save takes it by ref, so only the saves
        /// bring back CRUD_Mode and CRUD_Status.
        /// </summary>
        static void Containers(string table, Func<Appl_TableKey, DBLayer_Value, bool> exists, Save<F.ShareTrx.CT_Info> save,
            Func<Appl_TableKey, DataSet, F.ShareTrx.CT_Info> fetch, Action<string> seekGuid)
        {
            Db.Table(table, "ct_guid varchar primary key, ct_no varchar, ct_size varchar");
            // These keys hold only Type; the table name and filter come from the adapter's
            // SetTableKey_ByCTNo or SetTableKey_ByGUID, which read its CT_No or CT_GUID field.
            var byNo = new Appl_TableKey { Type = "CTNO" };
            var byGuid = new Appl_TableKey { Type = "GUID" };
            var db = Db.Layer();
            // The empty table is loaded into the layer before the first existence check, which
            // must be false.
            db.DBDataset = Db.Load(table);
            Assert.False(exists(byNo, db));

            var ct = new F.ShareTrx.CT_Info().InitValue();
            // CT_Info's InitValue must leave Movement_Status empty.
            Assert.Equal("", ct.Movement_Status);
            ct.CT_GUID = "G1";
            ct.CT_No = "CT1";
            ct.CT_Size = "20";
            // The first save, by container number, must create the row, with mode NEW and status
            // true.
            Assert.True(save(byNo, ref db, ct), db.CRUD_MsgDesc);
            Assert.Equal(("NEW", true), (db.CRUD_Mode, db.CRUD_Status));

            // With the adapter's GUID set to "none", the number seek still finds the row while the
            // GUID seek does not; setting it back to G1 makes the GUID seek match.
            seekGuid("none");
            Assert.True(exists(byNo, db));
            Assert.False(exists(byGuid, db));
            seekGuid("G1");
            Assert.True(exists(byGuid, db));

            // Saving the changed size by GUID must edit the one row: mode EDIT, a single row in
            // the table, and ct_size 40 both in the database and through fetch on a fresh load.
            ct.CT_Size = "40";
            Assert.True(save(byGuid, ref db, ct), db.CRUD_MsgDesc);
            Assert.Equal(("EDIT", true), (db.CRUD_Mode, db.CRUD_Status));
            Assert.Equal(1L, Db.Scalar("select count(*) from " + table));
            Assert.Equal("40", Db.Scalar("select ct_size from " + table));
            Assert.Equal("40", fetch(byGuid, Db.Load(table)).CT_Size);
        }

        [Fact]
        public void J9_ContainerTotals()
        {
            Db.Table("job_ctext", "ct_guid varchar primary key, grswt_value numeric, grswt_unit varchar");
            // CT_Ext starts from Init_Value rather than InitValue; JobCTExt throws from both key
            // overrides, so this job works only through the key passed in.
            var r = new F.ShareTrx.CT_Ext().Init_Value();
            r.CT_GUID = "G1";
            var a = new JobCTExt();
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "job_ctext", "ct_guid = 'G1'", r, "GrsWT_Value", 18500.5m);
        }

        [Fact]
        public void J10_MessageSendLog()
        {
            // trxdate is a timestamp column that this job does not edit; MsgState is the field
            // edited.
            Db.Table("send_log", "rec_guid varchar primary key, msgstate varchar, trxdate timestamp");
            var r = new F.LinkB2B.SendLog().InitValue();
            r.Rec_GUID = "R1";
            var a = new SendLog();
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "send_log", "rec_guid = 'R1'", r, "MsgState", "SENT");
        }

        [Fact]
        public void J11_BookingOrders()
        {
            Db.Table("order_header", "order_guid varchar primary key, booking_status varchar, requiredate timestamp");
            var h = new F.OrderTrx.HeaderInfo().InitValue();
            h.Order_GUID = "O1";
            var a = new OrderHeader();
            // The header adapter OrderHeader takes the HeaderInfo record; each of the four order
            // tables has its own key column.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "order_header", "order_guid = 'O1'", h, "Booking_Status", "C");

            Db.Table("order_confirm", "trx_guid varchar primary key, taskstatus varchar");
            var c = new F.OrderTrx.ConfirmTrx().InitValue();
            // ConfirmTrx's InitValue must leave ModuleID empty.
            Assert.Equal("", c.ModuleID);
            c.Trx_GUID = "T1";
            var b = new OrderConfirm();
            Db.SaveEditFetch(b.SaveRecord_DBAdapter, b.Fetch_Record, null, "order_confirm", "trx_guid = 'T1'", c, "TaskStatus", "DONE");

            Db.Table("order_shipment", "booking_guid varchar primary key, mother_vslname varchar");
            var s = new F.OrderTrx.Shipment().InitValue();
            s.Booking_GUID = "B1";
            var d = new OrderShipment();
            // order_shipment and order_extra both key on booking_guid but are separate tables.
            Db.SaveEditFetch(d.SaveRecord_DBAdapter, d.Fetch_Record, null, "order_shipment", "booking_guid = 'B1'", s, "Mother_VslName", "Lady Blue");

            Db.Table("order_extra", "booking_guid varchar primary key, with_arrveta2 boolean");
            var e = new F.OrderTrx.HeaderExtra().InitValue();
            e.Booking_GUID = "B1";
            var x = new OrderExtra();
            // With_ArrvETA2 is the boolean field edited to true.
            Db.SaveEditFetch(x.SaveRecord_DBAdapter, x.Fetch_Record, null, "order_extra", "booking_guid = 'B1'", e, "With_ArrvETA2", true);
        }

        [Fact]
        public void J12_JobTraders()
        {
            Db.Table("job_trader", "rec_guid varchar primary key, name varchar, uc_register boolean");
            var r = new F.ShareTrx.JobTrader().InitValue();
            r.Rec_GUID = "R1";
            var a = new JobTrader();
            // JobTrader can build its own key, but this job passes the table and seek directly.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "job_trader", "rec_guid = 'R1'", r, "Name", "Acme Freight");
        }

        [Fact]
        public void J13_WorkNotes()
        {
            Db.Table("work_note", "job_no varchar primary key, frt_amount numeric, other_curr varchar");
            var r = new F.ShareTrx.WorkNote().InitValue();
            r.Job_No = "J1";
            var a = new WorkNote();
            // Frt_Amount is edited to a two-place decimal in a numeric column.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "work_note", "job_no = 'J1'", r, "Frt_Amount", 99.95m);
        }

        [Fact]
        public void J14_AutoNumberingParameters()
        {
            Db.Table("ce_para", "system_id varchar primary key, auto_jobno boolean, jobno_counter numeric, jobno_prefix varchar");
            var r = new F.ShareTrx.CE_Para().InitValue();
            r.System_ID = "S1";
            // Auto_JobNo is set before the first save; JobNo_Counter is the numeric field edited.
            r.Auto_JobNo = true;
            var a = new ParaValue();
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, null, "ce_para", "system_id = 'S1'", r, "JobNo_Counter", 42m);
        }

        [Fact]
        public void J15_Consignments()
        {
            Db.Table("tv_header", "csd_no varchar primary key, expiry_date timestamp, total_invamt numeric");
            var h = new TF.HeaderTrx().InitValue();
            h.CSD_No = "C1";
            var a = new TvHeader();
            // Every J15 adapter passes its Retrieve_SQLRecord as the read delegate, unlike J1's
            // consignment-note adapters.
            Db.SaveEditFetch(a.SaveRecord_DBAdapter, a.Fetch_Record, a.Retrieve_SQLRecord, "tv_header", "csd_no = 'C1'", h, "Total_InvAmt", 800m);

            Db.Table("tv_item", "item_recguid varchar primary key, hs_code varchar");
            var i = new TF.ItemRecord().InitValue();
            i.Item_RecGUID = "I1";
            var b = new TvItem();
            // HS_Code is given as text containing a dot, in a varchar column.
            Db.SaveEditFetch(b.SaveRecord_DBAdapter, b.Fetch_Record, b.Retrieve_SQLRecord, "tv_item", "item_recguid = 'I1'", i, "HS_Code", "4011.10");

            Db.Table("tv_file", "doc_guid varchar primary key, doc_file bytea");
            var f = new TF.FileDoc().InitValue();
            f.Doc_GUID = "D1";
            var c = new TvFile();
            // Doc_File again takes the shared byte array into bytea.
            Db.SaveEditFetch(c.SaveRecord_DBAdapter, c.Fetch_Record, c.Retrieve_SQLRecord, "tv_file", "doc_guid = 'D1'", f, "Doc_File", Bytes);

            Db.Table("tv_ct", "rec_guid varchar primary key, ct_seal varchar");
            var t = new TF.Container().InitValue();
            t.Rec_GUID = "R1";
            var d = new TvContainer();
            // CT_Seal is the varchar field edited.
            Db.SaveEditFetch(d.SaveRecord_DBAdapter, d.Fetch_Record, d.Retrieve_SQLRecord, "tv_ct", "rec_guid = 'R1'", t, "CT_Seal", "SL-9");
        }
    }
}
