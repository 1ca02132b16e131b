// Page 210 (user management) pieces lost with its designer files: the page's constructor and controls (the
// users in UIQuery's grdMain; below them panGroup, 40% of the page's height, holding the tab control tabControl
// whose group tab holds tableGrp with the groups' grid grdGroup), the constructors of its result adapters as the
// page creates them and of its presentations as UIQuery creates them, the toolbar adapter's (ERPToolStrip)
// constructor, and the fields the adapters use. The groups' presentation (query) lists business object 15 (the
// user groups, as 206 and the menu's 211 take them) in grdGroup through the page's query_UIOpenResult, opened
// with the users' one as the sibling UserManage opens its presentation. The files show no source for the search
// boxes (txtKeyWords, InputText): they stay unset and their handlers unjoined.
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Presentation;

namespace ZalveZa.SBBase
{
    public partial class UserManageNew
    {
        private System.ComponentModel.IContainer components;
        private Panel panGroup;
        private TabControl tabControl;
        private TabPage tabGroup;
        private TableLayoutPanel tableGrp;
        private TSDataGridViewExt grdGroup;
        private Presentation.UserManageGroup_Query query;

        public UserManageNew(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            StringDict groupParms = new StringDict();
            groupParms.Add("_BizObjID", "15");
            this.query = new Presentation.UserManageGroup_Query(groupParms, this.tableGrp.Controls);
            this.query.UIOpenResult += new UIOpenResultEventHandler(this.query_UIOpenResult);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            this.query.OpenByConfig();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panGroup = new Panel();
            this.tabControl = new TabControl();
            this.tabGroup = new TabPage();
            this.tableGrp = new TableLayoutPanel();
            this.grdGroup = new TSDataGridViewExt();
            ((System.ComponentModel.ISupportInitialize)(this.grdGroup)).BeginInit();
            this.panGroup.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGroup.SuspendLayout();
            this.tableGrp.SuspendLayout();
            this.SuspendLayout();
            this.grdGroup.AllowUserToAddRows = false;
            this.grdGroup.AllowUserToDeleteRows = false;
            this.grdGroup.Dock = DockStyle.Fill;
            this.grdGroup.Name = "grdGroup";
            this.grdGroup.ReadOnly = true;
            this.tableGrp.ColumnCount = 1;
            this.tableGrp.RowCount = 1;
            this.tableGrp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableGrp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableGrp.Controls.Add(this.grdGroup, 0, 0);
            this.tableGrp.Dock = DockStyle.Fill;
            this.tableGrp.Name = "tableGrp";
            this.tabGroup.Controls.Add(this.tableGrp);
            this.tabGroup.Name = "tabGroup";
            this.tabGroup.Text = "用户组";
            this.tabControl.Controls.Add(this.tabGroup);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.panGroup.Controls.Add(this.tabControl);
            this.panGroup.Dock = DockStyle.Bottom;
            this.panGroup.Name = "panGroup";
            this.Controls.Add(this.panGroup);
            this.Name = "UserManageNew";
            this.Load += new System.EventHandler(this.UserManageNew_Load);
            this.SizeChanged += new System.EventHandler(this.panGroupParent_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.grdGroup)).EndInit();
            this.tableGrp.ResumeLayout(false);
            this.tabGroup.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.panGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

namespace ZalveZa.SBBase.Adapter
{
    public partial class UserManageNew_Result
    {
        /// <summary>The groups' grid beside the users' grid.</summary>
        private TSDataGridViewExt grdUser;
        private TextBox txtKeyWords;
        /// <summary>The groups' presentation, whose result is the groups' list.</summary>
        public Presentation.UserManageGroup_Query GroupQuery;
        private Presentation.UserManageNew_Query UserQuery;

        public UserManageNew_Result(TSDataGridViewExt dataGrid, TableLayoutPanel tableGrp, TabControl tabControl, TSDataGridViewExt grdGroup)
            : base(dataGrid)
        {
            this.grdUser = grdGroup;
            dataGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(grdMain_DataBindingComplete_UserGroup);
            dataGrid.CellClick += new DataGridViewCellEventHandler(grdMain_CellClick);
            dataGrid.TSGridCellButtonClick += new DataGridViewCellEventHandler(grdMain_CellClick_UserManagePermission);
            grdGroup.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(grdMain_DataBindingComplete);
            grdGroup.TSGridCellButtonClick += new DataGridViewCellEventHandler(grdMain_CellClick_UserManageGroupPermission);
        }
    }

    public partial class UserManageGroup_Result
    {
        private TextBox InputText;

        public UserManageGroup_Result(TSDataGridViewExt dataGrid, Presentation.UserManageGroup_Query query, TSDataGridViewExt userGrid)
            : base(dataGrid)
        {
            dataGrid.CellClick += new DataGridViewCellEventHandler(grdMain_CellClick);
        }
    }

    public partial class UserManageNew_Button
    {
        public UserManageNew_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class UserManageNew_Query
    {
        public UserManageNew_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class UserManageGroup_Query
    {
        public UserManageGroup_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
