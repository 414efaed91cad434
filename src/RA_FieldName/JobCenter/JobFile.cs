/*
 * Declares plain data records for job, shipment, cargo, container, consignment and document data,
 * grouped as nested types inside five holder classes that have no members of their own. Each
 * record has only public fields and an InitValue method, which builds a fresh instance with
 * strings set to "", numbers to 0, flags to false and dates to the shared Default.DateValue. No
 * record validates, computes or links to another; related records can only be matched by equal key
 * fields such as CSD_No, CE_JobNo, Job_GUID or BranchID. The usual pattern is to take a blank
 * record as `var r = new T().InitValue();`, fill the fields, then pass it on.
 */
using System;
using SolvoRio.RA_Define;

namespace SolvoRio.RA_FieldName.JobCenter
{
    /// <summary>
    /// Groups the header, item, file and container records of a consignment note. CSD_No is the one
    /// field that all four structs carry, so it is the value that can tie items, files and
    /// containers back to a header, but nothing here enforces or checks that link.
    /// </summary>
    public class ConsignmentNote
    {

        /// <summary>
        /// Flat header record with no nested types. The OT_ fields and the LT_ fields form two
        /// separate name-and-address blocks, and their field names differ: OT_Address versus
        /// LT_Addr1. Code that copies one block into the other must map the fields one by one.
        /// </summary>
        public struct HeaderTrx
        {
            public string CSD_No;
            public string DA_No;
            public string SCN_No;
            public string Importer_Code;

            public string OT_Name;
            public string OT_Address;
            public string OT_Address2;
            public string OT_Address3;
            public string OT_City;
            public string OT_Country;
            public string OT_PostCode;

            public string LT_Name;
            public string LT_Country;
            public string LT_ROCNo;
            public string LT_STRegNo;
            public string LT_Addr1;
            public string LT_Addr2;
            public string LT_Addr3;
            public string LT_City;
            public string LT_PostCode;
            public string LT_AgentCode;

            public string Incoterm;
            public string Pay_Country;
            public string Pay_Country_Name;

            public string Trpt_Mode;

            /// <summary>
            /// These three dates start at Default.DateValue rather than at the DateTime default, so
            /// code that checks whether a date was ever filled in should compare against
            /// Default.DateValue.
            /// </summary>
            public System.DateTime Import_Date;
            public System.DateTime Expiry_Date;
            public System.DateTime Inv_Date;

            public string Conveyance_Name;

            public string Discharge_Port;
            public string Loading_Port;
            public string Package_Type;

            public string Import_PermitNo;
            public string Exemption_RefNo;
            public string Special_Treatment;


            /// <summary>
            /// All money and measure amounts are decimal and are stored exactly as assigned.
            /// Nothing in this struct derives CIF_Value, FOB_Value, Insurance_Amt or Freight_Amt
            /// from one another, so any totals must be computed and kept consistent by the caller.
            /// </summary>
            public decimal Insurance_Amt;
            public decimal CIF_Value;
            public decimal Freight_Amt;

            public decimal Grs_WT;
            public string GrsWT_Unit;

            public decimal Volume;
            public string Volume_Unit;

            public decimal FOB_Value;

            public string Inv_No;
            public string Inv_Curr;

            public string TradeDoc_No;
            public string Marking;

            /// <summary>
            /// A package count held as decimal, like the other numeric fields here. Code that needs
            /// a whole number must convert it explicitly, for example with decimal.ToInt32, which
            /// drops any fraction.
            /// </summary>
            public decimal Package_No;
            public decimal Total_InvAmt;

            public string ConsignmentNote_No;
            public string Doc_Year;
            /// <summary>
            /// InitValue sets this to false and nothing in this type ever sets it to true. Any
            /// existence check therefore depends entirely on the code that loads the record.
            /// </summary>
            public bool lExist;

