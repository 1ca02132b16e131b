/*
 * Describes a product by BOMDoorHeaderID and NCodeItemID, with an optional item type chosen by
 * constructor overload. The ids and type are read-only, while ItemNCodeName and ProductImage have
 * setters so they can be filled in after construction.
 */
using ZalveZa.CM.Controls;

namespace ZalveZa.CM.Args
{
    public class TSCMProductArgs
    {
        /// <summary>
        /// This overload leaves ItemType at 0, the int default, so a handler cannot tell it apart
        /// from an explicit type of 0.
        /// </summary>
        public TSCMProductArgs(long lBOMDoorHeaderID, long lNCodeItemID) { this._BOMDoorHeaderID = lBOMDoorHeaderID; this._NCodeItemID = lNCodeItemID; }
        public TSCMProductArgs(long lBOMDoorHeaderID, long lNCodeItemID,int iItemType) { this._NCodeItemID = lNCodeItemID; this._BOMDoorHeaderID = lBOMDoorHeaderID; this._ItemType = iItemType; }

        private long _BOMDoorHeaderID;
        public long BOMDoorHeaderID
        {
            get { return _BOMDoorHeaderID; }
        }

        private long _NCodeItemID;
        public long NCodeItemID
        {
            get { return _NCodeItemID; }
        }

        private int _ItemType;
        public int ItemType
        {
            get { return _ItemType; }
        }

        /// <summary>
        /// Neither constructor sets this name or ProductImage, so both stay null until a caller
        /// assigns them.
        /// </summary>
        private string _ItemNCodeName;
        public  string ItemNCodeName
        {
            get { return  _ItemNCodeName; }
            set { _ItemNCodeName = value; } 
        }

        private System.Drawing.Image _ProductImage;
        public System.Drawing.Image ProductImage
        {
            get { return _ProductImage; }
            set { _ProductImage = value; }
        }
    }
}
