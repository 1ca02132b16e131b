// Page 31015 (system settings: the settings of the category chosen in the tree on the left, each saved as it is
// edited): the framework's query page over SBConfig_Query, its result SBConfig_Result over the page's grid and
// the category tree that the result fills and reads, and its toolbar SBConfig_Button.
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    public class SBConfig : UIQueryPerm
    {
        private readonly TreeView tvConfigCategory = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };

        public SBConfig(StringDict pageParms)
            : base(pageParms)
        {
            this.Controls.Add(tvConfigCategory);
            // laid out just before the grid, so the tree takes the left of the grid's room only
            this.Controls.SetChildIndex(tvConfigCategory, this.Controls.GetChildIndex(this.grdMain) + 1);
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(SBConfig_Query); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(SBConfig_Button); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new SBConfig_Result(this.grdMain, tvConfigCategory);
        }
    }
}
