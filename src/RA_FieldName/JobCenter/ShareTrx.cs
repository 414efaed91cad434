/*
 * Declares the plain record structs that carry one row of job-centre data: trader details for a
 * job, container info and its package, weight and volume extension, a work note of port, freight,
 * insurance and other charges with their currencies and rates, numbering parameters, a B2B send
 * log, and order header, extra, confirmation and vessel records. The three outer classes hold no
 * state and only group the nested structs. Every struct has an InitValue (spelled Init_Value on
 * CT_Ext) that builds and returns a new instance with empty strings, zero numbers, false flags and
 * Default.DateValue dates, plus a few preset codes. It does not touch the instance it is called
 * on, so callers write rec = rec.InitValue(), as JobBL does. A bare default struct would leave
 * every string null.
 */
using System;



using SolvoRio.Library.BaseClass;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.RA_SQL;
using SolvoRio.RA_Define;
using RA_Define;

namespace SolvoRio.RA_FieldName.JobCenter
{
    /// <summary>
    /// The constructor does nothing; ShareTrx carries no fields of its own and serves only as the
    /// container for the job-centre record structs below.
    /// </summary>
    public class ShareTrx
    {
        public ShareTrx()
        {

        }

        #region JobTrader
        /// <summary>
        /// Record for one trader on a job: job references, type and online ID, name, four address
        /// lines, post code, phone and fax, registration and agent codes, organisation type and
        /// class, contact, e-mail, EDI and customs IDs, document numbers, location codes and
        /// country, state and city names.
        /// </summary>
        public struct JobTrader
        {
            //1. File
            public string Module_ID;
            public string BranchID;
            public string Decl_Type;
            public string Job_No;
            public string CE_JobNo;
            public string Type;
            public string OnlineID;
            public string Name;
            public string Address1;
            public string Address2;
            public string Address3;
            public string Address4;
            public string PostCode;
            public string TelNo;
            public string FaxNo;
            public string ROC_No;
            public string AgentCode;
            public string OrgType;
            public string OrgClass;
            public string ContactName;
            public string eMailAddr;
            public string EDI_No;
            public string uCustomsID;
            public bool uC_Register;

            public string Rec_GUID;
            public string GST_No;
            public string Ocean_DocNo;
            public string House_DocNo;
            public string CodeID;
            public string Location_ID;
            public string Area_Code;

            public string Country;
            public string StateName;
            public string CityName;

            public bool Rec_Exist;
            /// <summary>
            /// Returns a fresh record rather than clearing this one, so the result must be assigned
            /// back. Every string starts as "" so fields can be concatenated or compared without
            /// null checks, and both bool fields, Rec_Exist and uC_Register, start false.
            /// </summary>
            public JobTrader InitValue()
            {
                JobTrader _Rec;
                _Rec = new JobTrader();
                _Rec.Module_ID = "";
                _Rec.BranchID = "";
                _Rec.Decl_Type = "";
                _Rec.Job_No = "";
                _Rec.CE_JobNo = "";
                _Rec.Type = "";
                _Rec.Name = "";
                _Rec.Address1 = "";
                _Rec.Address2 = "";
                _Rec.Address3 = "";
                _Rec.Address4 = "";
                _Rec.PostCode = "";
                _Rec.TelNo = "";
                _Rec.FaxNo = "";
                _Rec.ROC_No = "";
                _Rec.AgentCode = "";
                _Rec.OrgType = "";
                _Rec.OrgClass = "";
                _Rec.ContactName = "";
                _Rec.eMailAddr = "";
                _Rec.EDI_No = "";
                _Rec.OnlineID = "";
                _Rec.uCustomsID = "";
                _Rec.Rec_GUID = "";
                _Rec.GST_No = "";
                _Rec.Ocean_DocNo = "";
                _Rec.House_DocNo = "";
                _Rec.CodeID = "";
                _Rec.Location_ID = "";
                _Rec.Area_Code = "";
                _Rec.Rec_Exist = false;
                _Rec.uC_Register = false;

                _Rec.Country = "";
                _Rec.StateName = "";
                _Rec.CityName = "";
                return _Rec;
            }
        } 
        #endregion
        #region CT_Info
        /// <summary>
        /// Record for one container on a job. It holds the container number, local type, size and
        /// status alongside the separate ISO type and size codes, quantity and CT_MGW as decimals,
        /// depot, haulier, seal, movement and port operator, and the required date with its time
        /// kept as a string.
        /// </summary>
        public struct CT_Info
        {
            //1. File
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string Booking_No;
            public string CT_GUID;
            public string Link_GUID;
            public string SCN_No;
            public string Ocean_DocNo;
            public string ROT_No;
            public string Line_No;
            public string CT_No;
            public string CT_Type;
            public string CT_Size;
            public string CT_Status;
            public string CT_TrptMode;
            public bool is_ISOSizeType;
            public decimal QtyNo;
            public decimal CT_MGW;
            public string ISO_CTType;
            public string ISO_SizeType;

