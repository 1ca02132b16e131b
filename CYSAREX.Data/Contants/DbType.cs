using System;
using System.Collections.Generic;

namespace CYSAREX.Data.Contants
{
    /// <summary>
    /// The database's domain types (t_BigID, t_nDesc, t_Qty ...) as the client's field configuration
    /// names them in its DataType column.
    /// </summary>
    public static class DbType
    {
        private static readonly Dictionary<string, Type> systemTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "t_BigID", typeof(long) }, { "t_ID", typeof(int) }, { "t_SmallID", typeof(short) },
            { "t_Status", typeof(byte) }, { "t_Bool", typeof(byte) },
            { "t_Qty", typeof(decimal) }, { "t_Amount", typeof(decimal) }, { "t_Price", typeof(decimal) },
            { "t_Float", typeof(decimal) }, { "t_Discount", typeof(decimal) },
            { "t_DTSmall", typeof(DateTime) }, { "t_DT", typeof(DateTime) },
            { "t_Image", typeof(byte[]) },
            { "bigint", typeof(long) }, { "int", typeof(int) }, { "smallint", typeof(short) }, { "tinyint", typeof(byte) },
            { "bit", typeof(bool) }, { "decimal", typeof(decimal) }, { "numeric", typeof(decimal) }, { "money", typeof(decimal) },
            { "float", typeof(double) }, { "real", typeof(float) },
            { "datetime", typeof(DateTime) }, { "smalldatetime", typeof(DateTime) }, { "date", typeof(DateTime) },
            { "image", typeof(byte[]) }, { "varbinary", typeof(byte[]) }, { "uniqueidentifier", typeof(Guid) }
        };

        /// <summary>The .NET type of a column of the named type; text types (t_nDesc, t_Code ...) are string.</summary>
        public static Type GetSystemType(string typeName)
        {
            Type t;
            if (typeName != null && systemTypes.TryGetValue(typeName.Trim(), out t)) return t;
            return typeof(string);
        }

        /// <summary>Decimal places of the named type: 0 for whole numbers, -1 where not known or not a number.</summary>
        public static int GetSqlDbTypeScale(string typeName)
        {
            Type t = GetSystemType(typeName);
            if (t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(byte)) return 0;
            return -1;
        }
    }
}
