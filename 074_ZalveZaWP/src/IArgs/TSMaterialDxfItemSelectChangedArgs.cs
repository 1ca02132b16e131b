/*
 * Reports a selected item by its code id, optionally with its DataRow; both are read-only.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSMaterialDxfItemSelectChangedArgs
    {
        private long _ItemNCodeID;
        private DataRow _DRItem;
        public long ItemNCodeID
        {
            get { return _ItemNCodeID; }
        }
        public DataRow DRItem
        {
            get { return _DRItem; }
        }
        /// <summary>
        /// Leaves DRItem null, so handlers must check it before use whenever this overload was
        /// called.
        /// </summary>
        public TSMaterialDxfItemSelectChangedArgs(long lItemNCodeID)
        {
            _ItemNCodeID = lItemNCodeID;
        }
        public TSMaterialDxfItemSelectChangedArgs(long lItemNCodeID, DataRow drItem)
        {
            _ItemNCodeID = lItemNCodeID;
            _DRItem = drItem;
        }
    }
}
