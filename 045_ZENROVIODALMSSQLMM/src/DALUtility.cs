using System;

namespace ZENROVIO
{
    /// <summary>The value conversions DALMMBOMHeaderCal.9 makes on door parameter values given as text.</summary>
    internal static class DALUtility
    {
        /// <summary>A number other than 0 is 1; otherwise the text read as a boolean.</summary>
        public static byte BooltoByte(string value)
        {
            decimal number;
            if (decimal.TryParse(value, out number)) return (byte)(number != 0 ? 1 : 0);
            return (byte)(Convert.ToBoolean(value) ? 1 : 0);
        }

        public static decimal ObjectTodecimal(object value)
        {
            return value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
        }

        /// <summary>The text read as a date; text that is no date gives DateTime's default.</summary>
        public static DateTime TryToDate(string value)
        {
            DateTime date;
            DateTime.TryParse(value, out date);
            return date;
        }
    }
}

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>The value type of a door parameter (its DoorParmDBType): nvarchar, byte, bigint, decimal(38,4), datetime.</summary>
    internal enum SingleExtendParameterTypeEnum
    {
        sdString = 0,
        sdBool = 1,
        sdBigint = 2,
        sdDecimal = 3,
        sdDateTime = 4
    }
}

namespace ZENROVIO.DataLibrary { }
