// A door parameter group's parameters (page 30012, BDParmGoupDetail_q, as CM's parameter-group tree opens it with
// "_BizObjID=10032&DoorParmGroupHeaderID=<id>"): the page's (StringDict) constructor and the lost fields of the page
// and of its result adapter, typed from their use. Under the list the page shows the parameters the group does not
// hold (double-click adds one) beside the group's layout, which CM's bill parameter panel edits (it reads a group's
// parameters by DoorParmGroupHeaderID).
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM
{
    public partial class BDParmGoupDetail_q
    {
        private Panel swptabSubject;
        private ListView lvwSubjectGroup;
        private ZalveZa.CM.ParmModule.TSBillParmPanelEx tsbpnlEx;

        /// <summary>The parameters the query presentation is made with: the page's.</summary>
        private StringDict queryContext
        {
            get { return PageParms; }
        }

        public BDParmGoupDetail_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.lvwSubjectGroup = new ListView();
            this.lvwSubjectGroup.View = View.Details;
            this.lvwSubjectGroup.FullRowSelect = true;
            this.lvwSubjectGroup.Columns.Add("参数编码", 100);
            this.lvwSubjectGroup.Columns.Add("参数名称", 120);
            this.lvwSubjectGroup.Dock = DockStyle.Left;
            this.lvwSubjectGroup.Width = 240;
            this.tsbpnlEx = new ZalveZa.CM.ParmModule.TSBillParmPanelEx(pageParms);
            this.tsbpnlEx.Dock = DockStyle.Fill;
            this.tsbpnlEx.TSPanelParmHeightChanged += tsbpnlEx_TSPanelParmHeightChanged;
            this.swptabSubject = new Panel();
            this.swptabSubject.Dock = DockStyle.Bottom;
            this.swptabSubject.Height = 200;
            this.swptabSubject.Controls.Add(this.tsbpnlEx);
            this.swptabSubject.Controls.Add(this.lvwSubjectGroup);
            this.Controls.Add(this.swptabSubject);
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class BDParmGoupDetail_Result
    {
        /// <summary>The group's layout editor.</summary>
        private ZalveZa.CM.ParmModule.TSBillParmPanelEx editor;
        /// <summary>The parameters the group does not hold.</summary>
        private ListView lstBlackHide;
        /// <summary>The group lines whose formula or use type changed since the last save.</summary>
        private List<long> listUpdate = new List<long>();
        private BDParmGoupDetail_Query m_oQueryModule;

        public BDParmGoupDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Control subject, ZalveZa.CM.ParmModule.TSBillParmPanelEx parmEditor)
            : this(dataGrid)
        {
            this.editor = parmEditor;
            foreach (Control ctl in subject.Controls)
            {
                if (ctl is ListView)
                {
                    this.lstBlackHide = (ListView)ctl;
                }
            }
            this.editor.TSDesignControlRemoved += ctlParmLocation_TSDesignControlRemoved;
            this.lstBlackHide.DoubleClick += kryptonLabel1_DoubleClick;
            this.grdMain.CellPromptBizObjCreated += grdMain_CellPromptBizObjCreated;
            this.grdMain.CellValueChanged += grdDetail_CellValueChanged;
            this.grdMain.CellBeginEdit += grdMain_CellBeginEdit;
        }
    }
}