            public string CT_Depot;
            public string Haulier_ID;
            public string Seal_No;
            public string Seal_Party;
            public string Movement_Status;
            public string Port_Opr;
            public DateTime Require_Date;
            public string Require_Time;
            public bool Rec_Exist;

            public string Rec_GUID;
            public string Seek_KeyType;
            public bool For_SMK;
            public decimal iLineNo;
            /// <summary>
            /// Same pattern as the other InitValue methods: a new instance with all strings empty,
            /// QtyNo, CT_MGW and iLineNo at 0, and Require_Date at Default.DateValue instead of the
            /// struct default.
            /// </summary>
            public CT_Info InitValue()
            {
                CT_Info _Rec;
                _Rec = new CT_Info();
                _Rec.BranchID = "";
                _Rec.Job_No = "";
                _Rec.CE_JobNo = "";
                _Rec.Link_GUID = "";
                _Rec.Booking_No = "";
                _Rec.SCN_No = "";
                _Rec.Ocean_DocNo = "";
                _Rec.ROT_No = "";
                _Rec.Line_No = "";
                _Rec.CT_No = "";
                _Rec.CT_Type = "";
                _Rec.CT_Size = "";
                _Rec.CT_Status = "";
                _Rec.CT_TrptMode = "";
                _Rec.CT_GUID = "";
                // is_ISOSizeType is the only flag in CT_Info that starts true; Rec_Exist and
                // For_SMK start false.
                _Rec.is_ISOSizeType = true;
                _Rec.CT_MGW = 0;
                _Rec.QtyNo = 0;
                _Rec.ISO_SizeType = "";
                _Rec.ISO_CTType = "";

                _Rec.CT_Depot = "";
                _Rec.Haulier_ID = "";
                _Rec.Require_Date = Default.DateValue;
                _Rec.Require_Time = "";
                _Rec.Seal_No = "";
                _Rec.Seal_Party = "";
                _Rec.Port_Opr = "";
                _Rec.Movement_Status = "";
                _Rec.Rec_Exist = false;
                _Rec.For_SMK = false;

                _Rec.Rec_GUID = "";

                // Enum.ToString returns the member name, so Seek_KeyType starts as the text
                // "_Unknown". Anything comparing it must compare against CT_Key member names as
                // strings, not numeric enum values.
                _Rec.Seek_KeyType = RA_enum.CT_Key._Unknown.ToString();
                _Rec.iLineNo = 0;
                return _Rec;
            }
        } 
        #endregion
        #region CT_Ext
        /// <summary>
        /// Per-container extension: package count and type, plus gross weight, net weight and
        /// volume, each stored as a decimal value with its own unit code string.
        /// </summary>
        public struct CT_Ext
        {
            //1. File
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string CT_GUID;
            public string Link_GUID;
            public string CT_No;
            public decimal PackNo;
            public string PackType;
            public decimal GrsWT_Value;
            public string GrsWT_Unit;
            public decimal NetWT_Value;
            public string NetWT_Unit;
            public decimal Vol_Value;
            public string Vol_Unit;
            public bool Rec_Exist;

