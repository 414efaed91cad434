using System;
using System.Data;
using SolvoRio.Library.BaseClass;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_SQL.BaseClass
{
    /// <summary>
    /// Base of the record adapters: the caller's subclass supplies the table key, and this class
    /// checks for the record and writes the loaded table back to the database.
    /// </summary>
    public abstract class Record_Adapter
    {
        /// <summary>
        /// Fills TableName, SeekKey and Select_Records of the caller's key.
        /// </summary>
        public abstract Appl_TableKey Set_TableKey(Appl_TableKey _Key);

        /// <summary>
        /// Loads _Key.Select_Records into the DataSet table named by _DBLayer.SQL_Table and
        /// returns whether a row there matches _Key.SeekKey.
        /// </summary>
        public bool Check_RecordExist(Appl_TableKey _Key, ref DBLayer_Value _DBLayer)
        {
            bool _Result = _DBLayer.DBConnect.GetTableRecords(_DBLayer.SQL_Table, _Key.Select_Records, ref _DBLayer.DBDataset);

            if (_Result == true)
            {
                _Result = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey).Length > 0;
            }

            return _Result;
        }

        /// <summary>
        /// Writes the changes of the DataSet table named by _DBLayer.SQL_Table to the database.
        /// Returns false when the DataSet holds no such table; a database error is thrown.
        /// </summary>
        public bool Update_DBAdapter(DBLayer_Value _DBLayer)
        {
            if (_DBLayer.DBDataset == null || !_DBLayer.DBDataset.Tables.Contains(_DBLayer.SQL_Table))
            {
                return false;
            }

            _DBLayer.DBConnect.UpdateTableRecords(_DBLayer.SQL_Table, _DBLayer.DBDataset);
            return true;
        }
    }
}
