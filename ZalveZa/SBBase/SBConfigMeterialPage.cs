// Page 233 (SBConfigMeterial_q, the materials configured for the staff's accessories): the pieces lost with its
// designer part: its (StringDict) constructor as the factory calls it, which makes the material tree (ticked
// categories, handed to its result adapter) beside the grid and lays the page out with the file's own layout
// method; SetConfigState, which the result calls after saving (1: some category ticked, 0: none) and whose
// body is lost: nothing in the files reads the state.
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public partial class SBConfigMeterial_q
    {
        public SBConfigMeterial_q(StringDict pageParms)
            : base(pageParms)
        {
            this.treeView1 = new TreeView();
            this.treeView1.Name = "treeView1";
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = DockStyle.Left;
            this.treeView1.Width = 200;
            this.Controls.Add(this.treeView1);
            WindowsFormsApplication1_Form1_New();
        }

        internal void SetConfigState(int iState)
        {
        }
    }
}