            /// <summary>
            /// This method is named Init_Value, not InitValue as on every other struct in this
            /// file, so callers must use this spelling.
            /// </summary>
            public CT_Ext Init_Value()
            {
                CT_Ext _Rec;
                _Rec = new CT_Ext();
                _Rec.BranchID = "";
                _Rec.Job_No = "";
                _Rec.CE_JobNo = "";
                _Rec.CT_GUID = "";
                _Rec.Link_GUID = "";
                _Rec.CT_No = "";
                _Rec.PackNo = 0;
                _Rec.PackType = "";
                // The 0.0000M literals keep a decimal scale of four, so these zeros format as
                // "0.0000". Weights default to KGM and volume to MTQ, the UN/ECE unit codes for
                // kilogram and cubic metre.
                _Rec.GrsWT_Value = 0.0000M;
                _Rec.GrsWT_Unit = "KGM";
                _Rec.NetWT_Value = 0.0000M;
                _Rec.NetWT_Unit = "KGM";
                _Rec.Vol_Value = 0.0000M;
                _Rec.Vol_Unit = "MTQ";
                _Rec.Rec_Exist = false;
                return _Rec;
            }

        } 
        #endregion
        #region WorkNote
        /// <summary>
        /// Charge breakdown for a job. Port, freight, insurance, other, received and FOM charges
        /// each have an amount or value, a currency and an exchange rate, and most have a total.
        /// Freight and insurance add percentage flags and incoterms, and insurance adds an optional
        /// policy number, issue date and principal amount.
        /// </summary>
        public struct WorkNote
        {
            //1. File
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string OnlineID;
            public decimal Port_Amount;
            public string Port_Curr;
            public decimal Port_ExRate;
            public decimal Port_TotalValue;
            public decimal Frt_Amount;
            public bool Frt_UsePercent;
            public string Frt_Curr;
            public decimal Frt_ExRate;
            public string Frt_IncoTerm;
            public string Frt_Collect;
            public decimal Frt_TotalValue;
            public decimal Ins_Amount;
            public string Ins_Curr;
            public bool Ins_UsePercent;
            public decimal Ins_ExRate;
            public string Ins_IncoTerm;
            public decimal Ins_TotalValue;
            public bool With_InsPolicy;
            public string Ins_PolicyNo;
            public DateTime Ins_IssueDate;
            public decimal Ins_PrincipalAmt;

            public decimal Other_Amount;
            public string Other_Curr;
            public decimal Other_ExRate;
            public string Other_IncoTerm;
            public decimal Other_TotalValue;
            public decimal Recd_Amount;
            public string Recd_Curr;
            public decimal Recd_ExRate;
            public decimal FOM_Value;
            public string FOM_Curr;
            public decimal FOM_ExRate;
            public decimal FOM_Total;

