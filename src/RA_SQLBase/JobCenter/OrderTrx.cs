/*
 * Abstract base classes that move one record at a time between a typed field object and a row of a
 * DataSet table held in the caller's DBLayer_Value. Each base inherits from Record_Adapter and
 * leaves three hooks to its derived class: copy a record into a row, build a record from a row,
 * and supply a table key. Fetch_Record reads only from a DataSet the caller already holds.
 * SaveRecord_DBAdapter picks NEW or EDIT, writes the row into _DBLayer.DBDataset, then calls the
 * inherited Update_DBAdapter. It reports the outcome both as its bool result and through the ref
 * _DBLayer.
 */
using System;
using System.Data;

namespace SolvoRio.RA_SQLBase.JobCenter
{
    /// <summary>
    /// Container whose only member is the SendLog base.
    /// </summary>
    public class LinkB2B
    {
        #region Public class - SQLBase_SendLog
        /// <summary>
        /// Base for send log records; a derived class supplies the row mapping and the key, and
        /// this class supplies lookup and save.
        /// </summary>
        public abstract class SendLog : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {
            /// <summary>
            /// Must copy _Info's fields into dr. SaveRecord_DBAdapter calls it both on detached new
            /// rows and on rows already in the table, so an override cannot assume either state.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.JobCenter.LinkB2B.SendLog _Info);
            /// <summary>
            /// Receives null when Fetch_Record finds no matching row, so an override needs a path
            /// for a null row.
            /// </summary>
            public abstract SolvoRio.RA_FieldName.JobCenter.LinkB2B.SendLog Update_FieldName(DataRow dr);
            /// <summary>
            /// Maps a record to its table key; the shared methods below take the key from the
            /// caller instead of calling this.
            /// </summary>
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.JobCenter.LinkB2B.SendLog _Info);

