/*
 * Abstract adapters for four record kinds that move field-info objects to and from rows of a
 * shared DataSet and then push changes to the database through the inherited Update_DBAdapter.
 * Each nested class leaves three jobs to subclasses: mapping info to a row (Save_TableRow),
 * mapping a row to info (Update_FieldName), and building a key (Get_TableKey). Fetch_Record reads
 * only from a DataSet that is already loaded. SaveRecord_DBAdapter checks whether the record
 * exists, writes the row into _DBLayer.DBDataset, and then updates the database. Status and
 * messages go back to the caller through the ref DBLayer_Value.
 */
using System;
using System.Data;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.Library.BaseClass;
using ConsNoteField = SolvoRio.RA_FieldName.JobCenter.ConsignmentNote;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_SQLBase.JobCenter
{
	public class ConsNote
	{
		/// <summary>
		/// Both concrete methods call the inherited Set_TableKey first, which fills TableName and
		/// SeekKey before any table lookup.
		/// </summary>
		public abstract class HeaderTrx : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ConsNoteField.HeaderTrx _Info);
			public abstract ConsNoteField.HeaderTrx Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ConsNoteField.HeaderTrx _Info);

		
			
			/// <summary>
			/// Filters the named table with SeekKey as a DataTable.Select expression and maps only
			/// the first match. With no match, Update_FieldName receives null, so overrides must
			/// accept a null row. If the DataSet does not hold the table, the string indexer
			/// returns null and Select throws.
			/// </summary>
			public ConsNoteField.HeaderTrx Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			/// <summary>
			/// Upserts one record in three steps: the existence check picks EDIT or NEW, the row is
			/// written into the local DataSet, and Update_DBAdapter sends the change to the
			/// database. Returns true only when that update reports success. Set_TableKey and
			/// Check_RecordExist run before the try, so exceptions from them reach the caller
			/// rather than Update_Fail.
			/// </summary>
			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ConsNoteField.HeaderTrx _Info)
			{
				bool _Result = false;
				DataRow dr = null;
				_Key = Set_TableKey(_Key);
				_DBLayer.SQL_Table = _Key.TableName;
				// The mode string comes from the inherited existence check; an existing record
				// gives "EDIT". The string is compared literally below and later stored in
				// CRUD_Mode.
				String _CRUD = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
				try
				{
					if (_CRUD == "NEW")
					{
						dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
						Save_TableRow(dr, _Info);
							_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
					}
					else
					{
						var _DRows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
						if (_DRows.Length > 0)
						{
							dr = _DRows[0];
							Save_TableRow(dr, _Info);
							}
						else
						{
							// EDIT mode with no matching row in the local table: a new row is
							// appended while CRUD_Mode stays "EDIT". For example, a record the
							// check found but that is not loaded into DBDataset is added rather
							// than modified.
							dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
							Save_TableRow(dr, _Info);
								_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
						}
					}
					// CRUD_Mode is assigned before _DBLayer is passed to Default_OK and
					// Update_DBAdapter.
					_DBLayer.CRUD_Mode = _CRUD;
					_DBLayer = _DBLayer.Default_OK(_DBLayer);
					var isUpdate = Update_DBAdapter(_DBLayer);

					// A false result from the update is handed to Update_Fail with a fixed
					// message, and the method returns false immediately.
					if (!isUpdate)
					{
						var _MsgDesc = "Fail to Update Database...";
						_DBLayer = _DBLayer.Update_Fail(_DBLayer, _MsgDesc);
						return false;
					}


					_Result = isUpdate;
				} catch (Exception ex)
				{
					// The exception's source and message, joined by a newline, form the failure
					// text passed to Update_Fail.
					var _MsgDesc = ex.Source + "\n" + ex.Message;
					_DBLayer = _DBLayer.Update_Fail( _DBLayer, _MsgDesc);
					_Result = false;
				}

				return _Result;
			}
		}

		/// <summary>
		/// Same fetch and upsert flow as HeaderTrx; only the info type differs.
		/// </summary>
		public abstract class ItemRecord : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ConsNoteField.ItemRecord _Info);
			public abstract ConsNoteField.ItemRecord Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ConsNoteField.ItemRecord _Info);
			

			public ConsNoteField.ItemRecord Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ConsNoteField.ItemRecord _Info)
			{
				bool _Result = false;
				DataRow dr = null;
				_Key = Set_TableKey(_Key);
				_DBLayer.SQL_Table = _Key.TableName;
				String _CRUD = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
				try
				{
					if (_CRUD == "NEW")
					{
						dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
						Save_TableRow(dr, _Info);
							_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
					}
					else
					{
						var _DRows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
						if (_DRows.Length > 0)
						{
							dr = _DRows[0];
							Save_TableRow(dr, _Info);
							}
						else
						{
							dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
							Save_TableRow(dr, _Info);
								_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
						}
					}
					_DBLayer.CRUD_Mode = _CRUD;
					_DBLayer = _DBLayer.Default_OK(_DBLayer);
					var isUpdate = Update_DBAdapter(_DBLayer);

					if (!isUpdate)
					{
						var _MsgDesc = "Fail to Update Database...";
						_DBLayer = _DBLayer.Update_Fail(_DBLayer, _MsgDesc);
						return false;
					}


					_Result = isUpdate;
				} catch (Exception ex)
				{
					var _MsgDesc = ex.Source + "\n" + ex.Message;
					_DBLayer = _DBLayer.Update_Fail( _DBLayer, _MsgDesc);
					_Result = false;
				}

				return _Result;
			}
		}

		/// <summary>
		/// Same fetch and upsert flow as HeaderTrx, for FileDoc info.
		/// </summary>
		public abstract class FileDoc : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ConsNoteField.FileDoc _Info);
			public abstract ConsNoteField.FileDoc Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ConsNoteField.FileDoc _Info);
			

			public ConsNoteField.FileDoc Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ConsNoteField.FileDoc _Info)
			{
				bool _Result = false;
				DataRow dr = null;
				_Key = Set_TableKey(_Key);
				_DBLayer.SQL_Table = _Key.TableName;
				String _CRUD = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
				try
				{
					if (_CRUD == "NEW")
					{
						dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
						Save_TableRow(dr, _Info);
							_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
					}
					else
					{
						var _DRows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
						if (_DRows.Length > 0)
						{
							dr = _DRows[0];
							Save_TableRow(dr, _Info);
						  }
						else
						{
							dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
							Save_TableRow(dr, _Info);
							  _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
						}
					}
					_DBLayer.CRUD_Mode = _CRUD;
					_DBLayer = _DBLayer.Default_OK(_DBLayer);
					var isUpdate = Update_DBAdapter(_DBLayer);

					if (!isUpdate)
					{
						var _MsgDesc = "Fail to Update Database...";
						_DBLayer = _DBLayer.Update_Fail(_DBLayer, _MsgDesc);
						return false;
					}


					_Result = isUpdate;
				} catch (Exception ex)
				{
					var _MsgDesc = ex.Source + "\n" + ex.Message;
					_DBLayer = _DBLayer.Update_Fail( _DBLayer, _MsgDesc);
					_Result = false;
				}

				return _Result;
			}
		}

		/// <summary>
		/// Same fetch and upsert flow as HeaderTrx, for Container info.
		/// </summary>
		public abstract class Container : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ConsNoteField.Container _Info);
			public abstract ConsNoteField.Container Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ConsNoteField.Container _Info);


			public ConsNoteField.Container Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ConsNoteField.Container _Info)
			{
				bool _Result = false;
				DataRow dr = null;
				_Key = Set_TableKey(_Key);
				_DBLayer.SQL_Table = _Key.TableName;
				String _CRUD = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
				try
				{
					if (_CRUD == "NEW")
					{
						dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
						Save_TableRow(dr, _Info);
							_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
					}
					else
					{
						var _DRows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
						if (_DRows.Length > 0)
						{
							dr = _DRows[0];
							Save_TableRow(dr, _Info);
							}
						else
						{
							dr = _DBLayer.DBDataset.Tables[_Key.TableName].NewRow();
							Save_TableRow(dr, _Info);
								_DBLayer.DBDataset.Tables[_Key.TableName].Rows.Add(dr);
						}
					}
					_DBLayer.CRUD_Mode = _CRUD;
					_DBLayer = _DBLayer.Default_OK(_DBLayer);
					var isUpdate = Update_DBAdapter(_DBLayer);

					if (!isUpdate)
					{
						var _MsgDesc = "Fail to Update Database...";
						_DBLayer = _DBLayer.Update_Fail(_DBLayer, _MsgDesc);
						return false;
					}


					_Result = isUpdate;
				} catch (Exception ex)
				{
					var _MsgDesc = ex.Source + "\n" + ex.Message;
					_DBLayer = _DBLayer.Update_Fail( _DBLayer, _MsgDesc);
					_Result = false;
				}

				return _Result;
			}
		}
	}
}
