/*
 * Binds each base adapter to a lowercase test table. Set_TableKey passes the table name to
 * Map.Key, and the two row methods route the record through Map.ToRow and Map.FromRow, the latter
 * starting from a fresh InitValue record. The tests hand the adapters ready-made keys, so most
 * Get_TableKey overrides throw NotSupportedException; JobTrader and ParaValue build theirs from
 * the record's key field. The two container adapters seek by their own public CT_No and CT_GUID
 * fields, and they and JobCTExt throw from Set_TableKey.
 */
using System;
using System.Data;
using SolvoRio.Library.BaseClass;
using A = SolvoRio.RA_SQLBase.JobCenter;
using F = SolvoRio.RA_FieldName.JobCenter;
using TA = SolvoRio.RA_SQLBase.MEC_TORTAVIA.Consignment;
using TF = SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment;

namespace BackEnd.Tests
{
    // The caller's part: each first-commit adapter subclassed with its table and column mapping.

    public class CnHeader : A.ConsNote.HeaderTrx
    {
        /// <summary>
        /// Table cn_header, used by J1 and by the no-table error test, which expects "Fail to
        /// Update Database..." from it.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "cn_header");
        /// <summary>
        /// Any call of Get_TableKey fails the calling test, so the saves and reads the tests use
        /// must take their key from the caller.
        /// </summary>
        public override Appl_TableKey Get_TableKey(F.ConsignmentNote.HeaderTrx r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ConsignmentNote.HeaderTrx r) => Map.ToRow(dr, r);
        public override F.ConsignmentNote.HeaderTrx Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ConsignmentNote.HeaderTrx().InitValue());
    }

    public class CnItem : A.ConsNote.ItemRecord
    {
        /// <summary>
        /// Table cn_item for J1, which seeks it by item_recguid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "cn_item");
        public override Appl_TableKey Get_TableKey(F.ConsignmentNote.ItemRecord r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ConsignmentNote.ItemRecord r) => Map.ToRow(dr, r);
        public override F.ConsignmentNote.ItemRecord Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ConsignmentNote.ItemRecord().InitValue());
    }

    public class CnFile : A.ConsNote.FileDoc
    {
        /// <summary>
        /// Table cn_file for J1; its Doc_File field goes to a bytea column.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "cn_file");
        public override Appl_TableKey Get_TableKey(F.ConsignmentNote.FileDoc r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ConsignmentNote.FileDoc r) => Map.ToRow(dr, r);
        public override F.ConsignmentNote.FileDoc Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ConsignmentNote.FileDoc().InitValue());
    }

    public class CnContainer : A.ConsNote.Container
    {
        /// <summary>
        /// Table cn_ct for J1, keyed by rec_guid; unlike the two container adapters below, it gets
        /// its key through the single Set_TableKey.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "cn_ct");
        public override Appl_TableKey Get_TableKey(F.ConsignmentNote.Container r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ConsignmentNote.Container r) => Map.ToRow(dr, r);
        public override F.ConsignmentNote.Container Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ConsignmentNote.Container().InitValue());
    }

    public class CtlJob : A.ControlTrx.JobFile
    {
        /// <summary>
        /// Table ctl_job, used by J2 and by all three error tests, two of which subclass it.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "ctl_job");
        public override Appl_TableKey Get_TableKey(F.ControlTrx.JobFile r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ControlTrx.JobFile r) => Map.ToRow(dr, r);
        /// <summary>
        /// ErrorPathTests passes a null row through here from a missed fetch and expects Booking_No
        /// to come back empty.
        /// </summary>
        public override F.ControlTrx.JobFile Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ControlTrx.JobFile().InitValue());
    }

    public class BLRecord : A.JobBL.BL_Record
    {
        /// <summary>
        /// Table job_bl for J3 and for the blank-read test, where a missing amend_date column still
        /// reads as Default.DateValue.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_bl");
        public override Appl_TableKey Get_TableKey(F.JobBL.BL_Record r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobBL.BL_Record r) => Map.ToRow(dr, r);
        public override F.JobBL.BL_Record Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobBL.BL_Record().InitValue());
    }

    public class ImageDoc : A.JobExtra.ImageDoc
    {
        /// <summary>
        /// Table job_image for J4; Doc_Image goes to bytea.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_image");
        public override Appl_TableKey Get_TableKey(F.JobExtra.ImageDoc r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobExtra.ImageDoc r) => Map.ToRow(dr, r);
        public override F.JobExtra.ImageDoc Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobExtra.ImageDoc().InitValue());
    }

    public class JobHeader : A.JobFile.HeaderTrx
    {
        /// <summary>
        /// Table job_header for J5, keyed by job_no.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_header");
        public override Appl_TableKey Get_TableKey(F.JobFile.HeaderTrx r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobFile.HeaderTrx r) => Map.ToRow(dr, r);
        public override F.JobFile.HeaderTrx Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobFile.HeaderTrx().InitValue());
    }

    public class JobCargo : A.JobFile.CargoInvoice
    {
        /// <summary>
        /// Table job_cargo for J6, keyed by rec_guid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_cargo");
        public override Appl_TableKey Get_TableKey(F.JobFile.CargoInvoice r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobFile.CargoInvoice r) => Map.ToRow(dr, r);
        public override F.JobFile.CargoInvoice Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobFile.CargoInvoice().InitValue());
    }

    public class JobShipment : A.JobFile.Shipment
    {
        /// <summary>
        /// Table job_shipment for J6, keyed by job_no like job_vsl2 below.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_shipment");
        public override Appl_TableKey Get_TableKey(F.JobFile.Shipment r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobFile.Shipment r) => Map.ToRow(dr, r);
        public override F.JobFile.Shipment Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobFile.Shipment().InitValue());
    }

    public class JobVsl2 : A.JobFile.Vsl2Trip
    {
        /// <summary>
        /// Table job_vsl2 for J6.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_vsl2");
        public override Appl_TableKey Get_TableKey(F.JobFile.Vsl2Trip r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobFile.Vsl2Trip r) => Map.ToRow(dr, r);
        public override F.JobFile.Vsl2Trip Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobFile.Vsl2Trip().InitValue());
    }

    public class JobExportCT : A.JobFile.ExportCT
    {
        /// <summary>
        /// Table job_exportct for J7, whose read goes through the base Retrieve_Record rather than
        /// Retrieve_SQLRecord.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_exportct");
        public override Appl_TableKey Get_TableKey(F.JobFile.ExportCT r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.JobFile.ExportCT r) => Map.ToRow(dr, r);
        public override F.JobFile.ExportCT Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.JobFile.ExportCT().InitValue());
    }

    public class JobCTExt : A.JobFile.CT_Ext
    {
        /// <summary>
        /// Both key overrides throw, so J9 works only through the key it passes; the record type
        /// comes from ShareTrx and starts from Init_Value.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => throw new NotSupportedException();
        public override Appl_TableKey Get_TableKey(F.ShareTrx.CT_Ext r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ShareTrx.CT_Ext r) => Map.ToRow(dr, r);
        public override F.ShareTrx.CT_Ext Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ShareTrx.CT_Ext().Init_Value());
    }

    public class JobContainer : A.JobFile.Container
    {
        /// <summary>
        /// Read at each key build, so a test can switch the seek by assigning these between calls,
        /// as J8 does with CT_GUID.
        /// </summary>
        public string CT_No, CT_GUID;
        /// <summary>
        /// For example, CT_No "CT1" gives the filter ct_no = 'CT1' on job_ct.
        /// </summary>
        public override Appl_TableKey SetTableKey_ByCTNo(Appl_TableKey k) => Map.Key(k, "job_ct", "ct_no = '" + CT_No + "'");
        /// <summary>
        /// CT_GUID "none" gives ct_guid = 'none', which J8 uses to make the GUID seek miss.
        /// </summary>
        public override Appl_TableKey SetTableKey_ByGUID(Appl_TableKey k) => Map.Key(k, "job_ct", "ct_guid = '" + CT_GUID + "'");
        /// <summary>
        /// Throws, so any path that calls the single-key Set_TableKey fails; this adapter's keys
        /// come from the two seeks above.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => throw new NotSupportedException();
        public override Appl_TableKey Get_TableKey(F.ShareTrx.CT_Info r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ShareTrx.CT_Info r) => Map.ToRow(dr, r);
        public override F.ShareTrx.CT_Info Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ShareTrx.CT_Info().InitValue());
    }

    public class ShareContainer : A.ShareTrx.Container
    {
        /// <summary>
        /// Same as JobContainer but on share_ct with the ShareTrx base; J8 runs both through one
        /// helper.
        /// </summary>
        public string CT_No, CT_GUID;
        public override Appl_TableKey SetTableKey_ByCTNo(Appl_TableKey k) => Map.Key(k, "share_ct", "ct_no = '" + CT_No + "'");
        public override Appl_TableKey SetTableKey_ByGUID(Appl_TableKey k) => Map.Key(k, "share_ct", "ct_guid = '" + CT_GUID + "'");
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => throw new NotSupportedException();
        public override Appl_TableKey Get_TableKey(F.ShareTrx.CT_Info r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ShareTrx.CT_Info r) => Map.ToRow(dr, r);
        public override F.ShareTrx.CT_Info Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ShareTrx.CT_Info().InitValue());
    }

    public class SendLog : A.LinkB2B.SendLog
    {
        /// <summary>
        /// Table send_log for J10 and for the no-table test.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "send_log");
        public override Appl_TableKey Get_TableKey(F.LinkB2B.SendLog r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.LinkB2B.SendLog r) => Map.ToRow(dr, r);
        public override F.LinkB2B.SendLog Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.LinkB2B.SendLog().InitValue());
    }

    public class OrderHeader : A.OrderTrx.HeaderTrx
    {
        /// <summary>
        /// Table order_header for J11; the base is HeaderTrx while the record is HeaderInfo.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "order_header");
        public override Appl_TableKey Get_TableKey(F.OrderTrx.HeaderInfo r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.OrderTrx.HeaderInfo r) => Map.ToRow(dr, r);
        public override F.OrderTrx.HeaderInfo Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.OrderTrx.HeaderInfo().InitValue());
    }

    public class OrderConfirm : A.OrderTrx.ConfirmTrx
    {
        /// <summary>
        /// Table order_confirm for J11, keyed by trx_guid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "order_confirm");
        public override Appl_TableKey Get_TableKey(F.OrderTrx.ConfirmTrx r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.OrderTrx.ConfirmTrx r) => Map.ToRow(dr, r);
        public override F.OrderTrx.ConfirmTrx Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.OrderTrx.ConfirmTrx().InitValue());
    }

    public class OrderShipment : A.OrderTrx.Shipment
    {
        /// <summary>
        /// Table order_shipment for J11, keyed by booking_guid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "order_shipment");
        public override Appl_TableKey Get_TableKey(F.OrderTrx.Shipment r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.OrderTrx.Shipment r) => Map.ToRow(dr, r);
        public override F.OrderTrx.Shipment Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.OrderTrx.Shipment().InitValue());
    }

    public class OrderExtra : A.OrderTrx.HeaderExtra
    {
        /// <summary>
        /// Table order_extra for J11, also keyed by booking_guid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "order_extra");
        public override Appl_TableKey Get_TableKey(F.OrderTrx.HeaderExtra r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.OrderTrx.HeaderExtra r) => Map.ToRow(dr, r);
        public override F.OrderTrx.HeaderExtra Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.OrderTrx.HeaderExtra().InitValue());
    }

    public class JobTrader : A.ShareTrx.JobTrader
    {
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "job_trader");
        /// <summary>
        /// Builds the key on job_trader from the record's Rec_GUID; for example, "R1" gives
        /// rec_guid = 'R1'.
        /// </summary>
        public override Appl_TableKey Get_TableKey(F.ShareTrx.JobTrader r) => Db.Key("job_trader", "rec_guid = '" + r.Rec_GUID + "'");
        public override void Save_TableRow(DataRow dr, F.ShareTrx.JobTrader r) => Map.ToRow(dr, r);
        public override F.ShareTrx.JobTrader Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ShareTrx.JobTrader().InitValue());
    }

    public class WorkNote : A.ShareTrx.WorkNote
    {
        /// <summary>
        /// Table work_note for J13, keyed by job_no.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "work_note");
        public override Appl_TableKey Get_TableKey(F.ShareTrx.WorkNote r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, F.ShareTrx.WorkNote r) => Map.ToRow(dr, r);
        public override F.ShareTrx.WorkNote Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ShareTrx.WorkNote().InitValue());
    }

    public class ParaValue : A.ShareTrx.ParaValue
    {
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "ce_para");
        /// <summary>
        /// Builds the key on ce_para from System_ID; for example, "S1" gives system_id = 'S1'.
        /// </summary>
        public override Appl_TableKey Get_TableKey(F.ShareTrx.CE_Para r) => Db.Key("ce_para", "system_id = '" + r.System_ID + "'");
        public override void Save_TableRow(DataRow dr, F.ShareTrx.CE_Para r) => Map.ToRow(dr, r);
        public override F.ShareTrx.CE_Para Update_FieldName(DataRow dr) => Map.FromRow(dr, new F.ShareTrx.CE_Para().InitValue());
    }

    public class TvHeader : TA.HeaderTrx
    {
        /// <summary>
        /// Table tv_header for J15 and for the blank-read test, where one instance reads C1 and
        /// then a miss.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "tv_header");
        public override Appl_TableKey Get_TableKey(TF.HeaderTrx r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, TF.HeaderTrx r) => Map.ToRow(dr, r);
        public override TF.HeaderTrx Update_FieldName(DataRow dr) => Map.FromRow(dr, new TF.HeaderTrx().InitValue());
    }

    public class TvItem : TA.ItemRecord
    {
        /// <summary>
        /// Table tv_item for J15, keyed by item_recguid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "tv_item");
        public override Appl_TableKey Get_TableKey(TF.ItemRecord r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, TF.ItemRecord r) => Map.ToRow(dr, r);
        public override TF.ItemRecord Update_FieldName(DataRow dr) => Map.FromRow(dr, new TF.ItemRecord().InitValue());
    }

    public class TvFile : TA.FileDoc
    {
        /// <summary>
        /// Table tv_file for J15; Doc_File goes to bytea.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "tv_file");
        public override Appl_TableKey Get_TableKey(TF.FileDoc r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, TF.FileDoc r) => Map.ToRow(dr, r);
        public override TF.FileDoc Update_FieldName(DataRow dr) => Map.FromRow(dr, new TF.FileDoc().InitValue());
    }

    public class TvContainer : TA.Container
    {
        /// <summary>
        /// Table tv_ct for J15, keyed by rec_guid.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey k) => Map.Key(k, "tv_ct");
        public override Appl_TableKey Get_TableKey(TF.Container r) => throw new NotSupportedException();
        public override void Save_TableRow(DataRow dr, TF.Container r) => Map.ToRow(dr, r);
        public override TF.Container Update_FieldName(DataRow dr) => Map.FromRow(dr, new TF.Container().InitValue());
    }
}