            /// <summary>
            /// Amounts start at 0.00 and rates at 0.0000. The Port, Frt, Ins and Other *_TotalValue
            /// fields are not assigned here and keep the struct default of 0, which is the same
            /// value.
            /// </summary>
            public WorkNote InitValue()
            {
                WorkNote _Rec;
                _Rec = new WorkNote();
                _Rec.BranchID = "";
                _Rec.Job_No = "";
                _Rec.CE_JobNo = "";
                _Rec.OnlineID = ""; 
                _Rec.Port_Amount = 0.00M;
                _Rec.Port_Curr = "";
                _Rec.Port_ExRate = 0.0000M;
                _Rec.Frt_Amount = 0.00M;
                _Rec.Frt_UsePercent = false;
                _Rec.Frt_Curr = "";
                _Rec.Frt_ExRate = 0.0000M;
                _Rec.Frt_IncoTerm = "";
                _Rec.Frt_Collect = "";
                _Rec.Ins_Amount = 0.00M;
                _Rec.Ins_Curr = "";
                _Rec.Ins_UsePercent = false;
                _Rec.Ins_ExRate = 0.0000M;
                _Rec.Ins_IncoTerm = "";
                _Rec.With_InsPolicy = false;
                _Rec.Ins_PolicyNo = "";
                // The fully qualified SolvoRio.RA_Define.Default names the same Default.DateValue
                // used unqualified in the other structs.
                _Rec.Ins_IssueDate = SolvoRio.RA_Define.Default.DateValue;
                _Rec.Ins_PrincipalAmt = 0.00M;

                _Rec.Other_Amount = 0.00M;
                // MYR and FOB are the ISO 4217 code for the Malaysian ringgit and the Free On
                // Board Incoterm. They are preset only for the Other charge; the Port, Frt, Ins
                // and Recd currencies and incoterms start empty.
                _Rec.Other_Curr = "MYR";
                _Rec.Other_ExRate = 0.0000M;
                _Rec.Other_IncoTerm = "FOB";
                _Rec.Recd_Amount = 0.00M;
                _Rec.Recd_Curr = "";
                _Rec.Recd_ExRate = 0.0000M;

                _Rec.FOM_Value = 0;
                _Rec.FOM_Curr = "MYR";
                // FOM_ExRate starts at 1.00 while every other exchange rate in this struct starts
                // at 0.0000. Any amount multiplied by it is unchanged, whereas the other rates
                // would give zero until they are filled in.
                _Rec.FOM_ExRate = 1.00M;
                _Rec.FOM_Total = 0.00M;

                return _Rec;
            }
        } 
        #endregion
        #region CE_Para
        /// <summary>
        /// Numbering parameters. Job, order, booking and IROT numbers each have an Auto_* flag, a
        /// decimal counter and a string prefix. System_ID, the two UManager strings, Table_SQL and
        /// a RecExist flag are also carried.
        /// </summary>
        public struct CE_Para
        {
            //1. File 
            public string System_ID;
            public string UManager_Execute;
            public string UManager_Location;

            public bool Auto_JobNo;
            public decimal JobNo_Counter;
            public string JobNo_Prefix;

            public bool Auto_OrderNo;
            public decimal OrderNo_Counter;
            public string OrderNo_Prefix;

            public bool Auto_BookingNo;
            public decimal BookingNo_Counter;
            public string BookingNo_Prefix;

            public bool Auto_IROTNo;
            public decimal IROTNo_Counter;
            public string IROTNo_Prefix;

            public string Table_SQL;
            public bool RecExist;

            /// <summary>
            /// All four Auto_* flags start false, with counters at 0 and empty prefixes. This
            /// struct names its existence flag RecExist, not Rec_Exist as the other structs do.
            /// </summary>
            public CE_Para InitValue()
            {
                CE_Para _Rec;
                _Rec = new CE_Para();
                _Rec.System_ID = "";
                _Rec.UManager_Execute = "";
                _Rec.UManager_Location = "";
                _Rec.Auto_JobNo = false;
                _Rec.JobNo_Counter = 0;
                _Rec.JobNo_Prefix = "";
                _Rec.Auto_OrderNo = false;
                _Rec.OrderNo_Counter = 0;
                _Rec.OrderNo_Prefix = "";
                _Rec.Auto_BookingNo = false;
                _Rec.BookingNo_Counter = 0;
                _Rec.BookingNo_Prefix = "";
                _Rec.Auto_IROTNo = false;
                _Rec.IROTNo_Counter = 0;
                _Rec.IROTNo_Prefix = "";
                _Rec.Table_SQL = "";
                _Rec.RecExist = false;
                return _Rec;
            }

        }
        #endregion
    }

    /// <summary>
    /// Holds no state; it only groups the SendLog struct.
    /// </summary>
    public class LinkB2B
    {
        public LinkB2B()
        { 
        }

