/*
 * Keeps an item ID and a new door parameter string for building a door price formula.
 */
using System;

namespace ZalveZa.BD
{
    /// <summary>
    /// 生成门价格公式
    /// </summary>
    public partial class MakeBOMDoorAddPriceFormula
    {
        public MakeBOMDoorAddPriceFormula(Int64 lngNCodeItemID, string strDoorParmStringNew)
        {
            u.ba.ytt();
            // This is called before both fields are set, so it sees them still at zero and null.
            gzl(this);
            nCodeItemID = lngNCodeItemID;
            doorParmStringNew = strDoorParmStringNew;
        }

        private System.Int64 nCodeItemID;

        private string doorParmStringNew;
    }
}
