using System;

namespace CYSAREX.DWPUB.BLL
{
    /// <summary>
    /// A value of one of the database's domain types (t_BigID, t_nDesc ...), as every BLL and DAL method
    /// takes it and as a TSDbParameter carries it to the database and back.
    /// </summary>
    public interface ITSDbType
    {
        /// <summary>The value as the database takes it: DBNull.Value when there is none.</summary>
        object DbValue { get; }

        /// <summary>The .NET type of the value (long for t_BigID, string for t_nDesc ...).</summary>
        Type ValueType { get; }

        /// <summary>Sets the value from a database value (DBNull or null -> no value), converting it.</summary>
        void SetValueWithObject(object value);
    }
}
