// The door designer control (ZalveZa.DoorDesign), whose files are lost: declared from its callers in part 074
// (TSDoorLabelToolStrip takes one); none of them calls a member of it yet.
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

        /// <summary>The view the designer draws (SM's glass item page sets it back to its default) and the size of
        /// its panel after a change (the page takes it as the window's size).</summary>
        public DoorDesignerView DrawWindow { get; } = new DoorDesignerView();

        public System.Drawing.SizeF NewSizePanel { get; set; }
    }

    /// <summary>The side a designer draws its window from, and the side it starts from.</summary>
    public class DoorDesignerView
    {
        public enDrawViewType ViewType { get; set; }
        public enDrawViewType DefaultViewType { get; set; }
    }
}