        #region SendLog
        /// <summary>
        /// Log entry for one sent message. It carries job numbers, message type and state, purpose
        /// and transaction type, the transaction date with its time as a separate string, and
        /// shipment references (SCN, journey, master and child document numbers, shipment mode). It
        /// also has a send code, link, transaction and row GUIDs, status, remark, and the sending
        /// user with a timestamp.
        /// </summary>
        public struct SendLog
        {
            public string BranchID;
            public string CE_JobNo;
            public string Trx_JobNo;
            public DateTime OpenDate;
            public string MsgType;
            public string MsgState;
            public string Trx_For;
            public string TrxType;
            public DateTime TrxDate;
            public string TrxTime;
            public string Trx_GUID;
            public string Remark;
            public string ByUserName;
            public string ByUserID;
            public DateTime ByDateTime;           
            public string SCN_No;
            public string JourneyNo;
            public string DocNo_Master;
            public string DocNo_Child;
            public string ShipmentMode;
            public string SendCode;
            public string Link_GUID;
            public bool Rec_Exist;
            public string Status;
            public string Rec_GUID;
            /// <summary>
            /// All three DateTime fields, OpenDate, TrxDate and ByDateTime, start at
            /// Default.DateValue. Every string starts empty and Rec_Exist starts false.
            /// </summary>
            public SendLog InitValue()
            {
                SendLog _Rec;
                _Rec = new SendLog();
                _Rec.BranchID = "";
                _Rec.Trx_JobNo = "";
                _Rec.CE_JobNo = "";
                _Rec.MsgType = "";
                _Rec.MsgState = "";
                _Rec.OpenDate = Default.DateValue;
                _Rec.TrxDate = Default.DateValue;
                _Rec.TrxTime = "";
                _Rec.Trx_GUID = "";
                _Rec.Trx_For = "";
                _Rec.TrxType = "";
                _Rec.SCN_No = "";
                _Rec.JourneyNo = "";
                _Rec.ShipmentMode = "";
                _Rec.DocNo_Master = "";
                _Rec.DocNo_Child = "";
                _Rec.SendCode = "";
                _Rec.Link_GUID = "";
                _Rec.Status = "";
                _Rec.Rec_GUID = "";
                _Rec.ByUserID = "";
                _Rec.ByUserName = "";
                _Rec.Remark = "";
                _Rec.ByDateTime = Default.DateValue;
                _Rec.Rec_Exist = false;

                return _Rec;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds no state; it groups the order records: header, extra references, confirmation and two
    /// vessel-detail structs.
    /// </summary>
    public class OrderTrx
    {
        public OrderTrx()
        {

        }

        #region HeaderInfo
        /// <summary>
        /// Order header. It holds job and order identifiers, open, required and shipment dates,
        /// ocean and house document numbers, transport and transaction types, customer and
        /// commodity, and cargo descriptions with package, weight and volume figures and their
        /// units. Container, shipment and vessel-info flags follow, plus freight payment, operator,
        /// remarks, FCL/LCL, agents and booking details.
        /// </summary>
        public struct HeaderInfo
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string Trx_OrderNo;
            public string Order_GUID;
            public DateTime OpenDate;
            public DateTime RequireDate;
            public string Ocean_DocNo;
            public string House_DocNo;
            public bool For_House;
            public string Trpt_Mode;
            public string Trx_Type;
            public string SubTrx_Type;

            public DateTime ShipmentDate;
            public string ShipmentMode;

            public string RefNo;
            public string Customer_Type;
            public string Customer_Code;
            public string Commodity;
            public string Cargo_Desc1;
            public string Cargo_Desc2;
            public decimal Package_No;
            public string Package_Type;
            public decimal Grs_Weight;
            public string Grs_Unit;
            public decimal Volume;
            public string Volume_Unit;
            public bool With_CT;
            public string CT_Choice;
            public bool With_Shipment;

            public string Freight_Payment;
            public string FrtPayment_Location;
            public string OPR_CODE;
            public string Remarks;
            public string FCL_LCL;

            public string Agents;
            public string SA_BookingNo;
            public string SA_Code;
            public string SA_Name;
            public string Booking_Status;
            public decimal Total_CT;
            public bool With_VesselInfo;

            /// <summary>
            /// Booking_Status is preset to "N", the only non-empty string default in this struct.
            /// All three dates take Default.DateValue, the decimals and Total_CT start at 0, and
            /// every flag starts false.
            /// </summary>
            public HeaderInfo InitValue()
            {
                HeaderInfo _Rec;
                _Rec = new HeaderInfo();
                _Rec.BranchID = "";
                _Rec.Job_No = "";
                _Rec.CE_JobNo = "";
                _Rec.Trx_OrderNo = "";
                _Rec.Order_GUID = "";
                _Rec.Ocean_DocNo = "";
                _Rec.House_DocNo = "";
                _Rec.For_House = false;
                _Rec.With_CT = false;
                _Rec.Trpt_Mode = "";
                _Rec.Trx_Type = "";
                _Rec.SubTrx_Type = "";
                _Rec.OpenDate = Default.DateValue;
                _Rec.RequireDate = Default.DateValue;
                _Rec.ShipmentDate = Default.DateValue;
                _Rec.ShipmentMode = "";

                _Rec.Customer_Type = "";
                _Rec.Customer_Code = "";
                _Rec.Commodity = "";
                _Rec.Cargo_Desc1 = "";
                _Rec.Cargo_Desc2 = "";
                _Rec.Package_No = 0.00M;
                _Rec.Package_Type = "";

                _Rec.Grs_Weight = 0.00M;
                _Rec.Grs_Unit = "";
                _Rec.Volume = 0.00M;
                _Rec.Volume_Unit = "";

                _Rec.Freight_Payment = "";
                _Rec.FrtPayment_Location = "";
                _Rec.OPR_CODE = "";
                _Rec.Remarks = "";

                _Rec.Agents = "";
                _Rec.FCL_LCL = "";
                _Rec.SA_BookingNo = "";
                _Rec.RefNo = "";
                _Rec.Booking_Status = "N";
                _Rec.SA_Code = "";
                _Rec.SA_Name = "";
                _Rec.Total_CT = 0;
                _Rec.CT_Choice = "";
                _Rec.With_CT = false;
                _Rec.With_Shipment = false;
                _Rec.With_VesselInfo = false;
                return _Rec;
            }

        } 
        #endregion
        #region ExtraInfo
        /// <summary>
        /// Header and footer reference code/description pairs for one order. It carries the same
        /// branch, job, order number, order GUID and customer fields as HeaderInfo.
        /// </summary>
        public struct ExtraInfo
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string Trx_OrderNo;
            public string Order_GUID;
            public string Customer_Type;
            public string Customer_Code;
            public string RefHeader_Code;
            public string RefHeader_Desc;
            public string RefFooter_Code;
            public string RefFooter_Desc;
            public ExtraInfo InitValue()
            {
                ExtraInfo _Rec;
                _Rec = new ExtraInfo();
                _Rec.BranchID = "";
                _Rec.Job_No = "";
                _Rec.CE_JobNo = "";
                _Rec.Trx_OrderNo = "";
                _Rec.Order_GUID = "";
                _Rec.Customer_Type = "";
                _Rec.Customer_Code = "";
                _Rec.RefHeader_Code = "";
                _Rec.RefHeader_Desc = "";
                _Rec.RefFooter_Code = "";
                _Rec.RefFooter_Desc = "";

                return _Rec;
            }

        } 
        #endregion
        #region ConfirmTrx
        /// <summary>
        /// One confirmation entry for a booking: the date with its time as a separate string,
        /// remark, task status, user, module ID, ocean and house document numbers, and link and
        /// transaction GUIDs.
        /// </summary>
        public struct ConfirmTrx
        {
            public string BranchID;
            public string Booking_No;
            public string Job_No;
            public DateTime Trx_Date;
            public string Trx_Time;
            public string Remark;
            public string TaskStatus;
            public string ByUser;
            public string Link_GUID;
            public string ModuleID;
            public string Ocean_DocNo;
            public string House_DocNo;
            public string Trx_GUID;
            public ConfirmTrx InitValue()
            {
                ConfirmTrx _Rec;
                _Rec = new ConfirmTrx();
                _Rec.BranchID = "";
                _Rec.Booking_No = "";
                _Rec.Job_No = "";
                _Rec.Trx_Date = Default.DateValue;
                _Rec.Trx_Time = "";
                _Rec.Remark = "";
                _Rec.ByUser = "";
                _Rec.Link_GUID = "";
                _Rec.TaskStatus = "";
                _Rec.Ocean_DocNo = "";
                _Rec.House_DocNo = "";
                _Rec.Trx_GUID = "";
                _Rec.ModuleID = "";
                return _Rec;
            }

        } 
        #endregion
        #region Vessel/SCN
        /// <summary>
        /// Vessel details for a booking: an SCN-number flag, PSA code, name and online ID, the
        /// mother vessel code and name, and a first arrival port and date. A second arrival port
        /// and date sit beside the With_ArrvETA2 flag.
        /// </summary>
        public struct Shipment
        {
            public string BranchID;
            public string Booking_No;
            public string Booking_GUID;
            public bool Use_SCNNo;
            public string PSA_Code;
            public string PSA_Name;
            public string PSA_OnlineID;
            public string Mother_Vsl;
            public string Mother_VslName;
            public string ArrvETA1_Port;
            public DateTime ArrvETA1_Date;
            public bool With_ArrvETA2;
            public string ArrvETA2_Port;
            public DateTime ArrvETA2_Date;
            public bool Rec_Exist;