            /// <summary>
            /// Makes no database call and only searches the DataSet passed in. When several rows
            /// match the key, the first one returned by Select is used.
            /// </summary>
            public SolvoRio.RA_FieldName.JobCenter.LinkB2B.SendLog Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {

                // The key returned by the inherited Set_TableKey replaces the argument, and its
                // TableName and SeekKey drive everything after this line.
                _Key = Set_TableKey(_Key);

                // SeekKey is used as a DataTable.Select filter expression. If TableName names no
                // table in DBDataset, the Tables indexer yields null and Select throws; nothing
                // here catches it.
                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                // Example: a filter that matches three rows yields rows[0], and one that matches
                // none yields null, which is passed on to Update_FieldName.
                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Returns true only when Update_DBAdapter reports success. An exception inside the try
            /// gives false, with the failure message stored in the caller's _DBLayer through the
            /// ref parameter.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer,
                                             SolvoRio.RA_FieldName.JobCenter.LinkB2B.SendLog _Info)
            {
                bool ret = false;

                // This call and the two steps after it sit outside the try, so exceptions they
                // raise reach the caller instead of becoming a false result.
                _Key = Set_TableKey(_Key);

                // Set before Check_RecordExist and Update_DBAdapter, both of which receive
                // _DBLayer.
                _DBLayer.SQL_Table = _Key.TableName;

                // The exact strings "EDIT" and "NEW" are compared below and later stored in
                // _DBLayer.CRUD_Mode.
                string CRUD_Mode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (CRUD_Mode == "NEW")
                    {
                        // NewRow gives a row with the table's columns that stays detached until
                        // Rows.Add. Filling it first means the table only ever gains a populated
                        // row.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // A local search in the DataSet that is separate from Check_RecordExist's
                        // answer, so the two can disagree.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Case: Check_RecordExist said the record exists but the DataSet holds
                            // no matching row. A new row is added here, yet CRUD_Mode stays "EDIT"
                            // for the update below.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    // Stored only after the row work succeeds. If an exception is thrown above,
                    // this is skipped and the catch leaves CRUD_Mode untouched.
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    // The value returned by Default_OK replaces _DBLayer before the update. Only
                    // the failure paths change it afterwards.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    bool isUpdate = Update_DBAdapter(_DBLayer);

                    if (!isUpdate)
                    {
                        string Fail_Msg = "Fail to Update Database...";

                        // Update_Fail's result replaces _DBLayer, so the caller sees the fixed
                        // message.
                        _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                        ret = false;
                    }
                    // The result equals isUpdate whichever branch ran above.
                    ret = isUpdate;
                }
                catch (Exception ex)
                {
                    // The message is the exception's Source and Message joined by a newline;
                    // Source may be null, which concatenates as empty.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion
    }

    /// <summary>
    /// Holds four bases, HeaderTrx, ConfirmTrx, Shipment and HeaderExtra. They share the same fetch
    /// and save flow and differ only in the field type they map.
    /// </summary>
    public class OrderTrx
    {
        #region Public class - SQLBase_HeaderTrx

        /// <summary>
        /// Base for order header records; a derived class supplies the row mapping and the key.
        /// </summary>
        public abstract class HeaderTrx : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {
            private const string Title_Msg = "Booking Order";

            /// <summary>
            /// Called on both new and existing rows by SaveRecord_DBAdapter, so it should set every
            /// column it owns.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderInfo _Info);
            /// <summary>
            /// Gets null when Fetch_Record finds no row for the key.
            /// </summary>
            public abstract SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderInfo Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderInfo _Info);

            /// <summary>
            /// Works only on the supplied DataSet; no row is loaded here.
            /// </summary>
            public SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderInfo Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                // Later lines use the TableName and SeekKey of the returned key, not of the
                // argument.
                _Key = Set_TableKey(_Key);

                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                // When several rows match, the first is used; with none, null goes to
                // Update_FieldName.
                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Failure is reported both by a false result and by the CRUD fields of the ref
            /// _DBLayer.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer,
                                             SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderInfo _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // Runs before the try, so an exception here propagates to the caller.
                string CRUD_Mode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    if (CRUD_Mode == "NEW")
                    {
                        // The row is filled while still detached and only then added to the table.
                        DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                        Save_TableRow(dr, _Info);

                        _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                    }
                    else
                    {
                        // A second lookup, made in the local DataSet rather than through
                        // Check_RecordExist.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // EDIT with no local match still adds a new row, while the mode passed
                            // on stays "EDIT".
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    // Gives _DBLayer its OK state before the update; the failure branch below
                    // overwrites the message and status.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    if (!Update_DBAdapter(_DBLayer))
                    {
                        // Sets the fields directly instead of calling Update_Fail, as the catch
                        // below does.
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        ret = false;
                    }
                    else
                        ret = true;
                }
                catch (Exception ex)
                {
                    // Source and Message joined by a newline form the text handed to Update_Fail.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion

        #region Public class - SQLBase_ConfirmTrx

        /// <summary>
        /// Base for job confirmation records, following the same fetch and save steps as HeaderTrx.
        /// </summary>
        public abstract class ConfirmTrx : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {
            private const string Title_Msg = "Job Status";

            /// <summary>
            /// Used for both inserting and updating, so it must not rely on the row's prior values.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.JobCenter.OrderTrx.ConfirmTrx _Info);
            /// <summary>
            /// Must accept a null row, which Fetch_Record passes when nothing matches.
            /// </summary>
            public abstract SolvoRio.RA_FieldName.JobCenter.OrderTrx.ConfirmTrx Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.JobCenter.OrderTrx.ConfirmTrx _Info);

            /// <summary>
            /// A DataSet-only lookup: reads what the caller already loaded.
            /// </summary>
            public SolvoRio.RA_FieldName.JobCenter.OrderTrx.ConfirmTrx Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // Throws if the key's table is absent from DBDataset, since the indexer then
                // yields null.
                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// True means Update_DBAdapter succeeded. Every handled failure returns false and
            /// records a message in _DBLayer.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer,
                                             SolvoRio.RA_FieldName.JobCenter.OrderTrx.ConfirmTrx _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // "EDIT" when Check_RecordExist reports the key present, otherwise "NEW".
                string CRUD_Mode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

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
                        // If Check_RecordExist and this lookup disagree, the else branch below
                        // inserts instead.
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
                    // Reached only when the row was placed without an exception.
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    // The save result comes from here. A false return sets the message and clears
                    // CRUD_Status, while true leaves the Default_OK state.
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
                    // An exception from Save_TableRow, Rows.Add or Update_DBAdapter all lands
                    // here.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion

        #region Public class - SQLBase_Shipment

        /// <summary>
        /// Base for shipment records; a derived class supplies the row mapping and the key, and the
        /// flow matches the other bases.
        /// </summary>
        public abstract class Shipment : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {
            private const string Title_Msg = "Booking Extra";

            /// <summary>
            /// Fills dr from _Info for both new and matched rows.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.JobCenter.OrderTrx.Shipment _Info);
            /// <summary>
            /// Must cope with a null row from a failed lookup.
            /// </summary>
            public abstract SolvoRio.RA_FieldName.JobCenter.OrderTrx.Shipment Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.JobCenter.OrderTrx.Shipment _Info);

            public SolvoRio.RA_FieldName.JobCenter.OrderTrx.Shipment Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // SeekKey acts as a filter expression over the in-memory table.
                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Outcome is the bool result plus the CRUD fields left in the ref _DBLayer.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer,
                                             SolvoRio.RA_FieldName.JobCenter.OrderTrx.Shipment _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // Outside the try: a failure in the existence check is not turned into a false
                // result.
                string CRUD_Mode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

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
                        // Takes the first match; any further rows matching SeekKey are left
                        // unchanged.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Fallback insert when the local table lacks the row despite an EDIT
                            // mode.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    // Resets the state before the update so that a failure in an earlier call does
                    // not carry over.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    // On a false result, only the message and status change; the row written above
                    // stays in the DataSet.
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
                    // Formats the exception for Update_Fail as source, newline, message.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }

        }
        #endregion

        #region Public class - SQLBase_HeaderExtra

        /// <summary>
        /// Base for extra order header data, with the same fetch and save flow as the other bases.
        /// </summary>
        public abstract class HeaderExtra : SolvoRio.RA_SQL.BaseClass.Record_Adapter
        {
            private const string Title_Msg = "Booking Order";

            /// <summary>
            /// Writes _Info into dr; the same call serves inserts and edits.
            /// </summary>
            public abstract void Save_TableRow(DataRow dr, SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderExtra _Info);
            /// <summary>
            /// Called with null when the key matches no row.
            /// </summary>
            public abstract SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderExtra Update_FieldName(DataRow dr);
            public abstract SolvoRio.Library.BaseClass.Appl_TableKey Get_TableKey(SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderExtra _Info);

            public SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderExtra Fetch_Record(SolvoRio.Library.BaseClass.Appl_TableKey _Key, DataSet DBDataset)
            {
                _Key = Set_TableKey(_Key);

                // No try here, so a bad filter expression or a missing table throws to the caller.
                DataRow[] rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                DataRow dr = rows.Length > 0 ? rows[0] : null;

                return Update_FieldName(dr);
            }

            /// <summary>
            /// Same decide, write and push steps as the other bases; the bool result mirrors
            /// Update_DBAdapter unless an exception occurs.
            /// </summary>
            public bool SaveRecord_DBAdapter(SolvoRio.Library.BaseClass.Appl_TableKey _Key,
                                             ref SolvoRio.Library.DBLayer.DBLayer_Value _DBLayer,
                                             SolvoRio.RA_FieldName.JobCenter.OrderTrx.HeaderExtra _Info)
            {
                bool ret = false;

                _Key = Set_TableKey(_Key);

                _DBLayer.SQL_Table = _Key.TableName;

                // Decided once; the branches below never re-evaluate the mode.
                string CRUD_Mode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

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
                        // Example: when three rows match SeekKey, only rows[0] is overwritten.
                        DataRow[] rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

                        if (rows.Length > 0)
                        {
                            DataRow dr = rows[0];

                            Save_TableRow(dr, _Info);
                        }
                        else
                        {
                            // Insert path taken when the mode is EDIT but no local row matches.
                            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();

                            Save_TableRow(dr, _Info);

                            _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
                        }
                    }
                    _DBLayer.CRUD_Mode = CRUD_Mode;

                    // The state from Default_OK becomes the baseline that the failure branch
                    // overrides.
                    _DBLayer = _DBLayer.Default_OK(_DBLayer);

                    if (!Update_DBAdapter(_DBLayer))
                    {
                        // These two fields carry the failure to the caller through the ref
                        // parameter.
                        _DBLayer.CRUD_MsgDesc = "Fail to Update...";
                        _DBLayer.CRUD_Status = false;
                        ret = false;
                    }
                    else
                        ret = true;
                }
                catch (Exception ex)
                {
                    // Builds the failure text from the exception before handing it to Update_Fail.
                    string Fail_Msg = ex.Source + "\n" + ex.Message;

                    _DBLayer = _DBLayer.Update_Fail(_DBLayer, Fail_Msg);

                    ret = false;
                }

                return ret;
            }
        }
        #endregion
    }
}
