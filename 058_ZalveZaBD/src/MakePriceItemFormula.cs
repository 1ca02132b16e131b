/*
 * Stores an item ID; gzv(this) runs first, while nCodeItemID is still zero.
 */
using System;

namespace ZalveZa.BD
{
    public partial class MakePriceItemFormula
    {
        private Int64 nCodeItemID;

        public MakePriceItemFormula(Int64 lngNCodeItemID)
        {
            u.ba.ytt();
            gzv(this);
            nCodeItemID = lngNCodeItemID;
        }
    }
}
