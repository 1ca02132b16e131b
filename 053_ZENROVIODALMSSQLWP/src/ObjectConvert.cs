using System;

namespace ZENROVIO.BLL
{
    /// <summary>The conversion DALWPFactorySeries.8 calls on a cell value.</summary>
    internal static class ObjectConvert
    {
        public static int ToC32(this object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
