/*
 * Builds an editing page for a BOM door header and the formula parameters attached to it. The
 * constructor reads the item and header IDs from the page parameters and builds a header presenter
 * that renders into this page's field panel and toolbar. It then adds a parameter panel, a
 * right-hand formula-parameter pane with its splitter, and a floating move panel that later hosts
 * the formula calculation editor. That editor is created the first time it is opened and reused
 * after that. Opening it and closing it move the splitter, the parameter grid's read-only state
 * and the panel's z-order together, and TSSave is the state the grid returns to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Controls.NewFormulaModule;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM.Controls;
using ZalveZa.Controls;


namespace ZalveZa.SM
{
    public partial class frmEditItem : UIPageBase
    {
        
        #region 变量定义
        /// <summary>
        /// Item ID parsed from the "ItemNCodeID" page parameter in the constructor.
        /// </summary>
        public long mlItemNCodeID;
        /// <summary>
        /// Header ID parsed from "BOMDoorHeaderID". While it is 0, ShowFormulaModule refuses to
        /// open the formula editor.
        /// </summary>
        private long mlBomDoorHeaderID = 0;
        /// <summary>
        /// Unlike the later formula controls, this field is not assigned anywhere in this file.
        /// </summary>
        private TSTabFormula tsTabFormula;
        /// <summary>
        /// Refers to the same dictionary passed to the constructor, so entries added through it are
        /// also seen by components built later from pageParms.
        /// </summary>
        private StringDict mobjPageParms;
        private TSBillParmPanelEx tsHWorkParmPanel;
        private long mlPKeyValue;
        private string mstrPKeySeq;
        private int mintSequenceLenth;
        private DataView mdvBomDetail;
        private long mlBOMDoorHeaderID;
        private long mlBOMDoorHeaderIDSource;
        /// <summary>
        /// Holds the comma-separated "_PKeyValueSeq" page parameter split into separate entries. It
        /// stays empty when that key is absent.
        /// </summary>
        private List<string> mlistFormulaCode;
        private ZalveZa.SM.Controls.SplitterExt tsSplitter;
        private TSAutoPanel tsapBase;
        private ZalveZa.UIControl.TSMovePanel tsmpFormula;
        private Button btnGetCode;
        private FormulaParm tswpFormulaParm;
        private NewFormulaModuleMain tswpFormulaHelper;
        /// <summary>
        /// Read-only state that the formula-parameter grid returns to when the formula editor
        /// closes. It is also passed to the editor when the editor is created.
        /// </summary>
        private bool TSSave = false;
        private string msgSave;
        private string msgDelete;
        private string msgPreviewScheme;
        private string FormulaParmText;
        private string ControlsEnableText;
        private string msgCloseHint;
        #endregion

        #region TSShortcutToolKit变量
        private IContainer components;
        private ZalveZa.Controls.ERPToolStrip tstERPKit;
        private ERPToolButtonPerm erpToolButtonPerm6;
        private ERPToolButtonPerm tstbSave;
        private ERPToolButtonPerm erpToolButtonPerm7;
        private Panel panel1;
        private ERPToolButtonPerm tstbClearFormulaParm;
        private ERPToolButtonPerm tstbNew;
        private ToolStripSeparator tstSeparator;
        private ERPToolButtonPerm tstbUpdateFormula;
        private ToolStripSeparator toolStripSeparator1;
        private ERPToolButtonPerm tstbFormulaQuery;
        private ERPToolButtonPerm tstbColseEditPage;
        private AutoSizePanel autoSizePanelEx;
        private Panel pnlLeft;
        private AutoSizePanel autoSizePanelEx3;
        private GroupBox gbExpandHand;
        private TSPicture tsPictureFormulaQuery;
        private Panel pnlMain;

        #endregion

        #region tsFormulaParm 变量
        private AutoPanel tsAutoPanel1;
        private LinkLabel llbHide;
        private TSEditor tsTxtFormulaCoding;
        private TSEditor tsTxtFormulaName;
        private TSEditor tstTxtDescription;
        private TSEditor tsTxtItemName;
        private TSEditor tstTxtItemNCode;
        private Label label1;
        private TSCheckBox tschkEnableFormula;
        private TSEditor tsTxtSAPMaterialNCode;
        private TSEditor tsTxtSAPMaterialName;
        private ERPToolButtonPerm tsTxtns;
        private TSCheckBox tschkAutoClear;
        private ITSEditorNew tsTxtWpRealFeq;
        private TSEditor tstTxtBasicTypeName;
        #endregion

        #region tsFormulaParm 变量
        private TSEditor tstRataio;
        private ERPToolButtonPerm erpToolButtonPerm1;
        private ERPToolButtonPerm erpToolButtonPerm2;
        private ToolStripSeparator toolStripSeparator2;
        private ERPToolButtonPerm erpToolButtonPerm3;
        private ERPToolButtonPerm erpToolButtonPerm4;
        private ToolStripSeparator toolStripSeparator3;
        private LinkLabel llShowLeft;
        private ERPToolButtonPerm erpToolButtonPerm5;
        private TSEditor tsmRataio;
        private TSEditor tsmMinRatio;
        private TSEditor tsmMaxRatio;
        private TSEditor tsmWPPicture;
        private Label lblNewClac;
        private TSEditor tsmNormalRatio;
        #endregion

        #region 构造函数

        public frmEditItem(ZalveZa.BaseType.StringDict pageParms)
        {
            string[] strKeyListValue = null;

            InitializeComponent();

            #region 设置提示信息
            msgSave = "";
            msgDelete = "";
            msgPreviewScheme = "";
            FormulaParmText = "";
            ControlsEnableText = "";
            msgCloseHint = "";
            #endregion

            this.SuspendLayout();
            InitPageStyle();
            InitPageParms();

            #region 实例化单头

            //单头类
            pageParms.Add("_PKeyValue", pageParms["BOMDoorHeaderID"]);
            // The presenter receives pageParms after "_PKeyValue" has been added, so it opens the
            // same header that BOMDoorHeaderID names.
            mfbmBOMDoorHeaderMain = new ZalveZa.SM.Presentation.MMBOMDoorHeader_Edit(pageParms, Controls);
            // These two handlers give the presenter its field panel and its button strip. They are
            // attached before Initialize, which is the point where the presenter asks for them.
            mfbmBOMDoorHeaderMain.TSOpenField += new UIOpenFieldEventHandler(tsgvBomDoorHeader_TSOpenField);
            mfbmBOMDoorHeaderMain.TSOpenButton += new UIOpenButtonEventHandler(tsFormulaParm_TSOpenButton);
            // Automatic query is turned off before Initialize, and the header data is loaded
            // explicitly by LoadHeaderData once the IDs below are parsed.
            mfbmBOMDoorHeaderMain.AutoQuery = false;
            mfbmBOMDoorHeaderMain.Initialize();
            #endregion

            #region 从pageParms中获取参数

            mobjPageParms = pageParms;

            // Convert.ToInt64 throws a FormatException if the parameter is not a numeric string.
            mlItemNCodeID = Convert.ToInt64(mobjPageParms["ItemNCodeID"]);

            //取出BomDoorHeaderID
            mlBomDoorHeaderID = Convert.ToInt64(mobjPageParms["BOMDoorHeaderID"]);
            #endregion

            // This call comes after both IDs are set, so loading and toolbar setup see the parsed
            // values.
            LoadHeaderData();
            InitToolBar();

            #region 将画面上控件加入权限控制
            new PerformVerifyPermission(tstERPKit, 10016); 
            #endregion

            #region 根据屏幕工作区设置页面大小
            this.Location = new Point(0, 0);
            // The page fills the primary working area minus a 50-pixel width and 100-pixel height
            // margin. For example, 1920x1040 gives 1870x940.
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 50;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
            #endregion

            tsTxtWpRealFeq.ListColumns.Clear();
            tsTxtWpRealFeq.ListColumns.Add("NCode");

            tsTxtWpRealFeq.ListColumns.Add("fTVItemName");
            tsTxtWpRealFeq.ReadOnly = false;

            tsmWPPicture.ReadOnly = false;
            tsmWPPicture.ListColumns.Clear();
            tsmWPPicture.ListColumns.Add("BOMDoorWPPictureName");

            // The save button starts hidden and is shown only when tsmMaxRatio holds 4 (see
            // tsmMaxRatio_ValueChanged).
            tstbSave.Visible = false;

            // mobjPageParms is the same object as pageParms, so this entry is present when
            // TSBillParmPanelEx is constructed from pageParms below.
            mobjPageParms.Add(u.bg.BillExtStpye, u.bg.BillExtStpyeValue);

            tsmMinRatio.ListColumns.Clear();
            tsmMinRatio.ListColumns.Add("ProjectName");

            tsmNormalRatio.ListColumns.Clear();
            tsmNormalRatio.ListColumns.Add("ProgramName");

            #region 实例化单据组件

            tsHWorkParmPanel = new ZalveZa.SM.ParmModule.TSBillParmPanelEx(pageParms);
            tsHWorkParmPanel.TSPanelParmHeightChanged += new TSBillParmPanelEx.TSPanelParmHeightChangedEventHandler(tsHWorkParmPanel_TSPanelHeightChanged);
            tsHWorkParmPanel.Dock = DockStyle.Fill;
            // The parameter panel is read-only whenever mintSequenceLenth is non-zero at this
            // point.
            tsHWorkParmPanel.ReadOnly = mintSequenceLenth != 0;
            pnlLeft.Controls.Add(tsHWorkParmPanel);
            tsHWorkParmPanel.LoadRowsData();

            this.tsmpFormula = new ZalveZa.UIControl.TSMovePanel();
            // The move panel starts at a height of 10. ShowFormulaModule resizes and positions it
            // when the editor is first shown.
            tsmpFormula.Height = 10;
            tsmpFormula.Text = "";
            this.Controls.Add(tsmpFormula);

            this.tsapBase = new TSAutoPanel();
            tsapBase.Dock = DockStyle.Right;
            tsapBase.Width = 390;
            #endregion

            #region 分隔条
            this.tsSplitter = new ZalveZa.SM.Controls.SplitterExt();
            tsSplitter.Dock = DockStyle.Right;
            // The splitter collapses and restores tsapBase, the 390-pixel right pane built above.
            tsSplitter.ControlToHide = tsapBase;
            tsSplitter.BackColor = Color.FromArgb(97, 166, 96);
            tsSplitter.Font = new Font("SimSun", 9, FontStyle.Bold);
            tsSplitter.Cursor = Cursors.Hand;
            tsSplitter.Width = 9;
            #endregion

            #region 配方参数
            btnGetCode = new Button();
            btnGetCode.Text = "";
            btnGetCode.FlatStyle = FlatStyle.Standard;
            tsapBase.Controls.Add(btnGetCode);
            // The button is docked to the top, above the parameter grid.
            btnGetCode.Dock = DockStyle.Top;

            //实例化一个公式参数类
            tswpFormulaParm = new FormulaParm();
            tsapBase.Controls.Add(tswpFormulaParm);
            tswpFormulaParm.Dock = DockStyle.Fill;
            // WinForms docks controls from back to front, so bringing the Fill control to the
            // front makes it take only the space left below the top-docked button.
            tswpFormulaParm.BringToFront();
            #endregion

            #region 事件
            tswpFormulaParm.FormulaParmDataGirdDoubleClick += new FormulaParmDataGirdDoubleClickHandle(tswpFormulaParm_FormulaParmDataGirdDoubleClick);
            btnGetCode.Click += new EventHandler(btnGetCode_Click);
            tsmpFormula.CloseClick += new EventHandler(tsmpFormula_CloseClick);
            // Layout resumes only after every control above is added and docked. Without this,
            // layout would recalculate after each addition.
            this.ResumeLayout();
            this.AutoScroll = true;

            tsTxtFormulaCoding.ReadOnly = false;
            InitEditors();

            tstTxtDescription.ValueChanged += new EventHandler(tstTxtDescription_ValueChanged);
            tstTxtDescription.PromptReturn += new PromptReturnEventHandler(tstTxtDescription_PromptReturn);
            this.Load += new EventHandler(frmEditItem_Load);
            this.SizeChanged += new EventHandler(frmEditItem_SizeChanged);
            tsTxtWpRealFeq.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsTxtWpRealFeq_PromptBizObjCreated);
            // The auto-arrange process runs on every CheckedChanged, so it runs both when the box
            // is checked and when it is cleared.
            tschkAutoClear.CheckedChanged += new EventHandler(tsbNS_Click);
            tsmMaxRatio.ValueChanged += new EventHandler(tsmMaxRatio_ValueChanged);
            lblNewClac.VisibleChanged += new EventHandler(lblNewClac_VisibleChanged);
            tsmNormalRatio.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsmNormalRatio_PromptBizObjCreated);
            erpToolButtonPerm1.Click += new EventHandler(erpToolButtonPerm1_Click);
            erpToolButtonPerm2.Click += new EventHandler(erpToolButtonPerm2_Click);
            #endregion

            InitFormulaControls();

            //配方中用到的数据
            mlistFormulaCode = new List<string>();

            //取出PKeyValueSeq
            if (!pageParms.ContainsKey("_PKeyValueSeq")) return;
            // Split keeps empty entries. For example, "A,,B" adds "A", "", and "B".
            strKeyListValue = pageParms["_PKeyValueSeq"].Split(',');
            foreach (string strKey in strKeyListValue)
            {
                mlistFormulaCode.Add(strKey);
            }
        }

        #endregion

        #region 程序选择过滤
        /// <summary>
        /// Restricts the program prompt's lookup list to rows where ProgramType = 1.
        /// </summary>
        private void tsmNormalRatio_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.Filter = "ProgramType = 1";
            }
            catch (Exception ex)
            {
                ShowExcpMessage(ex);
            }
        }
        #endregion

        #region 调整面板高度
        /// <summary>
        /// Grows the panel by 15 pixels when the label appears and shrinks it by 15 when it hides.
        /// For example, 100 becomes 115 and then 100 again. This balances because VisibleChanged
        /// fires only on an actual change.
        /// </summary>
        private void lblNewClac_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                int direction = lblNewClac.Visible ? 1 : -1;
                autoSizePanelEx3.Height = autoSizePanelEx3.Height + direction * 15;
            }
            catch (Exception ex)
            {
                ShowExcpMessage(ex);
            }
        }

        /// <summary>
        /// A value of 4 shows the save button and a value of 5 shows the label. Any other value
        /// hides both.
        /// </summary>
        private void tsmMaxRatio_ValueChanged(object sender, EventArgs e)
        {
            tstbSave.Visible = Convert.ToInt32(tsmMaxRatio.Value) == 4;
            lblNewClac.Visible = Convert.ToInt32(tsmMaxRatio.Value) == 5;
        }
        #endregion

        #region 打开配方计算式界面
        /// <summary>
        /// Opens the formula editor. The splitter is hidden first, and the parameter grid is locked
        /// unless TSSave is set.
        /// </summary>
        private void btnGetCode_Click(object sender, EventArgs e)
        {
            try
            {
                tsSplitter.Visible = false;
                if (!TSSave)
                    tswpFormulaParm.ReadOnly = true;

                ShowFormulaModule();
            }
            catch (Exception ex)
            {
                this.ShowExcpMessage(ex);
            }
        }

        /// <summary>
        /// 双击配方参数，载入配方计算式界面并定位参数
        /// </summary>
        private void tswpFormulaParm_FormulaParmDataGirdDoubleClick(object sender, FormulaParmDataGirdDoubleClickArgs e)
        {
            try
            {
                tsSplitter.Visible = false;
                if (!TSSave)
                    tswpFormulaParm.ReadOnly = true;

                ShowFormulaModule();
                tswpFormulaHelper.SelectFormulaParm(e.ParmCode);
            }
            catch (Exception ex)
            {
                ShowExcpMessage(ex);
            }
        }

        /// <summary>
        /// 关闭配方计算式界面
        /// </summary>
        private void tsmpFormula_CloseClick(object sender, EventArgs e)
        {
            try
            {
                // Unsaved edits keep the editor open if the user answers No. Otherwise the close
                // goes ahead and the edits are discarded.
                if (tswpFormulaHelper.IsChanged
                    && System.Windows.Forms.DialogResult.No == ClosingHint("界面数据有改动，如果直接关闭则不会保存，是否确定关闭界面？"))
                {
                    return;
                }
                tsSplitter.Visible = true;
                // This restores the grid to TSSave, reversing the lock applied when the editor
                // opened.
                tswpFormulaParm.ReadOnly = TSSave;
                tsmpFormula.SendToBack();
                // The grid is refreshed after the editor is sent back so it reflects any formula
                // changes made there.
                tswpFormulaParm.RefreshFormulaParm();
            }
            catch (Exception ex)
            {
                ShowExcpMessage(ex);
            }
        }

        /// <summary>
        /// 显示配方计算式界面,按屏幕工作区居中
        /// </summary>
        private void ShowFormulaModule()
        {
            // An unsaved header has ID 0, and the editor cannot be built for it, so the method
            // stops with a prompt and nothing else changes.
            if (mlBomDoorHeaderID == 0)
            {
                MessageBoxEx.Show("请先保存单头");
                return;
            }
            tsSplitter.Visible = false;

            // The editor is built only once and then kept. Later calls either reuse it or reload
            // it.
            if (tswpFormulaHelper == null)
            {
                tswpFormulaHelper = new NewFormulaModuleMain(mlBomDoorHeaderID, 0);
                tswpFormulaHelper.ReadOnly = TSSave;
                tsmpFormula.Controls.Add(tswpFormulaHelper);
                tsmpFormula.Text = "";
                tswpFormulaHelper.Location = new Point(0, 0);
                tswpFormulaHelper.BringToFront();
                // This initial size follows the editor's own size plus 20 pixels of height. The
                // next SetPanelSize call replaces it with a size based on the working area.
                tsmpFormula.SetPanelSize(new Size(tswpFormulaHelper.Width, tswpFormulaHelper.Height + 20));

                int iAreaWidth = SystemInformation.WorkingArea.Width;
                // The panel takes 90% of the working-area width and 75% of its height. For
                // example, 1920x1040 gives 1728x780.
                int formulaWidth = (int)(iAreaWidth * 0.9);
                tsmpFormula.SetPanelSize(new Size(formulaWidth, (int)(SystemInformation.WorkingArea.Height * 0.75)));

                // The panel is centred horizontally and placed at 8% of the height from the top.
                // With the numbers above, the left edge is (1920-1728)/2 = 96 and the top is
                // (int)83.2 = 83.
                int formulaLeft = (iAreaWidth - formulaWidth) / 2;
                Point Loc = new Point(formulaLeft, (int)(SystemInformation.WorkingArea.Height * 0.08));
                this.tsmpFormula.Location = Loc;
                // Docking is switched to Fill only after the panel is sized, so the editor follows
                // the panel's final size.
                tswpFormulaHelper.Dock = DockStyle.Fill;
            }
            else if (tswpFormulaParm.IsChanged)
            {
                tswpFormulaHelper.ReloadFormula();
            }

            tsmpFormula.BringToFront();
        }
        #endregion

        #region 工具条事件
        private void tsgvBomDoorHeader_TSOpenField(object sender, UIOpenFieldEventArgs e)
        {
            // Header fields from the presenter are rendered into tsAutoPanel1.
            e.mAdapterPanel = new AdapterFieldPanel(tsAutoPanel1);
        }

        private void tsFormulaParm_TSOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            // Header buttons from the presenter are placed on the page toolbar, tstERPKit.
            e.mAdapterPanel = new AdapterButtonToolStrip(tstERPKit);
        }

        private void tsbNS_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the "MB_ItemAutoArrangeBill" process with an empty first argument.
                ExecModeProcess("", "MB_ItemAutoArrangeBill");
            }
            catch (Exception ex)
            {
                ShowExcpMessage(ex);
            }
        }
        #endregion

        #region 样式
        public override void TSStyleChanged()
        {
            // The base style is applied first, and then the style's back color is copied to the
            // toolbar and to the page.
            base.TSStyleChanged();
            Color backColor = GetStyleBackColor();
            tstERPKit.BackColor = backColor;
            this.BackColor = backColor;
        }
        #endregion
    }
}
