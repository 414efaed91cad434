/*
 * Seven abstract record adapters for job-file tables, each tying its own field type to DataSet
 * rows through three derived-class hooks. They share one flow. The key is resolved and the first
 * matching row is found and converted. On save, a row is inserted or updated and the DataSet is
 * handed to the base adapter. HeaderTrx and ExportCT can also load from the database before
 * reading; the others read only from an already loaded DataSet. Container and CT_Ext run their own
 * existence query into a separate table and resolve keys their own way. Results and failure
 * messages go back to the caller through the DBLayer_Value passed in.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;

using SolvoRio.RA_FieldName.JobCenter;
using HeaderTrx_Fld = SolvoRio.RA_FieldName.JobCenter.JobFile.HeaderTrx;
using CargoInvoice_Fld = SolvoRio.RA_FieldName.JobCenter.JobFile.CargoInvoice;
using Shipment_Fld = SolvoRio.RA_FieldName.JobCenter.JobFile.Shipment;
using ExportCT_Info = SolvoRio.RA_FieldName.JobCenter.JobFile.ExportCT;
using Vsl2Trip_Fld = SolvoRio.RA_FieldName.JobCenter.JobFile.Vsl2Trip;
using CT_Info = SolvoRio.RA_FieldName.JobCenter.ShareTrx.CT_Info;
using CT_Ext_Info = SolvoRio.RA_FieldName.JobCenter.ShareTrx.CT_Ext;


using SolvoRio.Library.DBLayer;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.Library.BaseClass;

namespace SolvoRio.RA_SQLBase.JobCenter
{
    /// <summary>
    /// Only groups the nested adapters; it holds no state of its own.
    /// </summary>
    public class JobFile
    {
        public JobFile()
        {
           
        }             
      
        /// <summary>
        /// Derived classes supply the row-to-field mapping both ways and the key for a record
        /// value. The methods here add lookup, load and insert-or-update around those hooks.
        /// </summary>
        public abstract class HeaderTrx : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, HeaderTrx_Fld _Info);
            /// <summary>
            /// Called with null when no row matches the key, so overrides must handle a null row.
            /// </summary>
            public abstract HeaderTrx_Fld Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(HeaderTrx_Fld _Info);
            
            /// <summary>
            /// Reads only from the DataSet passed in, with no database access. The key's table must
            /// already be loaded: the Tables indexer gives null for an unknown name, and Select
            /// then throws.
            /// </summary>
            public HeaderTrx_Fld Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);

                // The filter may match several rows; only the first is converted.
                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                } else {
                    dr = null;
                }

                return this.Update_FieldName(dr);
            }
            
            /// <summary>
            /// Loads first and then looks up the row, like Fetch_Record but against
            /// _DBLayer.DBDataset. A failed load returns the InitValue defaults rather than a
            /// converted row.
            /// </summary>
            public HeaderTrx_Fld Retrieve_SQLRecord(Appl_TableKey _Key, ref DBLayer_Value _DBLayer)
            {
                _Key = this.Set_TableKey(_Key);

                bool _Result = false;
                // The load targets the table named TableName in the shared DataSet, and the Select
                // below reads that same table, so both must use the same resolved key.
                _Result = _DBLayer.DBConnect.GetTableRecords(_Key.TableName, _Key.Select_Records, ref _DBLayer.DBDataset);
                HeaderTrx_Fld _Value = new HeaderTrx_Fld();
                _Value = _Value.InitValue();

                if (_Result == false) return _Value;

                DataRow dr;

                DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }else{
                    dr = null;
                }

                _Value = this.Update_FieldName(dr);

                return _Value;
            }

            /// <summary>
            /// Inserts or updates a single row and then pushes the DataSet. For example, when
            /// Check_RecordExist returns false, CRUD_Type is "NEW", a fresh row is filled and
            /// appended, and CRUD_Mode becomes "NEW". It returns true only if Update_DBAdapter also
            /// succeeds.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, HeaderTrx_Fld _Info)
            {

                bool _Result = false;

                _Key = this.Set_TableKey(_Key);

                // SQL_Table is set before the existence check and the update, so both refer to the
                // resolved table.
                _DBLayer.SQL_Table = _Key.TableName;

                bool _IsExist = this.Check_RecordExist(_Key, ref _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }

                try
                {
                    if (CRUD_Type == "NEW")
                    {

                        // Save_TableRow fills the row before Rows.Add, so the row joins the table
                        // with its values in place.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        // In edit mode the row to change is looked up in memory by SeekKey, so the
                        // DataSet must already hold that table.
                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // The record was reported as existing but is not in the DataSet, so a
                            // new row is appended while CRUD_Mode stays "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    // Default_OK marks success first; the branch below overrides status and
                    // message if the adapter update fails.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);


                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    // Any exception from row filling, lookup or update ends here. The source and
                    // message, joined by a newline, are handed to Update_Fail, and false is
                    // returned.
                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }

        
        }



        /// <summary>
        /// Same hooks and save flow as HeaderTrx, but without a database read. Callers must load
        /// the table into the DataSet before Fetch_Record.
        /// </summary>
        public abstract class CargoInvoice : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, CargoInvoice_Fld _Info);
            public abstract CargoInvoice_Fld Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(CargoInvoice_Fld _Info);

            /// <summary>
            /// Works in memory only. With no match, null goes to Update_FieldName.
            /// </summary>
            public CargoInvoice_Fld Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);

                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                return this.Update_FieldName(dr);
            
            }

            /// <summary>
            /// Same insert-or-update flow as HeaderTrx.SaveRecord_DBAdapter: "NEW" when the record
            /// is not found, otherwise "EDIT", with a new row appended if the edit target is
            /// missing from the DataSet.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, CargoInvoice_Fld _Info)
            {

                bool _Result = false;

                _Key = this.Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                bool _IsExist = this.Check_RecordExist(_Key, ref _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }

                try
                {
                    if (CRUD_Type == "NEW")
                    {

                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // The edit target is missing from the DataSet, so a new row is added
                            // under mode "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);


                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    // The exception text is passed to Update_Fail, and false is returned.
                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }

        }

        /// <summary>
        /// Same pattern as CargoInvoice: in-memory fetch plus insert-or-update save, with no
        /// database read of its own.
        /// </summary>
        public abstract class Shipment : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, Shipment_Fld _Info);
            public abstract Shipment_Fld Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Shipment_Fld _Info);

            public Shipment_Fld Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);

                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                // A null row reaches Update_FieldName when nothing matches.
                return this.Update_FieldName(dr);
            }

            /// <summary>
            /// Identical flow to the other adapters; the outcome depends on Check_RecordExist and
            /// Update_DBAdapter.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Shipment_Fld _Info)
            {

                bool _Result = false;

                _Key = this.Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                bool _IsExist = this.Check_RecordExist(_Key, ref _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }

                try
                {
                    if (CRUD_Type == "NEW")
                    {

                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // The edit target is missing in memory, so a new row is appended while
                            // the mode stays "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);


                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }

        }

        /// <summary>
        /// Resolves keys in one of two ways, by container number or by GUID, through derived hooks,
        /// and checks existence with its own query instead of the base check.
        /// </summary>
        public abstract class Container : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, CT_Info _Info);
            public abstract CT_Info Update_FieldName(DataRow dr);
            /// <summary>
            /// Together with SetTableKey_ByGUID, this replaces Set_TableKey here; the chosen hook
            /// must set TableName and SeekKey, which the methods below rely on.
            /// </summary>
            public abstract Appl_TableKey SetTableKey_ByCTNo(Appl_TableKey _Key);
            public abstract Appl_TableKey SetTableKey_ByGUID(Appl_TableKey _Key);
            public abstract Appl_TableKey Get_TableKey(CT_Info _Info);
           
            /// <summary>
            /// Resolves the key from its Type, then queries the database directly into a separate
            /// working table. Returns true only when the load succeeded and returned at least one
            /// row.
            /// </summary>
            public bool Check_RecordExist(Appl_TableKey _Key, DBLayer_Value _DBLayer)
            {

                //1) Process Set TableKey...
                switch (_Key.Type)
                {
                    // Matching is exact and case-sensitive: "CTNO" uses the container-number hook,
                    // while "GUID", "ctno" or any other value falls to the GUID hook.
                    case "CTNO" :
                        _Key = this.SetTableKey_ByCTNo(_Key);
                        break;

                    case "GUID" :
                    default:
                        _Key = this.SetTableKey_ByGUID(_Key);
                        break;
                }
                 
                // Loading into this name rather than TableName keeps the lookup rows apart from
                // the table that SaveRecord_DBAdapter edits.
                string _TempTableName = "Temp_JobCT";

                // SeekKey is appended verbatim as the WHERE clause. For table T and SeekKey "X =
                // 1", the query reads " Select * from T where X = 1". Because SeekKey becomes part
                // of the format string, braces inside it are read as format items.
                _Key.Select_Records = string.Format(" Select * from {0} where " + _Key.SeekKey, _Key.TableName);

                bool _Result = _DBLayer.DBConnect.GetTableRecords(_TempTableName, _Key.Select_Records, ref _DBLayer.DBDataset);

                if (_Result == true)
                {
                    // A failed load leaves the result false, so the save treats the record as
                    // "NEW".
                    _Result = _DBLayer.DBDataset.Tables[_TempTableName].Rows.Count > 0;
                }

                return _Result;
            }
            
            /// <summary>
            /// Always resolves by GUID, whatever _Key.Type holds, so a container-number key still
            /// gets a GUID-based filter here.
            /// </summary>
            public CT_Info Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.SetTableKey_ByGUID(_Key);
                                          
                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                return this.Update_FieldName(dr);
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, CT_Info _Info)
            {

                bool _Result = false;


                //1) Process Set TableKey...
                if (_Key.Type == "CTNO")
                {
                    // Same choice as the switch in Check_RecordExist: "CTNO" picks the number
                    // hook, anything else picks GUID.
                    _Key = this.SetTableKey_ByCTNo(_Key);

                }
                else
                {
                    _Key = this.SetTableKey_ByGUID(_Key);
                }

                _DBLayer.SQL_Table = _Key.TableName;

                // This overload receives the resolved key and resolves it again from Type, which
                // yields the same hook choice.
                bool _IsExist = this.Check_RecordExist(_Key, _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }


                try
                {

                    if (CRUD_Type == "NEW")
                    {

                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // The record exists in the database but not in the DataSet table, so a
                            // new row is appended while the mode stays "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    // Exception source and message go to Update_Fail, and false is returned.
                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }

        
        }
              

        /// <summary>
        /// Uses the base Set_TableKey like HeaderTrx, with both an in-memory fetch and a
        /// load-then-read method.
        /// </summary>
        public abstract class ExportCT : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, ExportCT_Info _Info);
            public abstract ExportCT_Info Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(ExportCT_Info _Info);

            /// <summary>
            /// In-memory lookup only; the table must already be present in the DataSet.
            /// </summary>
            public ExportCT_Info Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);

                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                return this.Update_FieldName(dr);
             
            }

            /// <summary>
            /// Same steps as HeaderTrx.Retrieve_SQLRecord, but _DBLayer is not passed by ref. A
            /// failed load returns the InitValue defaults.
            /// </summary>
            public ExportCT_Info Retrieve_Record(Appl_TableKey _Key, DBLayer_Value _DBLayer)
            {

                ExportCT_Info _Value = new ExportCT_Info();


                _Key = this.Set_TableKey(_Key);

                // The load goes into the table named TableName, which the Select below then
                // filters by SeekKey.
                bool _Result = _DBLayer.DBConnect.GetTableRecords(_Key.TableName, _Key.Select_Records, ref _DBLayer.DBDataset);


                _Value = _Value.InitValue();

                if (_Result == false) return _Value;

                DataRow dr;

                DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                _Value = this.Update_FieldName(dr);

                return _Value;
               
            }

            /// <summary>
            /// Insert-or-update flow shared with the other adapters; returns true only after a
            /// successful Update_DBAdapter.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ExportCT_Info _Info)
            {

                bool _Result = false;

                _Key = this.Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                bool _IsExist = this.Check_RecordExist(_Key, ref _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }

                try
                {
                    if (CRUD_Type == "NEW")
                    {

                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // With no in-memory match on the edit path, a new row is added under
                            // mode "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);


                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }
        
        }

        /// <summary>
        /// Resolves its key through the key object's own Set_KeyValue rather than a hook on this
        /// class. It also has its own existence query.
        /// </summary>
        public abstract class CT_Ext : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, CT_Ext_Info _Info);
            public abstract CT_Ext_Info Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(CT_Ext_Info _Info);

            /// <summary>
            /// Same query-and-count approach as Container.Check_RecordExist, writing to the same
            /// "Temp_JobCT" table name. False means either a failed load or no rows.
            /// </summary>
            public bool Check_RecordExist(Appl_TableKey _Key, DBLayer_Value _DBLayer)
            {

                //1) Process Set TableKey...
                _Key = _Key.Set_KeyValue(_Key);
                
                string _TempTableName = "Temp_JobCT";

                // SeekKey becomes the WHERE clause as written, and braces in it are parsed by
                // string.Format.
                _Key.Select_Records = string.Format(" Select * from {0} where " + _Key.SeekKey, _Key.TableName);

                bool _Result = _DBLayer.DBConnect.GetTableRecords(_TempTableName, _Key.Select_Records, ref _DBLayer.DBDataset);

                if (_Result == true)
                {
                    _Result = _DBLayer.DBDataset.Tables[_TempTableName].Rows.Count > 0;
                }

                return _Result;

            }

            /// <summary>
            /// In-memory lookup with the key resolved by Set_KeyValue; a null row reaches
            /// Update_FieldName when nothing matches.
            /// </summary>
            public CT_Ext_Info Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = _Key.Set_KeyValue(_Key);
                                          
                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                return this.Update_FieldName(dr);
            }

            /// <summary>
            /// Same insert-or-update flow, but the key is resolved once by Set_KeyValue and then
            /// again inside Check_RecordExist.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, CT_Ext_Info _Info)
            {

                bool _Result = false;


                //1) Process Set TableKey...
                _Key = _Key.Set_KeyValue(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                bool _IsExist = this.Check_RecordExist(_Key, _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }


                try
                {

                    if (CRUD_Type == "NEW")
                    {

                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // The record exists in the database but not in memory, so a new row is
                            // appended while CRUD_Mode stays "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);


                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    // Exception source and message go to Update_Fail, and false is returned.
                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }

        
        }

        /// <summary>
        /// Same pattern as Shipment: in-memory fetch plus insert-or-update save, with the key
        /// resolved by Set_TableKey.
        /// </summary>
        public abstract class Vsl2Trip : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, Vsl2Trip_Fld _Info);
            public abstract Vsl2Trip_Fld Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(Vsl2Trip_Fld _Info);

            /// <summary>
            /// Reads only the loaded DataSet; the first matching row, or null, goes to
            /// Update_FieldName.
            /// </summary>
            public Vsl2Trip_Fld Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);

                DataRow[] Current_DataRow = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr;

                if (Current_DataRow.Length != 0)
                {
                    dr = Current_DataRow[0];

                }
                else
                {
                    dr = null;
                }

                return this.Update_FieldName(dr);
            }

            /// <summary>
            /// Chooses "NEW" or "EDIT" from Check_RecordExist, fills the row through Save_TableRow,
            /// and returns the outcome of Update_DBAdapter.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Vsl2Trip_Fld _Info)
            {

                bool _Result = false;
                    
                _Key = this.Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                bool _IsExist = this.Check_RecordExist(_Key, ref _DBLayer);

                string CRUD_Type;

                if (_IsExist == false)
                {
                    CRUD_Type = "NEW";
                }
                else
                {
                    CRUD_Type = "EDIT";
                }
                       
                try
                {
                    if (CRUD_Type == "NEW")
                    {

                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        //defined the method Save_TableRow...
                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                    }
                    else
                    {

                        DataRow[] Current_DataRow = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (Current_DataRow.Length != 0)
                        {


                            DataRow dr = Current_DataRow[0];

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                        }
                        else
                        {

                            // A missing in-memory edit target becomes a newly appended row under
                            // mode "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);


                    if (this.Update_DBAdapter(_DBLayer) == false)
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        _Result = false;
                    }
                    else
                    {
                        _Result = true;
                    }

                }
                catch (Exception ex)
                {

                    // Exception source and message go to Update_Fail, and false is returned.
                    string _Message = ex.Source + '\n' + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, _Message);

                    _Result = false;
                }

                return _Result;
            }

        
        }

    }
}
