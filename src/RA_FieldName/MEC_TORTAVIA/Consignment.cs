/*
 * Defines the record structs for one consignment document. The header holds two parties' names and
 * addresses plus transport, permit, value, weight and invoice details; the others cover goods item
 * lines, an attached file with its processing status, and container lines. Every struct carries
 * CSD_No, and all but ItemRecord also carry Doc_Year. Each InitValue returns a new instance with
 * empty strings, zero decimals and Default.DateValue dates, and does not change the instance it is
 * called on, so the result must be assigned back.
 */
using System;
using System.ComponentModel;
using SQL_DBLayer;


using SolvoRio.Library.BaseClass;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.RA_SQL;
using SolvoRio.RA_Define;
using RA_Define;

namespace SolvoRio.RA_FieldName.MEC_TORTAVIA
{
    /// <summary>
    /// Holds no state; it only groups the nested consignment structs.
    /// </summary>
    public class Consignment
    {
        public Consignment()
        {

        }

        #region HeaderTrx
        /// <summary>
        /// Consignment header. OT_* fields hold one party's name, address, city, country and post
        /// code. LT_* fields hold another party's registration numbers, address, agent code, name
        /// and country. Transport mode, import date, SCN and conveyance, ports, import permit and
        /// expiry, payment country and exemption data follow, then insurance, CIF, freight and FOB
        /// values, weight and volume with units, packages, and invoice number, currency, incoterm,
        /// date and total.
        /// </summary>
        public struct HeaderTrx
        {
            //1. File 
            public string CSD_No;
            public string Doc_Year;
            public string OT_Name;
            public string OT_Address;
            public string OT_Address2;
            public string OT_Address3;
            public string OT_City;
            public string OT_Country;
            public string OT_PostCode;

            public string LT_ROCNo;
            public string LT_STRegNo;
            public string LT_Addr1;
            public string LT_Addr2;
            public string LT_Addr3;
            public string LT_City;
            public string LT_PostCode;
            public string LT_AgentCode;
            public string Trpt_Mode;
            public DateTime Import_Date;
            public string SCN_No;
            public string Conveyance_Name;
            public string Discharge_Port;
            public string Loading_Port;

            public string Import_PermitNo;
            public DateTime Expiry_Date;
            public string Pay_Country;
            public string Pay_Country_Name;
            public string Exemption_RefNo;
            public string Special_Treatment;
            public decimal Insurance_Amt;
            public decimal CIF_Value;
            public decimal Freight_Amt;
            public decimal Grs_WT;
            public string GrsWT_Unit;
            public decimal Volume;
            public string Volume_Unit;
            public decimal FOB_Value;
            public string Inv_No;
            public string LT_Name;
            public string LT_Country;
            public string TradeDoc_No;
            public string Marking;
            public decimal Package_No;
            public string Package_Type;
            public string Inv_Curr;
            public string Incoterm;
            public DateTime Inv_Date;
            public decimal Total_InvAmt;
            public string ConsignmentNote_No;
            public string DA_No;
            public string Importer_Code;

            public bool lExist;

            /// <summary>
            /// The three dates, Import_Date, Expiry_Date and Inv_Date, start at Default.DateValue,
            /// and every decimal starts at 0. Unit and currency strings start empty, with no preset
            /// codes as in CT_Ext or WorkNote, and lExist starts false.
            /// </summary>
            public HeaderTrx InitValue()
            {
                HeaderTrx _Rec;
                _Rec = new HeaderTrx();
                _Rec.CSD_No = "";
                _Rec.Doc_Year = "";
                _Rec.OT_Name = "";
                _Rec.OT_Address = "";
                _Rec.OT_Address2 = "";
                _Rec.OT_Address3 = "";
                _Rec.OT_City = "";
                _Rec.OT_Country = "";
                _Rec.OT_PostCode = "";
                _Rec.LT_ROCNo = "";
                _Rec.LT_STRegNo = "";
                _Rec.LT_Addr1 = "";
                _Rec.LT_Addr2 = "";
                _Rec.LT_Addr3 = "";
                _Rec.LT_City = "";
                _Rec.LT_PostCode = "";
                _Rec.LT_AgentCode = "";
                _Rec.Trpt_Mode = "";
                _Rec.Import_Date = Default.DateValue;
                _Rec.SCN_No = "";
                _Rec.Conveyance_Name = "";
                _Rec.Discharge_Port = "";
                _Rec.Loading_Port = "";
                _Rec.Import_PermitNo = "";
                _Rec.Expiry_Date = Default.DateValue;
                _Rec.Pay_Country = "";
                _Rec.Pay_Country_Name = "";
                _Rec.Exemption_RefNo = "";
                _Rec.Special_Treatment = "";
                _Rec.Insurance_Amt = 0;
                _Rec.CIF_Value = 0;
                _Rec.Freight_Amt = 0;
                _Rec.Grs_WT = 0;
                _Rec.GrsWT_Unit = "";
                _Rec.Volume = 0;
                _Rec.Volume_Unit = "";
                _Rec.FOB_Value = 0;
                _Rec.Inv_No = "";
                _Rec.LT_Name = "";
                _Rec.LT_Country = "";
                _Rec.TradeDoc_No = "";
                _Rec.Marking = "";
                _Rec.Package_No = 0;
                _Rec.Package_Type = "";
                _Rec.Inv_Curr = "";
                _Rec.Incoterm = "";
                _Rec.Inv_Date = Default.DateValue;
                _Rec.Total_InvAmt = 0;
                _Rec.ConsignmentNote_No = "";
                _Rec.DA_No = "";
                _Rec.Importer_Code = "";

                _Rec.lExist = false;
                return _Rec;
            }
        } 
        #endregion

