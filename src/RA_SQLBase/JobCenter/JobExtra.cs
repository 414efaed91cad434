/*
 * Moves one image-document record between a DataSet row and its field object, and saves it back
 * through the record adapter base class. A read takes the first row that matches the key's filter.
 * That row comes either from a DataSet already in memory or from a fresh load from the database. A
 * save checks whether the record exists, fills a new or matching row through the derived class,
 * and then hands the DataSet to Update_DBAdapter. The key must pass through Set_TableKey first,
 * because TableName, SeekKey and Select_Records are read from the key it returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;


using ImageDoc_Fld = SolvoRio.RA_FieldName.JobCenter.JobExtra.ImageDoc;


using SolvoRio.Library.DBLayer;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.Library.BaseClass;


namespace SolvoRio.RA_SQLBase.JobCenter
{
    /// <summary>
    /// Only groups the nested adapter; it holds no state of its own.
    /// </summary>
    public class JobExtra
    {
        public JobExtra() { }     
                   
        /// <summary>
        /// Derived classes supply the column mapping in both directions and the key for a record
        /// value. The methods here wrap those hooks in the lookup and insert-or-update flow.
        /// </summary>
        public abstract class ImageDoc : Record_Adapter
        {
            public abstract void Save_TableRow(DataRow dr, ImageDoc_Fld _Info);
            /// <summary>
            /// Receives null when no row matches the key, so overrides must accept a null row.
            /// </summary>
            public abstract ImageDoc_Fld Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(ImageDoc_Fld _Info);

            /// <summary>
            /// Reads only from the DataSet passed in and makes no database call. The table named by
            /// the key must already be loaded: the Tables indexer returns null for an unknown name,
            /// and the Select call then throws.
            /// </summary>
            public ImageDoc_Fld Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);

                // When several rows match the filter, only the first is used.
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
            
            public ImageDoc_Fld Retrieve_SQLRecord(Appl_TableKey _Key, ref DBLayer_Value _DBLayer)
            {
                _Key = this.Set_TableKey(_Key);

                bool _Result = false;
                // The result is checked before the lookup below, which reads the table this call
                // was asked to load into the shared DataSet.
                _Result = _DBLayer.DBConnect.GetTableRecords(_Key.TableName, _Key.Select_Records, ref _DBLayer.DBDataset);
                ImageDoc_Fld _Value = new ImageDoc_Fld();
                _Value = _Value.InitValue();

                // On a failed load the caller gets the InitValue defaults, and Update_FieldName is
                // never called.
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
            /// Returns true only when the row was written into the DataSet and Update_DBAdapter
            /// then succeeded. Status and message are left on _DBLayer for the caller.
            /// </summary>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ImageDoc_Fld _Info)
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

                        // The row is filled before Rows.Add, so it enters the table with its
                        // values already set.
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

                            // If the record was reported as existing but no matching row is in the
                            // DataSet, a new row is added while the mode stays EDIT.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            //defined the method Save_TableRow...
                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);

                        }

                    }


                    _DBLayer.CRUD_Mode = CRUD_Type;
                    // Status is first set to success, then overwritten below if the adapter update
                    // fails.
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
          
    }
}
