/*
 * Holds public fields for a code string, its item ID, three nullable int IDs and a nullable
 * decimal rate. The constructor gives every field an empty or zero starting value.
 */
using System.Runtime.CompilerServices;

namespace ZalveZa.IM.ExcelImportStock
{
    public class VerifyNCodeParam
    {
        #region NCode

        public string NCode;

        #endregion
        #region NCodeItemID

        public long NCodeItemID;

        #endregion
        #region UOMID

        public int? UOMID;

        #endregion
        #region SndUOMID

        public int? SndUOMID;

        #endregion
        #region StockBillUOMID

        public int? StockBillUOMID;

        #endregion
        #region ItemSndUOMRate

        public decimal? ItemSndUOMRate;

        #endregion
        #region VerifyNCodeParam

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VerifyNCodeParam()
        {
            NCode = string.Empty;
            NCodeItemID = 0;
            // The nullable fields start at 0, not null, so HasValue is true on a fresh instance; a
            // null can only come from a later assignment.
            UOMID = 0;
            SndUOMID = 0;
            StockBillUOMID = 0;
            ItemSndUOMRate = 0;
        }

        #endregion

    }
}
