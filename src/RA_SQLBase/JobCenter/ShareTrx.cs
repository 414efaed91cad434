/*
 * Abstract adapters for four shared record kinds, each mapping field-info objects to rows of a
 * shared DataSet and saving them through the inherited Update_DBAdapter. Key resolution differs by
 * class. JobTrader and ParaValue rebuild the key from the info object and ignore the key passed
 * in. WorkNote uses Set_TableKey. Container picks a container-number or GUID key from _Key.Type
 * and checks existence with its own database query. Failure state is reported on the ref
 * DBLayer_Value.
 */
using System;
using System.Data;
using SolvoRio.RA_SQL.BaseClass;
using SolvoRio.Library.BaseClass;
using ShareTrxField = SolvoRio.RA_FieldName.JobCenter.ShareTrx;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_SQLBase.JobCenter
{
	public class ShareTrx
	{
		public abstract class JobTrader : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ShareTrxField.JobTrader _Info);
			public abstract ShareTrxField.JobTrader Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ShareTrxField.JobTrader _Info);
			

			public ShareTrxField.JobTrader Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ShareTrxField.JobTrader _Info)
			{
				bool _Result = false;
				DataRow dr = null;
				// The _Key argument is replaced by the key built from _Info, so the caller's key
				// values are never used. SQL_Table then names the table for every lookup below.
				_Key = Get_TableKey(_Info);
				_DBLayer.SQL_Table = _Key.TableName;
				String _CRUD = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
				try
				{
					if (_CRUD == "NEW")
					{
						dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
						Save_TableRow(dr, _Info);
							_DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
					}
					else
					{
						var _DRows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
						if (_DRows.Length > 0)
						{
							dr = _DRows[0];
							Save_TableRow(dr, _Info);
							}
						else
						{
							dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
							Save_TableRow(dr, _Info);
								_DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
						}
					}
					_DBLayer.CRUD_Mode = _CRUD;
					_DBLayer = _DBLayer.Default_OK(_DBLayer);
					var isUpdate = Update_DBAdapter(_DBLayer);
					// On update failure, CRUD_MsgDesc and CRUD_Status are set directly rather than
					// through Update_Fail.
					if (!isUpdate)
					{
						_DBLayer.CRUD_MsgDesc = "Fail to Update...";
						_DBLayer.CRUD_Status = false;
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

		public abstract class WorkNote : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ShareTrxField.WorkNote _Info);
			public abstract ShareTrxField.WorkNote Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ShareTrxField.WorkNote _Info);

			public ShareTrxField.WorkNote Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			/// <summary>
			/// Uses Set_TableKey on the passed key, unlike JobTrader, so here the caller's key
			/// decides the table and row.
			/// </summary>
			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ShareTrxField.WorkNote _Info)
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
						_DBLayer.CRUD_MsgDesc = "Fail to Update...";
						_DBLayer.CRUD_Status = false;
						return false;
					}

					_Result = isUpdate;
				} catch (Exception)
				{
					var _MsgDesc = "Fail to Update...";
					_DBLayer.CRUD_MsgDesc = _MsgDesc;
					_DBLayer.CRUD_Status = false;
					_Result = false;
				}
				return _Result;
			}
		}

		/// <summary>
		/// Adds two key builders, one by container number and one by GUID, and a non-ref
		/// Check_RecordExist that queries the database itself.
		/// </summary>
		public abstract class Container : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ShareTrxField.CT_Info _Info);

			public abstract ShareTrxField.CT_Info Update_FieldName(DataRow dr);

			public abstract Appl_TableKey SetTableKey_ByCTNo(Appl_TableKey _Key);
			public abstract Appl_TableKey SetTableKey_ByGUID(Appl_TableKey _Key);
			public abstract Appl_TableKey Get_TableKey(ShareTrxField.CT_Info _Info);

			/// <summary>
			/// Returns true only when the query succeeds and returns at least one row. Type "CTNO"
			/// selects the container-number key; any other value, including null, falls to the GUID
			/// key.
			/// </summary>
			public bool Check_RecordExist(Appl_TableKey _Key, DBLayer_Value _DBLayer)
			{
				switch (_Key.Type)
				{
					case "CTNO":
						_Key = SetTableKey_ByCTNo(_Key);
						break;
					default:
						_Key = SetTableKey_ByGUID(_Key);
						break;
				}
				
				// Results load under the table name Temp_JobCT rather than _Key.TableName, so the
				// existence query fills a separate table in DBDataset.
				String Local_Table = "Temp_JobCT";
				// SeekKey serves as the SQL WHERE clause here and as the DataTable filter
				// elsewhere. For example, TableName X and SeekKey A='1' give " Select * from X
				// where A='1'".
				_Key.Select_Records = string.Format(" Select * from {0} where " + _Key.SeekKey, _Key.TableName);
				var _DBStatus = _DBLayer.DBConnect.GetTableRecords(Local_Table, _Key.Select_Records, ref _DBLayer.DBDataset);
				if (_DBStatus)
				{
					_DBStatus = _DBLayer.DBDataset.Tables[Local_Table].Rows.Count > 0;
				}

				return _DBStatus;
			}

			public ShareTrxField.CT_Info Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				// Always applies the GUID key whatever _Key.Type holds, so a lookup by container
				// number is not possible through this method.
				_Key = SetTableKey_ByGUID(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ShareTrxField.CT_Info _Info)
			{
				bool _Result = false;
				DataRow dr = null;

				// Same key choice as Check_RecordExist, so the local Select below filters with the
				// same kind of SeekKey the existence query used.
				if (_Key.Type == "CTNO")
				{
					_Key = SetTableKey_ByCTNo(_Key);
				}
				else
				{
					_Key = SetTableKey_ByGUID(_Key);
				}
				_DBLayer.SQL_Table = _Key.TableName;
				// Calls this class's non-ref overload, which runs its own query into Temp_JobCT
				// instead of the inherited check.
				String _CRUD = Check_RecordExist(_Key, _DBLayer) ? "EDIT" : "NEW";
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
						_DBLayer.CRUD_MsgDesc = "Fail to Update...";
						_DBLayer.CRUD_Status = false;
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
		/// Follows the JobTrader flow: Save builds its key from Get_TableKey(_Info), while
		/// Fetch_Record still uses Set_TableKey on the passed key.
		/// </summary>
		public abstract class ParaValue : Record_Adapter
		{
			public abstract void Save_TableRow(DataRow dr, ShareTrxField.CE_Para _Info);
			public abstract ShareTrxField.CE_Para Update_FieldName(DataRow dr);
			public abstract Appl_TableKey Get_TableKey(ShareTrxField.CE_Para _Info);
			

			public ShareTrxField.CE_Para Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
			{
				_Key = Set_TableKey(_Key);
				var rows = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
				var dr = rows.Length != 0 ? rows[0] : null;
				return Update_FieldName(dr);
			}

			public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, ShareTrxField.CE_Para _Info)
			{
				bool _Result = false;
				DataRow dr = null;
				// The passed _Key is discarded here; the table and SeekKey come only from the info
				// object.
				_Key = Get_TableKey(_Info);
				_DBLayer.SQL_Table = _Key.TableName;
				String _CRUD = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";
				try
				{
					if (_CRUD == "NEW")
					{
						dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
						Save_TableRow(dr, _Info);
							_DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
					}
					else
					{
						var _DRows = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
						if (_DRows.Length > 0)
						{
							dr = _DRows[0];
							Save_TableRow(dr, _Info);
						}
						else
						{
							dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
							Save_TableRow(dr, _Info); 
							_DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
						}
					}
					_DBLayer.CRUD_Mode = _CRUD;
					_DBLayer = _DBLayer.Default_OK(_DBLayer);
					var isUpdate = Update_DBAdapter(_DBLayer);

					if (!isUpdate)
					{
						_DBLayer.CRUD_MsgDesc = "Fail to Update...";
						_DBLayer.CRUD_Status = false;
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
