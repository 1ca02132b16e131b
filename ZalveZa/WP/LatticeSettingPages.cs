// What the lattice setting query pages (frmLatticeSetting_q, frmLatticeSettingLowerBinding_q) call and no file
// holds: their lost designer and set-up pieces (InitializeComponent, InitializePage, the open parameters they
// keep, Init, which the files show reading nothing), and the client's page style setter they call
// (ZalveZa.BaseType.UIStyles.FrmStyles.Set: the style values are in no file, the page keeps its own).
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.WP
{
    partial class frmLatticeSetting_q
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>The parameters the page was opened with.</summary>
        protected StringDict OpenQueryParams { get; set; }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "frmLatticeSetting_q";
        }

        private void InitializePage()
        {
        }

        private void Init()
        {
        }
    }

    partial class frmLatticeSettingLowerBinding_q
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>The parameters the page was opened with.</summary>
        protected StringDict OpenQueryParams { get; set; }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "frmLatticeSettingLowerBinding_q";
        }

        private void InitializePage()
        {
        }

        private void Init()
        {
        }
    }
}

namespace ZalveZa.BaseType
{
    public static class UIStyles
    {
        public static class FrmStyles
        {
            public static void Set(Control page)
            {
            }
        }
    }
}