        #region ItemRecord
        /// <summary>
        /// One goods line: package count and type, description, HS code, unit, item number, origin,
        /// invoice amount and reference number, with its own row GUID in Item_RecGUID.
        /// </summary>
        public struct ItemRecord
        {
            public string CSD_No;
            public decimal Package_No;
            public string Package_Type;
            public string Goods_Desc;
            public string HS_Code;
            public string Unit;
            public string Item_No;
            public string Origin;
            public string Item_RecGUID;
            public decimal Inv_ItemAmt;
            public string Ref_No;

            public ItemRecord InitValue()
            {
                ItemRecord _Rec;
                _Rec = new ItemRecord();
                _Rec.CSD_No = "";
                _Rec.Package_No = 0;
                _Rec.Package_Type = "";
                _Rec.Goods_Desc = "";
                _Rec.HS_Code = "";
                _Rec.Unit = "";
                _Rec.Item_No = "";
                _Rec.Origin = "";
                _Rec.Item_RecGUID = "";
                _Rec.Inv_ItemAmt = 0;
                _Rec.Ref_No = "";
                return _Rec;
            }
        } 
        #endregion

        #region FileDoc
        /// <summary>
        /// An attached document held as a raw byte array, with its file name, GUID, processing
        /// date, status and remark.
        /// </summary>
        public struct FileDoc
        {
            //1. File 
            public string CSD_No;
            public string ConsignmentNote_No;
            public DateTime Process_Date;
            public string Doc_GUID;
            public byte[] Doc_File;
            public string Doc_FileName;
            public string Process_Remark;
            public string Process_Status;
            public string Doc_Year;

            public FileDoc InitValue()
            {
                FileDoc _Rec;
                _Rec = new FileDoc();
                _Rec.CSD_No = "";
                _Rec.ConsignmentNote_No = "";
                _Rec.Process_Date = Default.DateValue;
                _Rec.Doc_GUID = "";
                // Doc_File starts null, not as an empty array, so code reading it must check for
                // null before using its length or contents.
                _Rec.Doc_File = null;
                _Rec.Doc_FileName = "";
                _Rec.Process_Remark = "";
                _Rec.Process_Status = "";
                _Rec.Doc_Year = "";
                return _Rec;
            }
        }
        #endregion

        #region Container
        /// <summary>
        /// One container line of the document: item number, container number, size, seal and type,
        /// with a row GUID and DA_No.
        /// </summary>
        public struct Container
        {
            public string CSD_No;
            public string Doc_Year;
            public string DA_No;
            public string Rec_GUID;
            public string CT_Item;
            public string CT_No;
            public string CT_Size;
            public string CT_Seal;
            public string CT_Type;
            public Container InitValue()
            {
                Container _Rec;
                _Rec = new Container();
                _Rec.CSD_No = "";
                _Rec.Doc_Year = "";
                _Rec.DA_No = "";
                _Rec.Rec_GUID = "";
                _Rec.CT_Item = "";
                _Rec.CT_No = "";
                _Rec.CT_Size = "";
                _Rec.CT_Seal = "";
                _Rec.CT_Type = "";
                return _Rec;
            }
        } 
        #endregion

    }
}
