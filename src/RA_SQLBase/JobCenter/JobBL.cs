/*
 * Provides the shared load and save logic for record adapters. A BL_Record subclass maps between a
 * DataRow and the record struct aliased as BL_Record_Fld and supplies a table key; this base runs
 * the dataset lookups. Each method first passes the key through Set_TableKey and uses the returned
 * TableName and SeekKey, the latter as a DataTable.Select filter, taking only the first matching
 * row.
 */
using System;

using System.Data;

using System.Linq;

using SolvoRio.Library.BaseClass;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.RA_SQL;
using SolvoRio.RA_Define;
using RA_Define;
using BL_Record_Fld = SolvoRio.RA_FieldName.JobCenter.JobBL.BL_Record;

namespace SolvoRio.RA_SQLBase.JobCenter
{
    public class JobBL
    {
        public JobBL()
        {

        }
        public abstract class BL_Record : Record_Adapter
        {
            /// <summary>
            /// Save_TableRow must copy the record into a row. Update_FieldName must build a record
            /// from a row and also accept null, because both lookups below pass null when no row
            /// matches.
            /// </summary>
            public abstract void Save_TableRow (DataRow dr, BL_Record_Fld _Info);
            public abstract BL_Record_Fld Update_FieldName(DataRow dr);
            public abstract Appl_TableKey Get_TableKey(BL_Record_Fld _Info);

            public BL_Record_Fld Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = this.Set_TableKey(_Key);
                var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = (rows.Length > 0) ? rows[0] : null;
                return Update_FieldName(dr);
            }

            public BL_Record_Fld Retrieve_SQLRecord(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer)
            {
                _Key = this.Set_TableKey(_Key);

                bool lExist = _DBLayer.DBConnect.GetTableRecords(_Key.TableName, _Key.Select_Records, ref _DBLayer.DBDataset);
                BL_Record_Fld Rtn_Info = default(BL_Record_Fld);
                Rtn_Info = Rtn_Info.InitValue();
                // If the load reports false, the caller gets the blank InitValue record. If it
                // succeeds but no row matches SeekKey, the null row still goes to
                // Update_FieldName.
                if (lExist == false) return Rtn_Info;

                var rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                DataRow dr = rows.Length > 0 ? rows[0] : null;
                Rtn_Info = Update_FieldName(dr);
                return Rtn_Info;
            }

            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, BL_Record_Fld _Info)
            {
                bool Is_Updated = false;
                _Key = this.Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // This existence check runs before the try block, so an exception thrown here is
                // not turned into an Update_Fail result.
                string _CRUD_Type = (this.Check_RecordExist(_Key, ref _DBLayer)) ? "EDIT" : "NEW";
                try
                {
                    //Update Select Record 
                    if (_CRUD_Type == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        this.Save_TableRow(dr, _Info);
                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        var rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];
                            this.Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // In EDIT mode with no row matching SeekKey, a new row is added, but
                            // CRUD_Mode is still set to EDIT.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            this.Save_TableRow(dr, _Info);
                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }

                    }
                    _DBLayer.CRUD_Mode = _CRUD_Type;
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    if (!this.Update_DBAdapter(_DBLayer))
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        Is_Updated = false;
                    }
                    else
                    {
                        Is_Updated = true;
                    }

                }
                catch (Exception ex)
                {
                    // _DBLayer is passed by ref, so the caller sees the failure status and message
                    // set by Update_Fail.
                    string sErr = ex.Source + "\n" + ex.Message;
                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, sErr);
                    Is_Updated = false;
                }

                return Is_Updated;
            }
        }
    }
}
