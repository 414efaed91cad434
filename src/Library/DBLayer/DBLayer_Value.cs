using System;
using System.Data;
using SQL_DBLayer;

namespace SolvoRio.Library.DBLayer
{
    /// <summary>
    /// The connection, the loaded DataSet and the status of the last save, handed by ref
    /// through the adapters.
    /// </summary>
    public struct DBLayer_Value
    {
        public SQL_Connect DBConnect;
        public DataSet DBDataset;

        /// <summary>
        /// The DataSet table that the existence check loads and the update writes.
        /// </summary>
        public string SQL_Table;

        /// <summary>
        /// "NEW" or "EDIT", as the last save found the record.
        /// </summary>
        public string CRUD_Mode;
        public string CRUD_MsgDesc;
        public bool CRUD_Status;

        /// <summary>
        /// Returns _DBLayer with the status set to success and the message cleared; the mode is
        /// kept.
        /// </summary>
        public DBLayer_Value Default_OK(DBLayer_Value _DBLayer)
        {
            _DBLayer.CRUD_Status = true;
            _DBLayer.CRUD_MsgDesc = "";
            return _DBLayer;
        }

        /// <summary>
        /// Returns _DBLayer with the status set to failure and _MsgDesc as its message.
        /// </summary>
        public DBLayer_Value Update_Fail(DBLayer_Value _DBLayer, string _MsgDesc)
        {
            _DBLayer.CRUD_Status = false;
            _DBLayer.CRUD_MsgDesc = _MsgDesc;
            return _DBLayer;
        }
    }
}
