// The door designer control (ZalveZa.DoorDesign), whose files are lost: declared from its callers in part 074
// (TSDoorLabelToolStrip takes one; TSDrawWindowCal reads its calculation result).
using System.Windows.Forms;

namespace ZalveZa.DoorDesign
{
    public class DoorDesigner : UserControl
    {
        /// <summary>The page the designer shows (074's TSDrawWindowCal reads its calculation result).</summary>
        public DoorPage Page { get; set; }

        /// <summary>The calculation result of the page shown: its bars' material rows (DoorPage.ComputeMeterial).</summary>
        public System.Data.DataView GetCalResult()
        {
            return GetCalResult(Page);
        }

        public System.Data.DataView GetCalResult(DoorPage page)
        {
            if (page == null) return null;
            return ((DoorStructData)page.ComputeMeterial()).FrameUnitData.DefaultView;
        }
    }
}
