/*
 * Carries a dimension type and a cell value type together as one event payload. Both are read and
 * written through public properties.
 */
using ZalveZa.IM.Enums;

namespace ZalveZa.IM.IEventArgs
{
    public class DisplayTypeChangedEventArgs
    {
        private DimenType eDimenType;
        private CellValueType eCellValueType;
        public CellValueType ECellValueType
        {
            get { return eCellValueType; }
            set { eCellValueType = value; }
        }
        public DimenType EDimenType
        {
            get { return eDimenType; }
            set { eDimenType = value; }
        }

        /// <summary>
        /// The constructor routes both values through the setters, so the object is complete once
        /// built.
        /// </summary>
        public DisplayTypeChangedEventArgs(DimenType mDimenType, CellValueType mCellValueType)
        {
            EDimenType = mDimenType;
            ECellValueType = mCellValueType;
        }
    }
}
