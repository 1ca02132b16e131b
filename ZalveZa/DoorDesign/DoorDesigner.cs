// The door designer control (ZalveZa.DoorDesign), whose files are lost: declared from its callers in part 074
// (TSDoorLabelToolStrip takes one); none of them calls a member of it yet.
using System.Windows.Forms;

namespace ZalveZa.DoorDesign
{
    public class DoorDesigner : UserControl
    {
    }
}
