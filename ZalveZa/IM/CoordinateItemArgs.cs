using System;
using ZalveZa.IM.Enums;

namespace ZalveZa.IM
{
    /// <summary>
    /// The coordinate item a user picked on the purchase material control chart (061 CoordinateItem,
    /// CoordinateCollection, PurchaseMeterialControl_q): its kind, and the stock status of the
    /// quadrant it sits in, set by the collection before passing it on.
    /// </summary>
    public class CoordinateItemArgs : EventArgs
    {
        public CoordinateItemArgs(CoorItemType itemType)
        {
            this.ECoorItemType = itemType;
        }

        public CoorItemType ECoorItemType { get; set; }

        public CoorStockStatus ECoorStockStatus { get; set; }
    }
}