            /// <summary>
            /// Builds and returns a brand-new HeaderTrx without reading or changing the instance it
            /// is called on. Because HeaderTrx is a struct, calling `h.InitValue();` on its own
            /// leaves h untouched. To clear h you must write `h = h.InitValue();`. Every field is
            /// assigned, so no string in the result is null.
            /// </summary>
            public HeaderTrx InitValue()
            {
                HeaderTrx init = new HeaderTrx();

                init.CSD_No = "";
                init.Doc_Year = "";
                init.DA_No = "";
                init.SCN_No = "";
                init.Importer_Code = "";

                init.OT_Name = "";
                init.OT_Address = "";
                init.OT_Address2 = "";
                init.OT_Address3 = "";
                init.OT_City = "";
                init.OT_Country = "";
                init.OT_PostCode = "";

                init.LT_Name = "";
                init.LT_Country = "";
                init.LT_ROCNo = "";
                init.LT_STRegNo = "";
                init.LT_Addr1 = "";
                init.LT_Addr2 = "";
                init.LT_Addr3 = "";
                init.LT_City = "";
                init.LT_PostCode = "";
                init.LT_AgentCode = "";

                init.Trpt_Mode = "";

                init.Incoterm = "";
                init.Pay_Country = "";
                init.Pay_Country_Name = "";

                init.Import_Date = Default.DateValue;
                init.Expiry_Date = Default.DateValue;
                init.Inv_Date = Default.DateValue;

                init.Conveyance_Name = "";

                init.Discharge_Port = "";
                init.Loading_Port = "";
                init.Package_Type = "";

                init.Import_PermitNo = "";
                init.Exemption_RefNo = "";
                init.Special_Treatment = "";

                init.Insurance_Amt = 0m;
                init.CIF_Value = 0m;
                init.Freight_Amt = 0m;

                init.Grs_WT = 0m;
                init.GrsWT_Unit = "";

                init.Volume = 0m;
                init.Volume_Unit = "";

                init.FOB_Value = 0m;

                init.Inv_No = "";
                init.Inv_Curr = "";

                init.TradeDoc_No = "";
                init.Marking = "";

                init.Package_No = 0m;
                init.Total_InvAmt = 0m;

                init.ConsignmentNote_No = "";

                init.lExist = false;

                return init;
            }
        }

        /// <summary>
        /// One goods line of a consignment note. It carries CSD_No but not Doc_Year, so items can
        /// only be matched to a header by CSD_No.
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
            /// <summary>
            /// Item_RecGUID is a plain string. InitValue leaves it as "" and does not generate an
            /// identifier, so whoever creates the record must supply one.
            /// </summary>
            public string Item_RecGUID;
            /// <summary>
            /// Invoice amount of this single line. Nothing here sums these amounts into the
            /// header's Total_InvAmt.
            /// </summary>
            public decimal Inv_ItemAmt;
            public string Ref_No;

            public ItemRecord InitValue()
            {
                ItemRecord init = new ItemRecord();
                init.CSD_No = "";
                init.Package_No = 0m;
                init.Package_Type = "";
                init.Goods_Desc = "";
                init.HS_Code = "";
                init.Unit = "";
                init.Item_No = "";
                init.Origin = "";
                init.Item_RecGUID = "";
                init.Inv_ItemAmt = 0m;
                init.Ref_No = "";
                return init;
            }
        }

        /// <summary>
        /// Holds one attached document file together with its processing state, keyed by CSD_No,
        /// ConsignmentNote_No and Doc_Year.
        /// </summary>
        public struct FileDoc
        {
            public string CSD_No;
            public string ConsignmentNote_No;
            public System.DateTime Process_Date;
            public string Doc_GUID;
            /// <summary>
            /// InitValue leaves this array null rather than empty, so callers must null-check it
            /// before reading its Length. Copying a FileDoc struct copies only the array reference,
            /// so two copies share and can change the same bytes.
            /// </summary>
            public Byte[] Doc_File;
            public string Doc_FileName;
            public string Process_Remark;
            public string Process_Status;

            public string Doc_Year;

            public FileDoc InitValue()
            {
                FileDoc init = new FileDoc();

                init.CSD_No = "";
                init.ConsignmentNote_No = "";
                init.Process_Date = Default.DateValue;
                init.Doc_GUID = "";
                init.Doc_File = null;
                init.Doc_FileName = "";
                init.Process_Remark = "";
                init.Process_Status = "";

                init.Doc_Year = "";

                return init;
            }

        }

