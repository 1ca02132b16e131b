using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase_Perm
{
    // The constructors and fields UIQueryPromptReturn.cs uses and no file declares, typed from their use
    // there. Its designer code creates gbSelected but not grdSelected, the picked-rows grid the result
    // adapter fills (UIQueryPromptReturn_Result): the constructor puts it in gbSelected.
    public partial class UIQueryPromptReturn
    {
        private System.ComponentModel.IContainer components;
        private TSSpeedQuery TSSpeedQuery;
        private bool isSpeedQueryEnabled;
        private string grdMainLastSearchText = "";
        private DataGridViewCell grdMainLastSearchCell;
        private GroupBox gbSelected;
        private SplitContainer splitConGrid;
        private TSDataGridView grdSelected;

        public UIQueryPromptReturn() : this((StringDict)null)
        {
        }

        public UIQueryPromptReturn(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
            this.grdSelected = new TSDataGridView();
            this.grdSelected.Dock = DockStyle.Fill;
            this.gbSelected.Controls.Add(this.grdSelected);
        }
    }
}
