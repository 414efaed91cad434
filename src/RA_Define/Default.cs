using System;

namespace SolvoRio.RA_Define
{
    /// <summary>
    /// Shared defaults of the record structs.
    /// </summary>
    public class Default
    {
        /// <summary>
        /// The "not set" date that every InitValue puts in its date fields; a PostgreSQL
        /// timestamp stores it as it is.
        /// </summary>
        public static readonly DateTime DateValue = new DateTime(1900, 1, 1);
    }
}

namespace RA_Define
{
    public class RA_enum
    {
        /// <summary>
        /// Which key a container record is sought by; CT_Info.Seek_KeyType holds its name.
        /// </summary>
        public enum CT_Key
        {
            _Unknown
        }
    }
}
