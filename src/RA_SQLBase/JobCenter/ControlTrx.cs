/*
 * Adapter for JobFile control records that adds a direct database read to the usual fetch-and-save
 * pair. Retrieve_SQLRecord loads rows with the key's Select_Records query into _DBLayer.DBDataset
 * and maps the first match. SaveRecord_DBAdapter upserts a row into that DataSet and pushes it
 * through Update_DBAdapter. Row mapping and key building are left to subclasses.
 */
using System;
using System.Data;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.Library.BaseClass;
using ControlTrxField = SolvoRio.RA_FieldName.JobCenter.ControlTrx;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_SQLBase.JobCenter
{

	public class ControlTrx
	{

		public abstract class JobFile : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ControlTrxField.JobFile _Info);
			public abstract ControlTrxField.JobFile Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ControlTrxField.JobFile _Info);

			
			public ControlTrxField.JobFile Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}
			
			/// <summary>
			/// Returns the InitValue defaults when the load fails. Otherwise returns the mapping of
			/// the first row matching SeekKey, with null passed to Update_FieldName when no row
			/// matches.
			/// </summary>
			public ControlTrxField.JobFile Retrieve_SQLRecord(Appl_TableKey _Key, ref DBLayer_Value _DBLayer)
			{
				_Key = Set_TableKey(_Key);
				var _DBStatus = _DBLayer.DBConnect.GetTableRecords(_Key.TableName, _Key.Select_Records, ref _DBLayer.DBDataset);
				var _Info = new ControlTrxField.JobFile();
				_Info = _Info.InitValue();
				if (!_DBStatus)
				{
					return _Info;
				}

				var rows = _DBLayer.DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				_Info = Update_FieldName(dr);
				return _Info;

			}
			
			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ControlTrxField.JobFile _Info)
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

					// On update failure this class sets CRUD_MsgDesc and CRUD_Status directly
					// instead of calling Update_Fail. Exceptions still go through Update_Fail with
					// their source and message.
					if (!isUpdate)
					{
						_DBLayer.CRUD_MsgDesc = "Fail to Update...";
						_DBLayer.CRUD_Status = false;
						return false;
					}

					_Result = true;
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