        /// <summary>
        /// One shipping container row of a consignment note. It is keyed by CSD_No, DA_No and
        /// Doc_Year, with Rec_GUID identifying the row itself.
        /// </summary>
        public struct Container
        {
            public string CSD_No;
            public string DA_No;
            public string Rec_GUID;

            public string CT_Item;
            public string CT_No;
            public string CT_Size;
            public string CT_Seal;
            public string CT_Type;

            public string Doc_Year;

            public Container InitValue()
            {
                Container init = new Container();

                init.CSD_No = "";
                init.DA_No = "";
                init.Rec_GUID = "";

                init.CT_Item = "";
                init.CT_No = "";
                init.CT_Size = "";
                init.CT_Seal = "";
                init.CT_Type = "";

                init.Doc_Year = "";

                return init;
            }
            
        }
        
    }

    /// <summary>
    /// Holds the JobFile control record. It is kept apart from the JobFile class declared later in
    /// this namespace.
    /// </summary>
    public class ControlTrx
    {
        /// <summary>
        /// Inside ControlTrx, the name JobFile refers to this struct. Everywhere else in the
        /// namespace, JobFile means the outer class, so outside code must write ControlTrx.JobFile
        /// to reach this struct.
        /// </summary>
        public struct JobFile
        {
            public string BranchID;
            public string Booking_No;
            public string CE_JobNo;
            public string Ocean_DocNo;
            public string SCN_No;
            public string Booking_GUID;
            public string Job_GUID;
			public string Trpt_Mode;

            public JobFile InitValue()
            {
                JobFile init = new JobFile();

                init.BranchID = "";
                init.Booking_No = "";
                init.CE_JobNo = "";
                init.Ocean_DocNo = "";
                init.SCN_No = "";
                init.Booking_GUID = "";
                init.Job_GUID = "";
				init.Trpt_Mode = "";

                return init;
            }
        }
    }

    /// <summary>
    /// Groups the main job header and its shipment, cargo invoice, export container request and
    /// second-vessel records. CE_JobNo, BranchID and Job_GUID recur across them as matching keys.
    /// </summary>
    public class JobFile
    {
        /// <summary>
        /// A different type from ConsignmentNote.HeaderTrx despite the same name. Outside this
        /// class it must be written as JobFile.HeaderTrx to avoid ambiguity.
        /// </summary>
        public struct HeaderTrx
        {
            public string B2B_DocType;
            /// <summary>
            /// Two separate sync timestamps, one labelled local and one host. InitValue sets both
            /// to Default.DateValue, so that value means neither sync has been recorded.
            /// </summary>
            public System.DateTime SyncDate_Local;
            public System.DateTime SyncDate_Host;
            public string BranchID;

            public string Job_No;
            public string CE_JobNo;
            public string Job_GUID;
            public string Booking_No;
            public System.DateTime Open_Date;

            public string Trpt_Mode;
            public string Shipment_Mode;
            public string Sub_TrxType;
            public string TrxType;

            public string Ocean_DocNo;
            public System.DateTime Shipment_Date;

            /// <summary>
            /// These four flags and With_FollowUp all start false after InitValue.
            /// </summary>
            public bool For_HBL;
            public bool Order_Link;
            public bool With_Shipment;
            /// <summary>
            /// The container count is held as decimal, not as an integer.
            /// </summary>
            public decimal Total_CT;

            public string NParty_Code;
            public string LT_Code;
            public string OT_Code;
            public string Job_Status;
            public string Custom_Station;
            public string SCN_No;

            public string CT_BookingType;
            public bool With_FollowUp;
            public string CustomerID;

            public string Ref_No;

            /// <summary>
            /// "Flag"
            /// </summary>
            public bool Rec_Exist;

            public string SA_Code;
            public string SA_OnlineID;

            public string MsgType;

            public string Remark;
            public string eDoc_GUID;

            /// <summary>
            /// Returns a new HeaderTrx with every field blanked and Rec_Exist false; the receiver
            /// is not modified. Assign the result, as in `h = h.InitValue();`, to reset an existing
            /// value.
            /// </summary>
            public HeaderTrx InitValue()
            {
                HeaderTrx init = new HeaderTrx();

                init.Remark = "";
                init.MsgType = "";
                init.eDoc_GUID = "";
                init.BranchID = "";
                init.Job_No = "";
                init.CE_JobNo = "";
                init.Job_GUID = "";
                init.Booking_No = "";
                init.B2B_DocType = "";
                init.SyncDate_Host = Default.DateValue;
                init.SyncDate_Local = Default.DateValue;
                init.Sub_TrxType = "";
                init.TrxType = "";
                init.Trpt_Mode = "";
                init.Open_Date = Default.DateValue;
                init.Shipment_Mode = "";
                init.Shipment_Date = Default.DateValue;
                init.Ocean_DocNo = "";
                init.For_HBL = false;
                init.Order_Link = false;
                init.With_Shipment = false;
                init.Total_CT = 0m;
                init.NParty_Code = "";
                init.LT_Code = "";
                init.OT_Code = "";
                init.Job_Status = "";
                init.Custom_Station = "";
                init.SCN_No = "";
                init.CT_BookingType = "";
                init.With_FollowUp = false;
                init.CustomerID = "";
                init.Sub_TrxType = "";
                init.Ref_No = "";
                init.Rec_Exist = false;
                init.SA_Code = "";
                init.SA_OnlineID = "";

                return init;
            }
        }

        /// <summary>
        /// Voyage and transport details of a job, covering ports, the carrier, the shipping agent,
        /// the ETA, ETD and COT schedule, road legs and registration references.
        /// </summary>
        public struct Shipment
        {
            public string BranchID;
            public string Job_No;
            public string OnlineID;

            public string Booking_No;
            public string CE_JobNo;
            public string Trade_DocNo;
            public string Submit_Station;
            public string Arrv_Port;
            public string Load_Port;
            public string Discharge_Port;
            public string Via_Port;
            public string UNC_No;
            public string Port_Opr;
            public string C_Station;
            public string SCN_No;
            public string JourneyNo_In;
            public string JourneyNo_Out;
            public string Trpt_ID;
            public string Trpt_TripNo;
            public string Trpt_Name;
            public string Call_Sign;
            public string Principal_SA;
            public string Shipping_Agent;
            public string SA_Name;
            public string SA_Code;
            public string SA_uCustomsID;
            public string SA_OnlineID;
            /// <summary>
            /// Each schedule point is split into a DateTime date and a separate string time.
            /// InitValue sets the date to Default.DateValue and the time to "", so the two parts
            /// must be read and written together.
            /// </summary>
            public System.DateTime ETA_Date;
            public string ETA_Time;
            public System.DateTime ETD_Date;
            public string ETD_Time;
            public System.DateTime COT_Date;
            public string COT_Time;

            /// <summary>
            /// InitValue assigns With_2Vessel and Direct_Entry but not Port_ViaRoad. Port_ViaRoad
            /// is still false in the result, because new Shipment() zeroes every field before
            /// InitValue sets the rest.
            /// </summary>
            public bool With_2Vessel;
            public bool Direct_Entry;
            public bool Port_ViaRoad;

            public string Vehicle_No1;
            public string Vehicle_No2;
            public string Road_LoadStation;
            public string Road_DiscStation;
            public string Road_ViaStation;

            public string Local_Mode;
            public string Decl_Type;
            public string SMK_OceanDocNo;
            public string SMK_HouseDocNo;
            public string BL_Coload;
            public string TerminalYard;
            public string House_DocNo;
            public bool With_MarkDesc;
            public string Marking_Desc;

            public string ARNNo_ShipFlag;
            public string Final_DestPort;
            public string Cargo_Narration;
            public string Origin;
            public string DEPOT_CT;
            public string Place_Receipt;
            public string Nationality;
            public string FA_Agent;
            public string Job_GUID;
            public string Register_MFTNo;
            public string Register_BLNo;

            /// <summary>
            /// The four JK_ fields are separate strings, and InitValue sets each to "".
            /// </summary>
            public string JK_Station;
            public string JK_Year;
            public string JK_Month;
            public string JK_RefNo;

            /// <summary>
            /// InitValue does not assign Rec_Exist. It is false in the returned value only because
            /// new Shipment() starts every bool at false.
            /// </summary>
            public bool Rec_Exist;

            /// <summary>
            /// Returns a new Shipment with all strings "", all dates Default.DateValue and all
            /// flags false. The instance this is called on is not read or changed.
            /// </summary>
            public Shipment InitValue()
            {
                Shipment init = new Shipment();

                init.BranchID = "";
                init.OnlineID = "";
                init.Job_No = "";
                init.CE_JobNo = "";
                init.Trade_DocNo = "";
                init.Booking_No = "";
                init.Submit_Station = "";
                init.Arrv_Port = "";
                init.Load_Port = "";
                init.Discharge_Port = "";
                init.Via_Port = "";
                init.UNC_No = "";
                init.Port_Opr = "";
                init.C_Station = "";
                init.SCN_No = "";
                init.Trpt_ID = "";
                init.Trpt_TripNo = "";
                init.Trpt_Name = "";
                init.Shipping_Agent = "";
                init.SA_Name = "";
                init.SA_Code = "";
                init.SA_uCustomsID = "";
                init.SA_OnlineID = "";
                init.Principal_SA = "";
                init.ETA_Date = Default.DateValue;
                init.ETA_Time = "";
                init.ETD_Date = Default.DateValue;
                init.ETD_Time = "";
                init.COT_Date = Default.DateValue;
                init.COT_Time = "";
                init.Call_Sign = "";
                init.With_2Vessel = false;
                init.Direct_Entry = false;
                init.Vehicle_No1 = "";
                init.Vehicle_No2 = "";
                init.Road_LoadStation = "";
                init.Road_DiscStation = "";
                init.Road_ViaStation = "";
                init.Local_Mode = "";
                init.Decl_Type = "";
                init.SMK_OceanDocNo = "";
                init.SMK_HouseDocNo = "";
                init.BL_Coload = "";
                init.TerminalYard = "";
                init.House_DocNo = "";
                init.With_MarkDesc = false;
                init.Marking_Desc = "";
                init.ARNNo_ShipFlag = "";
                init.Final_DestPort = "";
                init.Cargo_Narration = "";
                init.Origin = "";
                init.DEPOT_CT = "";
                init.Place_Receipt = "";
                init.Nationality = "";
                init.FA_Agent = "";
                init.Job_GUID = "";
                init.JourneyNo_In = "";
                init.JourneyNo_Out = "";
                init.Register_MFTNo = "";
                init.Register_BLNo = "";
                init.JK_Station = "";
                init.JK_Year = "";
                init.JK_Month = "";
                init.JK_RefNo = "";

                return init;
            }
        }


        /// <summary>
        /// Cargo and commercial-invoice details of a job, covering packages, weight, volume,
        /// invoice value and currency, place fields and received-amount fields.
        /// </summary>
        public struct CargoInvoice
        {
            public string BranchID;
            public string OnlineID;
            public string Job_No;
            public string Booking_No;
            public string Trade_DocNo;
            public string CE_JobNo;
            public string Rec_GUID;

            public string Commodity;
            public string Cargo_Class;
            public string Cargo_Desc1;
            public string Cargo_Desc2;

            public decimal Package_No;
            public string Package_Type;
            public decimal Grs_Weight;
            public string Grs_Unit;
            public decimal Volume; 
            public string Volume_Unit;
            /// <summary>
            /// InitValue assigns neither of these two fields. MrxFrt_Weight is 0 from the struct
            /// default, but MrxFtr_Unit stays null rather than "", so string operations on it need
            /// a null check.
            /// </summary>
            public decimal MrxFrt_Weight;
            public string MrxFtr_Unit;
            public string Packing_Material;

            public string Supplier_Name;
            public string PlacePort_Shipment;
            public string uC_InvType;

            public System.DateTime Invoice_Date;
            public string Invoice_No;
            public string Inv_Curr;
            /// <summary>
            /// Both exchange rates start at 0. Dividing a decimal by zero throws
            /// DivideByZeroException, so any conversion that divides by Inv_ExRate or Recd_ExRate
            /// must handle zero first.
            /// </summary>
            public decimal Inv_ExRate;
            public decimal Invoice_Value;
            public string IncoTerm;
            public string Pay_Country;
            public string Final_Dest;
            public string SMK_OceanDocNo;
            public string SMK_HouseDocNo;
            public string Ref_No;
            public string Origin;
            public bool With_Marking;
            public string Marking;
            public string Ref_Text1;
            public bool Rec_Exist;

            /// <summary>
            /// KWSP_Date starts at Default.DateValue like the other dates.
            /// </summary>
            public System.DateTime KWSP_Date;

            public string WarehouseID;
            public string Place_Receipt;
            public string Place_Deliver;

            /// <summary>
            /// The received amount has its own currency and rate, independent of Inv_Curr and
            /// Inv_ExRate. Nothing here reconciles the two.
            /// </summary>
            public decimal Recd_Amount;
            public string Recd_Curr;
            public decimal Recd_ExRate;

            /// <summary>
            /// Returns a new CargoInvoice. It differs from the other InitValue methods in
            /// presetting two unit strings instead of leaving them blank.
            /// </summary>
            public CargoInvoice InitValue()
            {
                CargoInvoice init = new CargoInvoice();
                init.OnlineID = "";
                init.BranchID = "";
                init.Job_No = "";
                init.Booking_No = "";
                init.Trade_DocNo = "";
                init.Rec_GUID = "";
                init.CE_JobNo = "";
                init.Commodity = "";
                init.Cargo_Class = "";
                init.Cargo_Desc1 = "";
                init.Cargo_Desc2 = "";
                init.Package_No = 0.00m;
                init.Package_Type = "";
                init.Grs_Weight = 0.00m;
                // Grs_Unit and Volume_Unit are the only strings given non-empty defaults in this
                // file. A record built by InitValue therefore carries "KGM" and "MTQ" even while
                // Grs_Weight and Volume are still 0.
                init.Grs_Unit = "KGM";
                init.Volume = 0.00m;
                init.Volume_Unit = "MTQ";
                init.Packing_Material = "";

                init.Supplier_Name = "";
                init.PlacePort_Shipment = "";
                init.uC_InvType = "";

                init.Invoice_Date = Default.DateValue;
                init.Invoice_No = "";
                init.Inv_Curr = "";
                init.Inv_ExRate = 0.00m;
                init.Invoice_Value = 0.00m;

                init.IncoTerm = "";
                init.Pay_Country = "";
                init.Final_Dest = "";

                init.SMK_OceanDocNo = "";
                init.SMK_HouseDocNo = "";

                init.Ref_No = "";
                init.Origin = "";
                init.With_Marking = false;
                init.Marking = "";
                init.Ref_Text1 = "";
                init.Rec_Exist = false;

                init.KWSP_Date = Default.DateValue;

                init.WarehouseID = "";
                init.Place_Receipt = "";
                init.Place_Deliver = "";
                init.Recd_Amount = 0.00m;
                init.Recd_Curr = "";
                init.Recd_ExRate = 0.00m;

                return init;
            }
        }
        /// <summary>
        /// An export container request with exactly four fixed slots, numbered 1 to 4, each holding
        /// a type, size, quantity, request date and request time. There is no list, so a fifth
        /// container group would need new fields. An unused slot looks like any blank one: "" type
        /// and size, 0 quantity and Default.DateValue date.
        /// </summary>
        public struct ExportCT
        {
            public string BranchID;
            public string CE_JobNo;
            public string Trx_JobNo;
            public string Ocean_DocNo;
            public string Trx_GUID;

            public string CT_Type1;
            public string CT_Size1;
            public decimal CT_Qty1;
            public System.DateTime CT_ReqDate1;
            public string CT_ReqTime1;

            public string CT_Type2;
            public string CT_Size2;
            public decimal CT_Qty2;
            public System.DateTime CT_ReqDate2;
            public string CT_ReqTime2;

            public string CT_Type3;
            public string CT_Size3;
            public decimal CT_Qty3;
            public System.DateTime CT_ReqDate3;
            public string CT_ReqTime3;

            public string CT_Type4;
            public string CT_Size4;
            public decimal CT_Qty4;
            public System.DateTime CT_ReqDate4;
            public string CT_ReqTime4;

            /// <summary>
            /// A single owner value for the whole request, shared by all four slots.
            /// </summary>
            public string CT_Owner;

            public bool Rec_Exist;

            /// <summary>
            /// Returns a new ExportCT with all four slots blanked and Rec_Exist false. Assign the
            /// result, because the receiver struct is not changed.
            /// </summary>
            public ExportCT InitValue()
            {
                ExportCT init = new ExportCT();

                init.BranchID = "";
                init.Trx_JobNo = "";
                init.Trx_GUID = "";
                init.CE_JobNo = "";
                init.Ocean_DocNo = "";
                init.CT_Type1 = "";
                init.CT_Size1 = "";
                init.CT_Qty1 = 0m;
                init.CT_ReqDate1 = Default.DateValue;
                init.CT_ReqTime1 = "";

                init.CT_Type2 = "";
                init.CT_Size2 = "";
                init.CT_Qty2 = 0m;
                init.CT_ReqDate2 = Default.DateValue;
                init.CT_ReqTime2 = "";

                init.CT_Type3 = "";
                init.CT_Size3 = "";
                init.CT_Qty3 = 0m;
                init.CT_ReqDate3 = Default.DateValue;
                init.CT_ReqTime3 = "";

                init.CT_Type4 = "";
                init.CT_Size4 = "";
                init.CT_Qty4 = 0m;
                init.CT_ReqDate4 = Default.DateValue;
                init.CT_ReqTime4 = "";

                init.CT_Owner = "";

                init.Rec_Exist = false;

                return init;
            }
        }
        /// <summary>
        /// Holds the second vessel leg of a job, the case that Shipment.With_2Vessel can flag; its
        /// names use a 2 suffix (SCN_No2, VslID_2 and so on). Nothing links the two records apart
        /// from shared key fields like Job_GUID and CE_JobNo.
        /// </summary>
        public struct Vsl2Trip
        {
            public string BranchID;
            public string Job_No;
            public string Booking_No;
            public string CE_JobNo;
            public string Port_Opr;
            public string C_Station;
            public string SCN_No2;
            public string Call_Sign;

            public string VslID_2;
            public string Voy_No2;
            public string VslName_2;

            public string S_Agent2;
            public string SA_Name2;

            /// <summary>
            /// The dates and times follow the same split pattern as in Shipment: a DateTime date
            /// plus a separate string time.
            /// </summary>
            public System.DateTime ETA_Date;
            public string ETA_Time;
            public System.DateTime ETD_Date;
            public string ETD_Time;
            public System.DateTime COT_Date;
            public string COT_Time;

            public string Job_GUID;

            /// <summary>
            /// Like in Shipment, InitValue does not assign Rec_Exist, so it is false only through
            /// the struct default.
            /// </summary>
            public bool Rec_Exist;

            /// <summary>
            /// Returns a new Vsl2Trip with strings "" and dates Default.DateValue, leaving the
            /// receiver unchanged.
            /// </summary>
            public Vsl2Trip InitValue()
            {
                Vsl2Trip init = new Vsl2Trip();

                init.BranchID = "";
                init.Job_No = "";
                init.CE_JobNo = "";
                init.Booking_No = "";
                init.Port_Opr = "";
                init.C_Station = "";
                init.SCN_No2 = "";
                init.VslID_2 = "";
                init.Voy_No2 = "";
                init.VslName_2 = "";
                init.S_Agent2 = "";
                init.SA_Name2 = "";
                init.ETA_Date = Default.DateValue;
                init.ETA_Time = "";
                init.ETD_Date = Default.DateValue;
                init.ETD_Time = "";
                init.COT_Date = Default.DateValue;
                init.COT_Time = "";
                init.Call_Sign = "";
                init.Job_GUID = "";

                return init;
            }
        }
    }
    
    /// <summary>
    /// Groups extra job records: a job-close task entry and a scanned image document.
    /// </summary>
    public class JobExtra
    {
        /// <summary>
        /// A task or transaction entry against a job, with who-did-it fields (By_UserID,
        /// By_UserName, By_Date, By_Time) and its own Rec_GUID.
        /// </summary>
        public struct JobClose
        {
            public string BranchID;
            public string Module_ID;
            public string CE_JobNo;
            public string eDoc_GUID;
            public string Job_No;
            public string Shipment_Mode;
            public System.DateTime Open_Date;

            public string Task_GUID;
            public string Task_Key;
            public string Task_ID;
            public string DocNo_Share;
            public string Subject;
            public string Trx_Type;
            public System.DateTime Trx_Date;
            public string Trx_Time;
            public string Remark;
            public string By_UserID;
            public string By_UserName;
            /// <summary>
            /// By_Time is a string, while By_Date is a DateTime, so the two parts of the timestamp
            /// are stored separately.
            /// </summary>
            public string By_Time;
            public System.DateTime By_Date;
            public string Rec_GUID;

            public bool Rec_Exist;

            /// <summary>
            /// Returns a new JobClose with every field blanked, including Rec_GUID, and Rec_Exist
            /// false.
            /// </summary>
            public JobClose InitValue()
            {
                JobClose init = new JobClose();

                init.BranchID = "";
                init.Module_ID = "";
                init.CE_JobNo = "";
                init.eDoc_GUID = "";
                init.Job_No = "";
                init.Shipment_Mode = "";
                init.Open_Date = Default.DateValue;

                init.Task_GUID = "";
                init.Task_Key = "";
                init.Task_ID = "";
                init.DocNo_Share = "";
                init.Subject = "";
                init.Trx_Type = "";
                init.Trx_Date = Default.DateValue;
                init.Trx_Time = "";
                init.Remark = "";
                init.By_UserID = "";
                init.By_UserName = "";
                init.By_Time = "";
                init.By_Date = Default.DateValue;
                init.Rec_Exist = false;
                init.Rec_GUID = "";

                return init;
            }
        }
        /// <summary>
        /// Unlike every other record in this file, ImageDoc is a class. Assigning it copies only
        /// the reference, so two variables edit the same object, and a declared but unassigned
        /// ImageDoc variable is null rather than a zeroed record.
        /// </summary>
        public class ImageDoc
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string Job_GUID;
            public string Rec_GUID;
            public string Remark;
            public string DocType;
            public DateTime TrxDate;
            public string UserID;
            public string UserName;
            public string Doc_FileName;
            /// <summary>
            /// InitValue leaves Doc_Image null, so callers must check for null before reading the
            /// bytes or their length.
            /// </summary>
            public byte[] Doc_Image;

            /// <summary>
            /// Creates and returns a separate ImageDoc object; it does not reset the object it is
            /// called on. A blank instance therefore takes `new ImageDoc().InitValue()`, which
            /// allocates two objects and keeps the second.
            /// </summary>
            public ImageDoc InitValue()
            {
                ImageDoc init = new ImageDoc();
                init.BranchID = "";
                init.Job_No = "";
                init.CE_JobNo = "";
                init.Job_GUID = "";
                init.Rec_GUID = "";
                init.Remark = "";
                init.DocType = "";
                init.TrxDate = Default.DateValue;
                init.UserID = "";
                init.UserName = "";
                init.Doc_FileName = "";
                init.Doc_Image = null;
                return init;
            }
        }
    }

    /// <summary>
    /// Groups the bill-of-lading message record of a job.
    /// </summary>
    public class JobBL
    {
        /// <summary>
        /// One bill-of-lading message entry, keyed by BranchID, Job_No and CE_JobNo, with sender
        /// and message-type details.
        /// </summary>
        public struct BL_Record
        {
            public string BranchID;
            public string Job_No;
            public string CE_JobNo;
            public string Trade_DocNo;
            public string SCN_No;
            public System.DateTime Open_Date;
            public string eDoc_GUID;
            public string Msg_Type;
            /// <summary>
            /// Amend_Date and Open_Date both start at Default.DateValue, so that value means no
            /// amendment has been recorded.
            /// </summary>
            public System.DateTime Amend_Date;
            public string Remark;
            public string Sender_ID;
            public string Sender_Type;

            /// <summary>
            /// Returns a new BL_Record with strings "" and both dates Default.DateValue; the
            /// receiver struct is not modified.
            /// </summary>
            public BL_Record InitValue()
            {
                BL_Record init = new BL_Record();

                init.BranchID = "";
                init.Job_No = "";
                init.CE_JobNo = "";
                init.Trade_DocNo = "";
                init.SCN_No = "";
                init.Open_Date = Default.DateValue;
                init.eDoc_GUID = "";
                init.Msg_Type = "";
                init.Amend_Date = Default.DateValue;
                init.Remark = "";
                init.Sender_ID = "";
                init.Sender_Type = "";

                return init;
            }
        }
    }
}
