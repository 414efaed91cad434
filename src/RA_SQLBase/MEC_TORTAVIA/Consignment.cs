/*
 * Abstract base classes that map consignment records to and from rows of a DataSet table. Each
 * base inherits from Record_Adapter and leaves the row copy, the row read and the key to a derived
 * class. Besides a lookup over a DataSet the caller holds and a save that writes a row and calls
 * the inherited Update_DBAdapter, each base can refill _DBLayer.DBDataset through
 * DBConnect.GetTableRecords and then read one record from it. Each instance keeps the record from
 * its latest such read in a private field that is overwritten on every read.
 */
using System;
using System.Data;

namespace SolvoRio.RA_SQLBase.MEC_TORTAVIA
{
    /// <summary>
    /// Holds four bases, HeaderTrx, ItemRecord, FileDoc and Container. They differ only in the
    /// field type they map.
    /// </summary>
    public class Consignment
    {
        #region Public class - SQLBase_HeaderTrx

        /// <summary>
        /// Base for consignment header records; the derived class supplies the column mapping and
        /// the key.
        /// </summary>
        public abstract class HeaderTrx : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {

            /// <summary>
            /// Holds the record from the latest Retrieve_SQLRecord on this instance.
            /// SaveRecord_DBAdapter's parameter of the same name hides it, so a save never reads
            /// this field.
            /// </summary>
            private SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx _Info;

            /// <summary>
            /// Used by SaveRecord_DBAdapter for both new and existing rows.
            /// </summary>
            public abstract void Save_TableRow( DataRow dr, SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx _Info);
            /// <summary>
            /// Must handle null, which both Fetch_Record and Retrieve_SQLRecord pass when no row
            /// matches.
            /// </summary>
            public abstract SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx _Info);

            /// <summary>
            /// Reads the caller's DataSet only, unlike Retrieve_SQLRecord, which refills it first.
            /// </summary>
            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                // The returned key's TableName and SeekKey are what the lookup uses.
                _Key = Set_TableKey(_Key);

                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                // First match wins; zero matches gives null.
                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Refills the DataSet, then reads one record from it. The filled DataSet stays in the
            /// caller's _DBLayer through the ref parameter and can be reused by Fetch_Record or a
            /// later save.
            /// </summary>
            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx 
                            Retrieve_SQLRecord(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                               ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer)
            {

                _Key = Set_TableKey(_Key);

                // Passes the key's Select_Records and lets GetTableRecords fill DBDataset by
                // reference; its bool result decides whether the table is read.
                bool isExist = _DBLayer.DBConnect.GetTableRecords(_Key.TableName,
                                                                  _Key.Select_Records, 
                                                                  ref _DBLayer.DBDataset);
                // The field is reset before the check, so a false result returns an initialized
                // record, never the previous read.
                _Info = _Info.InitValue();
                if (!isExist) return _Info;

                // The retrieve and this filter are separate steps: Select_Records decides what is
                // loaded, and SeekKey decides which loaded row is used.
                DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                // With no matching row, Update_FieldName receives null and its result becomes the
                // stored record.
                _Info = Update_FieldName(dr);

                return _Info;
            }

            /// <summary>
            /// Saves the parameter _Info, not the field. The result is true only on a successful
            /// Update_DBAdapter.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key, 
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, 
                                             SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.HeaderTrx _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // Before the try, so exceptions here reach the caller.
                string CRUD_Mode = Check_RecordExist(_Key,ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (CRUD_Mode == "NEW")
                    {
                        // The detached row is filled first and then added.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // A local lookup, which can disagree with Check_RecordExist.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // EDIT with no local match inserts a row while still passing "EDIT"
                            // on.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    // Sets the OK baseline that only the failure paths below change.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    // A false result leaves the written row in the DataSet but marks _DBLayer
                    // failed.
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        ret = false;
                    }
                    else
                        ret = true;
                }
                catch (Exception ex)
                {
                    // The failure text is the exception's Source, a newline, then its Message.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion

        #region Public class - SQLBase_ItemRecord

        /// <summary>
        /// Base for consignment item rows, with the same retrieve, fetch and save flow as
        /// HeaderTrx.
        /// </summary>
        public abstract class ItemRecord : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {

            /// <summary>
            /// Last record read by Retrieve_SQLRecord on this instance; hidden by the save method's
            /// parameter.
            /// </summary>
            private SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord _Info;

            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord _Info);
            public abstract SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord Update_FieldName(DataRow dr);
            /// <summary>
            /// Derived classes supply this; the methods here take the key as an argument instead.
            /// </summary>
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord _Info);

            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // Throws if the key's table was never loaded into DBDataset.
                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Fills _DBLayer.DBDataset from the key's Select_Records and returns the row matching
            /// SeekKey, or whatever Update_FieldName builds from null.
            /// </summary>
            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord
                            Retrieve_SQLRecord(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                               ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer)
            {

                _Key = Set_TableKey(_Key);

                bool isExist = _DBLayer.DBConnect.GetTableRecords(_Key.TableName,
                                                                  _Key.Select_Records, 
                                                                  ref _DBLayer.DBDataset);
                // Resetting before the check keeps a stale item from being returned when the read
                // fails.
                _Info = _Info.InitValue();
                if (!isExist) return _Info;

                DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                // Example: when the retrieve succeeds but no loaded item matches SeekKey, the
                // result comes from Update_FieldName(null).
                _Info = Update_FieldName(dr);

                return _Info;
            }

