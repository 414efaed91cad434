using System;

namespace SolvoRio.Library.BaseClass
{
    /// <summary>
    /// The key of one table record, as the adapters seek it.
    /// </summary>
    public struct Appl_TableKey
    {
        public string TableName;

        /// <summary>
        /// Filter of the record, valid both as a DataTable.Select expression and as an SQL where
        /// clause, for example "Job_No = 'J1'".
        /// </summary>
        public string SeekKey;

        /// <summary>
        /// The select statement that loads the record's rows.
        /// </summary>
        public string Select_Records;

        /// <summary>
        /// "CTNO" or "GUID": which key the container adapters seek by.
        /// </summary>
        public string Type;

        /// <summary>
        /// Returns the key with Select_Records made from TableName and SeekKey.
        /// </summary>
        public Appl_TableKey Set_KeyValue(Appl_TableKey _Key)
        {
            _Key.Select_Records = "Select * from " + _Key.TableName + " where " + _Key.SeekKey;
            return _Key;
        }
    }
}