            /// <summary>
            /// With_ArrvETA2 and Rec_Exist start false, and both arrival dates take
            /// Default.DateValue.
            /// </summary>
            public Shipment InitValue()
            {
                Shipment _Rec;
                _Rec = new Shipment();
                _Rec.BranchID = "";
                _Rec.Booking_No = "";
                _Rec.Booking_GUID = "";
                _Rec.Use_SCNNo = false;
                _Rec.PSA_Code = "";
                _Rec.PSA_Name = "";
                _Rec.PSA_OnlineID = "";
                _Rec.Mother_Vsl = "";
                _Rec.Mother_VslName = "";
                _Rec.ArrvETA1_Port = "";
                _Rec.ArrvETA1_Date = Default.DateValue;
                _Rec.With_ArrvETA2 = false;
                _Rec.ArrvETA2_Port = "";
                _Rec.ArrvETA2_Date = Default.DateValue;
                _Rec.Rec_Exist = false;

                return _Rec;
            }

        }
        #endregion
        #region HEADER EXTRA

        /// <summary>
        /// HeaderExtra has the same fields, in the same order and with the same defaults, as
        /// Shipment, but it is a distinct type. One cannot be assigned to the other; values must be
        /// copied field by field.
        /// </summary>
        public struct HeaderExtra
        {
            public string BranchID;
            public string Booking_No;
            public string Booking_GUID;
            public bool Use_SCNNo;
            public string PSA_Code;
            public string PSA_Name;
            public string PSA_OnlineID;
            public string Mother_Vsl;
            public string Mother_VslName;
            public string ArrvETA1_Port;
            public DateTime ArrvETA1_Date;
            public bool With_ArrvETA2;
            public string ArrvETA2_Port;
            public DateTime ArrvETA2_Date;
            public bool Rec_Exist;

            public HeaderExtra InitValue()
            {
                HeaderExtra _Rec;
                _Rec = new HeaderExtra();
                _Rec.BranchID = "";
                _Rec.Booking_No = "";
                _Rec.Booking_GUID = "";
                _Rec.Use_SCNNo = false;
                _Rec.PSA_Code = "";
                _Rec.PSA_Name = "";
                _Rec.PSA_OnlineID = "";
                _Rec.Mother_Vsl = "";
                _Rec.Mother_VslName = "";
                _Rec.ArrvETA1_Port = "";
                _Rec.ArrvETA1_Date = Default.DateValue;
                _Rec.With_ArrvETA2 = false;
                _Rec.ArrvETA2_Port = "";
                _Rec.ArrvETA2_Date = Default.DateValue;
                _Rec.Rec_Exist = false;

                return _Rec;
            }

        } 
        #endregion
    }
}