            /// <summary>
            /// Writes the given item to the DataSet and pushes it with Update_DBAdapter, returning
            /// whether that call succeeded.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key, 
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, 
                                             SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.ItemRecord _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // The mode decides only whether the code starts by inserting; the EDIT branch can
                // still insert below.
                string CRUD_Mode = Check_RecordExist(_Key,ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (CRUD_Mode == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // Edits the first matching row only.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    // Set only when the row step finished without an exception.
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    if (!Update_DBAdapter(_DBLayer))
                    {
                        // Recorded directly on _DBLayer rather than through Update_Fail.
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        ret = false;
                    }
                    else
                        ret = true;
                }
                catch (Exception ex)
                {
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion

        #region Public class - SQLBase_FileDoc

        /// <summary>
        /// Base for consignment document records, following the same steps as the other bases here.
        /// </summary>
        public abstract class FileDoc : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {

            /// <summary>
            /// Holds the latest retrieved document; saves use their own parameter instead.
            /// </summary>
            private SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc _Info;

            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc _Info);
            public abstract SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc _Info);

            /// <summary>
            /// Performs no database read; the caller must already hold the table in DBDataset.
            /// </summary>
            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc
                            Retrieve_SQLRecord(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                               ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer)
            {

                _Key = Set_TableKey(_Key);

                // A false result skips the local lookup, and the initialized record is returned.
                bool isExist = _DBLayer.DBConnect.GetTableRecords(_Key.TableName,
                                                                  _Key.Select_Records, 
                                                                  ref _DBLayer.DBDataset);
                _Info = _Info.InitValue();
                if (!isExist) return _Info;

                DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                // When several loaded rows match SeekKey, only the first is mapped.
                DataRow dr = rows.Length > 0 ? rows[0] : null;

                _Info = Update_FieldName(dr);

                return _Info;
            }

            /// <summary>
            /// Result and _DBLayer state both report the outcome, and exceptions inside the try are
            /// turned into false.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key, 
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, 
                                             SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.FileDoc _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                string CRUD_Mode = Check_RecordExist(_Key,ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (CRUD_Mode == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // Finds the row to overwrite in the local table; with none, the else
                        // branch inserts.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    // The value from Default_OK replaces _DBLayer before the push.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        ret = false;
                    }
                    else
                        ret = true;
                }
                catch (Exception ex)
                {
                    // Exceptions from row work or the push end up here as a failure message.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion

        #region Public class - SQLBase_Container

        /// <summary>
        /// Base for consignment container records, with the same flow as the other bases.
        /// </summary>
        public abstract class Container : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {

            /// <summary>
            /// Overwritten on every Retrieve_SQLRecord call on this instance.
            /// </summary>
            private SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container _Info;

            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container _Info);
            public abstract SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container _Info);

            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // Uses the key's SeekKey as a Select filter on the caller's table.
                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            public SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container 
                            Retrieve_SQLRecord(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                               ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer)
            {

                _Key = Set_TableKey(_Key);

                // Loads the table before any lookup, so the DataSet in the caller's _DBLayer is
                // refreshed as a side effect.
                bool isExist = _DBLayer.DBConnect.GetTableRecords(_Key.TableName,
                                                                  _Key.Select_Records, 
                                                                  ref _DBLayer.DBDataset);
                // An initialized record is what callers receive when GetTableRecords reports
                // false.
                _Info = _Info.InitValue();
                if (!isExist) return _Info;

                DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                _Info = Update_FieldName(dr);

                return _Info;
            }

            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key, 
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer, 
                                             SolvoRio.RA_FieldName.MEC_TORTAVIA.Consignment.Container _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // Check_RecordExist receives _DBLayer by reference, so it may alter it before the
                // branches run.
                string CRUD_Mode = Check_RecordExist(_Key,ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (CRUD_Mode == "NEW")
                    {
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Falls back to inserting when the EDIT lookup finds no row.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    // A false result sets the failure message and clears CRUD_Status; true leaves
                    // the Default_OK state.
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        ret = false;
                    }
                    else
                        ret = true;
                }
                catch (Exception ex)
                {
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    // The replaced _DBLayer carries the failure text back to the caller.
                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }
        }
        #endregion
    }
}
