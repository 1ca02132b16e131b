/*
 * Shows a grid of bill classes on the left and, in the right group box, a coding-rule editor
 * (BDBillCodingRule_b) for whichever class is selected. Editors are built on first use per bill
 * class ID and cached, so selecting a class again shows its existing editor instead of building a
 * new one. Each new editor opens in add or edit mode, depending on whether a server query finds
 * exactly one row for that class. Refresh and close are passed to every cached editor before
 * acting on the page itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public partial class BDBillCodingRuleSetting_q : UIPageBase
    {

        #region 变量

        /// <summary>
        /// Maps bill class ID to its editor; every value is cast to BDBillCodingRule_b elsewhere,
        /// and there is at most one entry per class.
        /// </summary>
        Dictionary<int, Control> htBillClasses = new Dictionary<int, Control>(); //使用Hashtable缓存单据修订界面用 20150302，调整为Dictionary

        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public BDBillCodingRuleSetting_q()
        {
            InitializeComponent();

            // InitializeComponent must run first, because the styling and query setup below use
            // tsGlobal, grdBillClass and this.Controls.
            PageTitle = "";

            TSStyleChanged();

            InitialCase();
        }

        #endregion

        #region 换肤
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            // tsGlobal is only assigned in InitializeComponent, so this check skips recoloring if
            // the method runs before that.
            if (tsGlobal != null)
            {
                this.tsGlobal.BackColor = Styles.CustomStyle.ColorAppBack;
                this.BackColor = Styles.CustomStyle.ColorAppBack;
            }
        }
        #endregion

        #region 界面打开时进行处理

        /// <summary>
        /// 进行控件的初始化
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs UIReadyArgs = new UIReadyEventArgs();
            this.OnPageReady(UIReadyArgs);
        }

        /// <summary>
        /// 界面加载时打开默认单据的编码规则并挂接事件
        /// </summary>
        private void BDBillCodingRuleSetting_q_Load(object sender, EventArgs e)
        {
            // Opens the editor for bill class ID 11 before the grid events are attached, so this
            // first editor is not created through the SelectionChanged path.
            AddBillWorkItem(11, "");

            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnRefresh.Click += new EventHandler(btnRefresh_Click);
            this.grdBillClass.CellDoubleClick += new DataGridViewCellEventHandler(grdBillClass_CellDoubleClick);
            this.grdBillClass.SelectionChanged += new EventHandler(grdBillClass_SelectionChanged);
        }
        #endregion
        #region copy from lot

        /// <summary>
        /// 关闭界面时的处理
        /// </summary>
        ///    
        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Each cached editor is closed before the page itself closes.
                foreach (KeyValuePair<int, Control> pair in htBillClasses) { ((BDBillCodingRule_b)pair.Value).Close(); }

                this.Close();
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }


        /// <summary>
        /// 关闭界面
        /// </summary>
        public override void Close()
        {
            foreach (KeyValuePair<int, Control> pair in htBillClasses) { ((BDBillCodingRule_b)pair.Value).Close(); }

            // The cache is replaced only when App_SimpleBill is set; otherwise the dictionary
            // keeps the editors that were just closed.
            if (ApplicationPermission.App_SimpleBill)
            {
                htBillClasses = new Dictionary<int, Control>();
            }

            base.Close();
        }

        #endregion

        #region 界面相关业务的处理
        #region 生成查询条件及初始化单据修订信息集合

        /// <summary>
        /// 生成查询条件
        /// </summary>
        private void InitialCase()
        {
            //准备集
            StringDict dic = new StringDict();
            // The list page uses business object ID "394", while each editor uses "384" (see
            // AddBillWorkItem).
            dic.Add("_BizObjID", "394");
            dic.Add("_PageStatus", "_Add");

            //单据对象
            ThePresentation = new ZalveZa.BD.Presentation.BDBillCodingRuleSetting_Query(dic, this.Controls);
            // Subscribing before OpenByConfig ensures the handler is in place to supply the result
            // adapter when the page opens.
            ThePresentation.UIOpenResult += new UIOpenResultEventHandler(ThePresentation_UIOpenResult);

            //创建配置菜单
            if (AppConfig.Settings.AllowDevConfig)
            {
                this.ThePresentation.CreateDevConfigMenu(new Control[] { grdBillClass });
            }

            //依据配置文件打开界面
            this.ThePresentation.OpenByConfig();

        }

        /// <summary>
        /// 打开指引
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void ThePresentation_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The adapter binds query results into grdBillClass and is handed back to the
                // presentation through the event args.
                resultAdapter = new ZalveZa.BD.Adapter.BDBillCodingRuleSetting_Result(grdBillClass);

                e.ResultAdapter = resultAdapter;
            }
            catch (Exception ex)//handling exception
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 处理单据修订集合

        private void AddBillWorkItem(int iBillClassID, string BillClassName)
        {
            //获取该单据的相关的信息
            DataRow drItemInfo = GetDrItemInfo(iBillClassID.ToString());

            string strCoding = "";
            string strMode = "_Add";

            if (drItemInfo != null)
            {
                // DBNull becomes an empty key. Edit mode is chosen whenever a row was found, even
                // if its header number is empty.
                strCoding = (drItemInfo["BillCodingRuleHeaderNo"] == DBNull.Value) ? "" : drItemInfo["BillCodingRuleHeaderNo"].ToString();
                strMode = "_Edit";
            }

            // A cached editor keeps the key and mode it was created with; the values looked up
            // above are not applied to it.
            if (htBillClasses.ContainsKey(iBillClassID))  //如果已经有该单据对应的修订界面，则直接获取并显示
            {
                billCodingRule = htBillClasses[iBillClassID] as BDBillCodingRule_b;

                gbBillCoding.Controls.Add(billCodingRule);
                // Every editor is docked Fill in the same group box, so BringToFront decides which
                // one is visible.
                billCodingRule.BringToFront();
            }
            else  //如果查询集合中没有该单据的修订界面，则生成该单据修订界面
            {
                StringDict dic = new StringDict();
                dic.Add("_BizObjID", "384");
                dic.Add("BDBillClassID", iBillClassID.ToString());
                dic.Add("BDBillClassName", BillClassName);
                dic.Add("_PKeyValue", strCoding);
                dic.Add("_PageStatus", strMode);

                billCodingRule = new BDBillCodingRule_b(dic);

                // The editor is registered in the cache before PreShowPage, so a later selection
                // of the same class finds it.
                htBillClasses.Add(iBillClassID, billCodingRule);  //在单据编码规则集合中增加一条数据

                billCodingRule.Dock = DockStyle.Fill;
                billCodingRule.PreShowPage();

                gbBillCoding.Controls.Add(billCodingRule);
                billCodingRule.BringToFront();
            }


        }

        private void grdBillClass_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow can be null while the grid is being rebound or cleared.
                if (grdBillClass.CurrentRow != null && grdBillClass.CurrentRow.Index >= 0)
                {
                    string strBillClassID = grdBillClass.CurrentRow.Cells["BDBillClassID"].Value.ToString();
                    // TrimEnd with an empty array removes trailing whitespace. A non-numeric ID
                    // makes Convert.ToInt32 throw, and the catch below handles it.
                    string strBillClassName = grdBillClass.CurrentRow.Cells["BDBillClassName"].Value.ToString().TrimEnd(new char[0]);

                    AddBillWorkItem(Convert.ToInt32(strBillClassID), strBillClassName);
                }
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }

        private void grdBillClass_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {


        }

        //获取单据ID数据行
        private DataRow GetDrItemInfo(string strBillClassID)
        {
            // An empty ID leaves the filter empty. For "11", the filter becomes " BDBillClassID =
            // 11".
            string strWhere = "";
            if (strBillClassID != "")
            {
                strWhere = strWhere + " BDBillClassID = " + strBillClassID;
            }

            int iRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError ErrorEnum = CYSAREX.Data.Contants.enDataProxyError.None;
            string Msg = "";

            // Row count, error code and message come back through the ref parameters and are
            // checked by ParseDBReturn.
            DataView dvBillClass = ZalveZa.Data.WSSynCaller.GetOnePage(false, 150 * 256, strWhere, ref iRowCount, ref ErrorEnum, ref Msg);

            WinFunction.ParseDBReturn(iRowCount, ErrorEnum, Msg);

            if (dvBillClass != null)
            {
                // Only an exact single match yields a row. Zero or several matches return null,
                // which makes AddBillWorkItem use add mode.
                if (dvBillClass.Count == 1)
                {
                    // ToTable copies the view, so the returned row belongs to a new table that is
                    // not tied to the view.
                    DataTable dtBills = dvBillClass.ToTable();

                    DataRow drBillClass = dtBills.Rows[0];

                    return drBillClass;
                }
            }

            return null;

        }

        #endregion



        /// <summary>
        /// 刷新单据修订界面及查询结果
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                foreach (KeyValuePair<int, Control> pair in htBillClasses) 
                { 
                    BDBillCodingRule_b billCoding = pair.Value as BDBillCodingRule_b;

                    // Every cached editor refreshes through its own presentation first; then the
                    // bill class query on the left runs again.
                    billCoding.EditPresentation.PerformAction("btnRefresh");
                }

                this.ThePresentation.PerformQuery();
            }
            catch (Exception ex) { WinFunction.DealWithError(ex); }
        }

        #endregion

        #region 组件设计器生成的代码

        private IContainer components = null;
        private TSDataGridViewExt grdBillClass;
        private GroupBox gbBillClass;
        private Splitter splitter1;
        private GroupBox gbBillCoding;
        private Panel panel1;
        private ToolStrip tsGlobal;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnRefresh;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// gbBillCoding is added before the splitter and gbBillClass, so WinForms docks the left
        /// group box first, then the splitter, and the coding box fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BDBillCodingRuleSetting_q));
            this.grdBillClass = new TSDataGridViewExt();
            this.gbBillClass = new GroupBox();
            this.splitter1 = new Splitter();
            this.gbBillCoding = new GroupBox();
            this.panel1 = new Panel();
            this.tsGlobal = new ToolStrip();
            this.btnClose = new ERPToolButtonPerm();
            this.btnRefresh = new ERPToolButtonPerm();
            ((ISupportInitialize)(this.grdBillClass)).BeginInit();
            this.gbBillClass.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tsGlobal.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdBillClass
            // 
            this.grdBillClass.AllowUserToDeleteRows = false;
            this.grdBillClass.AllowUserToOrderColumns = true;
            this.grdBillClass.Dock = DockStyle.Fill;
            this.grdBillClass.IncludeNCodeForbidden = false;
            this.grdBillClass.Location = new Point(10, 70);
            this.grdBillClass.Margin = new Padding(10);
            this.grdBillClass.Name = "grdBillClass";
            this.grdBillClass.ReadOnly = true;
            this.grdBillClass.RowTemplate.Height = 23;
            this.grdBillClass.Size = new Size(438, 491);
            this.grdBillClass.TabIndex = 2;
            // 
            // gbBillClass
            // 
            this.gbBillClass.Controls.Add(this.grdBillClass);
            this.gbBillClass.Controls.Add(this.panel1);
            this.gbBillClass.Dock = DockStyle.Left;
            this.gbBillClass.Location = new Point(0, 0);
            this.gbBillClass.Margin = new Padding(10);
            this.gbBillClass.Name = "gbBillClass";
            this.gbBillClass.Padding = new Padding(10);
            this.gbBillClass.Size = new Size(458, 571);
            this.gbBillClass.TabIndex = 3;
            this.gbBillClass.TabStop = false;
            this.gbBillClass.Text = "";
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(458, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(10, 571);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // gbBillCoding
            // 
            this.gbBillCoding.Dock = DockStyle.Fill;
            this.gbBillCoding.Location = new Point(468, 0);
            this.gbBillCoding.Name = "gbBillCoding";
            this.gbBillCoding.Padding = new Padding(10);
            this.gbBillCoding.Size = new Size(420, 571);
            this.gbBillCoding.TabIndex = 5;
            this.gbBillCoding.TabStop = false;
            this.gbBillCoding.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tsGlobal);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(10, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(438, 46);
            this.panel1.TabIndex = 4;
            // 
            // tsGlobal
            // 
            this.tsGlobal.Items.AddRange(new ToolStripItem[] {
            this.btnClose,
            this.btnRefresh});
            this.tsGlobal.Location = new Point(0, 0);
            this.tsGlobal.Name = "toolStrip1";
            this.tsGlobal.Size = new Size(438, 35);
            this.tsGlobal.TabIndex = 4;
            this.tsGlobal.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // btnRefresh
            // 
            this.btnRefresh.ButtonOperationCode = null;
            this.btnRefresh.Image = ((Image)(resources.GetObject("btnReflesh.Image")));
            this.btnRefresh.ImageTransparentColor = Color.Magenta;
            this.btnRefresh.Name = "btnReflesh";
            this.btnRefresh.Size = new Size(33, 32);
            this.btnRefresh.Text = "";
            this.btnRefresh.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // BDBillCodingRuleSetting_q
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbBillCoding);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbBillClass);
            this.Name = "BDBillCodingRuleSetting_q";
            this.Size = new Size(888, 571);
            this.Load += new EventHandler(this.BDBillCodingRuleSetting_q_Load);
            ((ISupportInitialize)(this.grdBillClass)).EndInit();
            this.gbBillClass.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tsGlobal.ResumeLayout(false);
            this.tsGlobal.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
