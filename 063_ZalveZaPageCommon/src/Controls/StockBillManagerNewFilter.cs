/*
 * Builds a collapsible stock-document filter pane to the left of a given grid and turns its inputs
 * into a filter string for the hosting page. The constructor puts this control and a splitter into
 * the grid's parent. The editors, checkboxes, buttons and picture box are created only when the
 * splitter reports a visibility change. Prompt handlers narrow the lookup lists of the three
 * material editors and the stock status drop-down. The select button copies editor values into
 * m_FilterData and raises QueryFilterEvent with its strFilter; the search-all button clears the
 * editors, calls SearchAllActionInitializationClass on m_FilterData and raises the same event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Helper;
using ZENROVIO.Base;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 库存单据跟踪查询控件.
    /// </summary>
    public class StockBillManagerNewFilter : UserControl
    {
        #region QueryFilterEventHandle 事件

        /// <summary>
        /// QueryFilterEventHandle 事件.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">CirterialArgs</param>
        public delegate void QueryFilterEventHandle(object sender, CirterialArgs e);

        /// <summary>
        /// .过滤条件处理事件.
        /// </summary>
        public event QueryFilterEventHandle QueryFilterEvent;

        #endregion

        #region Fields

        /// <summary>.
        /// 库存单据过滤的条件集合.
        /// </summary>
        private StockBillManagerFilterCtrlInfo m_FilterData;

        /// <summary>.
        /// 自动增加天数.
        /// </summary>
        private int m_AutoAddDay = 7;

        /// <summary>
        /// 领料类型.
        /// </summary>
        private MaterialSellType m_enMaterialSellType;

        /// <summary>
        /// 过滤条件面板.
        /// </summary>
        private TSAutoPanel pnlFilter;

        /// <summary>
        /// 分隔条.
        /// </summary>
        private TSSplitterExt spFilter;

        /// <summary>
        /// 主表格.
        /// </summary>
        private TSDataGridViewExt m_grdMain;

        /// <summary>
        /// 物料代码.
        /// </summary>
        private ITSEditorNew txtMeterialSeriesNCodeID;

        /// <summary>
        /// 物料名称.
        /// </summary>
        private ITSEditorNew txtNCodeName;

        /// <summary>
        /// 物料编码.
        /// </summary>
        private ITSEditorNew txtNCode;

        /// <summary>
        /// 库存状态.
        /// </summary>
        private ITSEditorNew txtStockStatus;

        /// <summary>
        /// 是否显示现存量.
        /// </summary>
        private TSCheckBox cbDisplayZeroStock;

        /// <summary>
        /// 是否显示物料图片.
        /// </summary>
        private TSCheckBox cbDisplayImg;

        /// <summary>
        /// 物料名称.
        /// </summary>
        private Label lblMaterialName;

        /// <summary>
        /// 物料图片.
        /// </summary>
        private PictureBox pbDisplayImg;

        /// <summary>
        /// 必需的设计器变量.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 条件容器面板.
        /// </summary>
        private Panel pnlCriterial;
        #endregion

        #region Properties

        /// <summary>
        /// 过滤条件.
        /// </summary>
        public string FixedFilter
        {
            get
            {
                // m_FilterData is created in the constructor, so this can be read right after
                // construction; it is the same object both buttons fill before they raise
                // QueryFilterEvent.
                return this.m_FilterData.strFilter;
            }
        }

        /// <summary>
        /// 是否显示物料图片.
        /// </summary>
        public bool DisplayImg
        {
            get
            {
                // Stays false until the filter pane is built, because cbDisplayImg is created only
                // in pnlCriterial_ControlAdded.
                return this.cbDisplayImg != null && this.cbDisplayImg.Checked;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="grdMain">TSDataGridViewExt</param>
        /// <param name="AutoAddDay">Int</param>
        public StockBillManagerNewFilter(TSDataGridViewExt grdMain, int AutoAddDay = 7)
        {
            // The grid must already sit in a parent container, because initComponent adds this
            // control and the splitter to m_grdMain.Parent.
            this.m_grdMain = grdMain;
            this.m_AutoAddDay = AutoAddDay;
            this.InitializeComponent();
            // InitializeComponent has to run first so pnlCriterial exists; initComponent only
            // places the pane and splitter, and the filter editors are not created here.
            this.initComponent();

            // Created last, so any code on the initComponent or lazy-build path that read
            // m_FilterData would still find it null.
            this.m_FilterData = new StockBillManagerFilterCtrlInfo();
        }

        #endregion

        #region 物料过滤控件

        /// <summary>
        /// 初始化分隔条并加入表格所在容器.
        /// </summary>
        private void initComponent()
        {
            // Docked controls are laid out from the back of the z-order to the front, so the
            // BringToFront order below matters: this pane docks left first, the splitter then
            // docks left beside it, and the grid, brought to front last, fills what is left.
            this.m_grdMain.Parent.Controls.Add(this);
            this.BringToFront();
            this.Dock = DockStyle.Left;

            this.spFilter = new TSSplitterExt();
            this.spFilter.Dock = DockStyle.Left;
            // The splitter is tied to this pane through ShowControl and reports changes through
            // CtrlVisibleChangedEven, which Splitter_VisibleChange uses to build the pane on
            // demand.
            this.spFilter.ShowControl = this;
            this.spFilter.ButtonBackColor = Color.FromArgb(97, 166, 96);
            this.spFilter.ButtonFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.spFilter.ButtonForeColor = Color.White;
            this.spFilter.Width = 9;

            this.m_grdMain.Parent.Controls.Add(this.spFilter);
            this.spFilter.BringToFront();

            this.m_grdMain.Dock = DockStyle.Fill;
            this.m_grdMain.BringToFront();

            // The handler is attached before SetVisible(false); if the splitter raises the event
            // for that call the pane is built right then, otherwise on the first later change.
            this.spFilter.CtrlVisibleChangedEven += new TSSplitterExt.CtrlVisibleChanged(this.Splitter_VisibleChange);
            this.spFilter.SetVisible(false);
        }

        /// <summary>.
        /// 选择随着ImageBox改变的
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void DisplayImg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The name label and picture box follow the checkbox together; Clear unchecking
                // the box can also bring control here.
                this.pbDisplayImg.Visible = this.cbDisplayImg.Checked;
                this.lblMaterialName.Visible = this.cbDisplayImg.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Splitter_VisibleChange.
        /// </summary>
        private void Splitter_VisibleChange()
        {
            try
            {
                // pnlFilter is null only before the first build, so the controls are created once
                // no matter how often the splitter toggles.
                if (this.pnlFilter == null)
                {
                    this.pnlCriterial_ControlAdded();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>.
        /// 控件加载加入其他控件.
        /// </summary>
        private void pnlCriterial_ControlAdded()
        {
            // rowIndex counts rows of the TSAutoPanel layout; each editor and checkbox takes one
            // row, and the final count sizes pnlCriterial.
            int rowIndex = 0;
            int rowHeight;
            Button btnSelect;
            Button btnSearchAll;

            this.pnlFilter = new TSAutoPanel();

            //物料代码
            this.txtMeterialSeriesNCodeID = new ITSEditorNew();
            // Material-code lookup keyed by NCodeItemID: ValueMember and GetFocusMember are ID,
            // PromptReturnField is NCodeItemID, and after ListColumns is cleared its list shows
            // only NCode and NCodeName.
            this.txtMeterialSeriesNCodeID.Name = "txtMeterialSeriesNCodeID";
            this.txtMeterialSeriesNCodeID.Caption = "";
            this.txtMeterialSeriesNCodeID.PromptBizObjID = 20052;
            this.txtMeterialSeriesNCodeID.Height = 20;
            this.txtMeterialSeriesNCodeID.Value4DB = "";
            this.txtMeterialSeriesNCodeID.TSValueType = enTSTextBoxValueType.Int;
            this.txtMeterialSeriesNCodeID.IDColumnName = "NCodeItemID";
            this.txtMeterialSeriesNCodeID.CodeColumnName = "NCode";
            this.txtMeterialSeriesNCodeID.TextColumnName = "NCodeName";
            this.txtMeterialSeriesNCodeID.PromptReturnField = "NCodeItemID";
            this.txtMeterialSeriesNCodeID.NCodeClassID = 0;
            this.txtMeterialSeriesNCodeID.fTVNCodeClassID = 0;
            this.txtMeterialSeriesNCodeID.PromptButtonType = enPromptButtonType.Prompt;
            ((TSTextBox)this.txtMeterialSeriesNCodeID).ListColumns.Clear();
            ((TSTextBox)this.txtMeterialSeriesNCodeID).ListColumns.Add("NCode");
            ((TSTextBox)this.txtMeterialSeriesNCodeID).ListColumns.Add("NCodeName");
            this.txtMeterialSeriesNCodeID.CanBeEmpty = true;
            this.txtMeterialSeriesNCodeID.PromptStepAllowNotExists = true;
            this.txtMeterialSeriesNCodeID.ResetInputPromptDataNextTime = false;
            this.txtMeterialSeriesNCodeID.PopupManageButtonVisible = true;
            this.txtMeterialSeriesNCodeID.IncludeNCodeForbidden = false;
            this.txtMeterialSeriesNCodeID.GetFocusMember = enTSTextBoxMemberType.ID;
            this.txtMeterialSeriesNCodeID.ValueMember = enTSTextBoxMemberType.ID;
            this.txtMeterialSeriesNCodeID.WordWrap = true;
            // Both prompt events restrict this lookup with the same leaf and class criterion,
            // PromptParmsNeed as a page parameter and PromptBizObjCreated by appending to
            // CriteriaCustomer; the handler names do not match the events they are wired to.
            this.txtMeterialSeriesNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(this.m_typeItemNCodeID_PromptBizObjCreated);
            this.txtMeterialSeriesNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.m_typeNCodeTop_PromptBizObjCreated);
            this.pnlFilter.Controls.Add(this.txtMeterialSeriesNCodeID);
            this.pnlFilter.SetControlPosition(this.txtMeterialSeriesNCodeID, 0, rowIndex, 2, 1);
            rowIndex++;

            //物料编码
            this.txtNCode = new ITSEditorNew();
            this.txtNCode.CanBeEmpty = true;
            this.txtNCode.Caption = "";
            // The code and name editors share lookup object 20051, NCodeClassID 3 and the
            // NCodeItemID ID column, and differ only in TextColumnName, ItemNCode here and
            // ItemNCodeName for txtNCodeName; neither clears ListColumns before adding.
            this.txtNCode.CodeColumnName = "ItemNCode";
            this.txtNCode.GetFocusMember = enTSTextBoxMemberType.ID;
            this.txtNCode.IDColumnName = "NCodeItemID";
            this.txtNCode.IncludeNCodeForbidden = false;
            ((TSTextBox)this.txtNCode).ListColumns.Add("ItemNCode");
            ((TSTextBox)this.txtNCode).ListColumns.Add("ItemNCodeName");
            this.txtNCode.Location = new System.Drawing.Point(236, 3);
            this.txtNCode.Name = "txtNCode";
            this.txtNCode.NCodeClassID = 3;
            this.txtNCode.PopupManageButtonVisible = true;
            this.txtNCode.PromptBizObjID = 20051;
            this.txtNCode.PromptButtonType = enPromptButtonType.Prompt;
            this.txtNCode.PromptStepAllowNotExists = true;
            this.txtNCode.ResetInputPromptDataNextTime = false;
            this.txtNCode.SelectionStart = 0;
            this.txtNCode.ShowImageBox = false;
            this.txtNCode.Size = new System.Drawing.Size(229, 25);
            this.txtNCode.TabIndex = 26;
            this.txtNCode.Text = "";
            this.txtNCode.TextColumnName = "ItemNCode";
            this.txtNCode.ValueMember = enTSTextBoxMemberType.ID;
            this.txtNCode.WordWrap = true;
            // Both events narrow this lookup to ItemType in (1,2,3), through
            // m_typeItemNCodeID_PromptBizObjCreated2 and m_typeNCodeFront_PromptBizObjCreated.
            this.txtNCode.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.m_typeItemNCodeID_PromptBizObjCreated2);
            this.txtNCode.PromptParmsNeed += new PromptParmsNeedEventHandler(this.m_typeNCodeFront_PromptBizObjCreated);
            this.pnlFilter.Controls.Add(this.txtNCode);
            this.pnlFilter.SetControlPosition(this.txtNCode, 0, rowIndex, 2, 1);
            rowIndex++;

            //物料名称
            this.txtNCodeName = new ITSEditorNew();
            this.txtNCodeName.CanBeEmpty = true;
            this.txtNCodeName.Caption = "";
            this.txtNCodeName.CodeColumnName = "ItemNCode";
            this.txtNCodeName.GetFocusMember = enTSTextBoxMemberType.ID;
            this.txtNCodeName.IDColumnName = "NCodeItemID";
            this.txtNCodeName.IncludeNCodeForbidden = false;
            ((TSTextBox)this.txtNCodeName).ListColumns.Add("ItemNCode");
            ((TSTextBox)this.txtNCodeName).ListColumns.Add("ItemNCodeName");
            this.txtNCodeName.Location = new System.Drawing.Point(484, 6);
            this.txtNCodeName.Name = "txtNCodeName";
            this.txtNCodeName.NCodeClassID = 3;
            this.txtNCodeName.PopupManageButtonVisible = true;
            this.txtNCodeName.PromptBizObjID = 20051;
            this.txtNCodeName.PromptButtonType = enPromptButtonType.Prompt;
            this.txtNCodeName.PromptStepAllowNotExists = true;
            this.txtNCodeName.ResetInputPromptDataNextTime = false;
            this.txtNCodeName.SelectionStart = 0;
            this.txtNCodeName.ShowImageBox = false;
            this.txtNCodeName.Size = new System.Drawing.Size(225, 25);
            this.txtNCodeName.TabIndex = 21;
            this.txtNCodeName.Text = "";
            this.txtNCodeName.TextColumnName = "ItemNCodeName";
            this.txtNCodeName.ValueMember = enTSTextBoxMemberType.ID;
            this.txtNCodeName.WordWrap = true;
            // Wired to the two txtINTPropNCode handlers, which apply the same ItemType in (1,2,3)
            // criterion as the code editor uses.
            this.txtNCodeName.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.txtINTPropNCode_PromptBizObjCreated2);
            this.txtNCodeName.PromptParmsNeed += new PromptParmsNeedEventHandler(this.txtINTPropNCode_PromptBizObjCreated);
            this.pnlFilter.Controls.Add(this.txtNCodeName);
            this.pnlFilter.SetControlPosition(this.txtNCodeName, 0, rowIndex, 2, 1);
            rowIndex++;

            //库存状态
            this.txtStockStatus = new ITSEditorNew();
            this.txtStockStatus.CanBeEmpty = true;
            this.txtStockStatus.Caption = "";
            this.txtStockStatus.GetFocusMember = enTSTextBoxMemberType.ID;
            // The status drop-down stores ConstValue as its ID and shows ConstText;
            // txtStockStatus_PromptBizObjCreated replaces its criterion outright.
            this.txtStockStatus.IDColumnName = "ConstValue";
            this.txtStockStatus.IncludeNCodeForbidden = false;
            this.txtStockStatus.Location = new System.Drawing.Point(12, 84);
            this.txtStockStatus.Name = "txtStockStatus";
            this.txtStockStatus.NCodeClassID = 0;
            this.txtStockStatus.PromptBizObjID = 187;
            // DropDown here, whereas the three material editors use Prompt.
            this.txtStockStatus.PromptButtonType = enPromptButtonType.DropDown;
            this.txtStockStatus.PromptReturnField = "ConstText";
            this.txtStockStatus.ResetInputPromptDataNextTime = false;
            this.txtStockStatus.SelectionStart = 0;
            this.txtStockStatus.ShowImageBox = false;
            this.txtStockStatus.Size = new System.Drawing.Size(189, 25);
            this.txtStockStatus.TabIndex = 35;
            this.txtStockStatus.Text = "";
            this.txtStockStatus.TextColumnName = "ConstText";
            this.txtStockStatus.WordWrap = true;
            this.txtStockStatus.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.txtStockStatus_PromptBizObjCreated);
            ((TSTextBox)this.txtStockStatus).ListColumns.Clear();
            ((TSTextBox)this.txtStockStatus).ListColumns.Add("ConstText");
            this.pnlFilter.Controls.Add(this.txtStockStatus);
            this.pnlFilter.SetControlPosition(this.txtStockStatus, 0, rowIndex, 2, 1);
            rowIndex++;

            //是否显示现存量
            this.cbDisplayZeroStock = new TSCheckBox();
            this.cbDisplayZeroStock.Caption = "";
            this.cbDisplayZeroStock.CaptionForeColor = SystemColors.ControlText;
            this.cbDisplayZeroStock.CaptionValidation = "";
            // Checked by default, while Clear unchecks it, so the state after search-all differs
            // from the initial one.
            this.cbDisplayZeroStock.Checked = true;
            this.cbDisplayZeroStock.Name = "cbDisplayZeroStock";
            this.cbDisplayZeroStock.ReadOnly = false;
            this.cbDisplayZeroStock.Size = new System.Drawing.Size(257, 22);
            this.cbDisplayZeroStock.TabIndex = 21;
            this.pnlFilter.Controls.Add(this.cbDisplayZeroStock);
            this.pnlFilter.SetControlPosition(this.cbDisplayZeroStock, 0, rowIndex, 2, 1);
            rowIndex++;

            //是否显示物料图片
            this.cbDisplayImg = new TSCheckBox();
            this.cbDisplayImg.Caption = "";
            this.cbDisplayImg.CaptionForeColor = SystemColors.ControlText;
            this.cbDisplayImg.CaptionValidation = "";
            // Starts unchecked, matching the hidden name label and picture box created below.
            this.cbDisplayImg.Checked = false;
            this.cbDisplayImg.Name = "cbDisplayZeroStock";
            this.cbDisplayImg.ReadOnly = false;
            this.cbDisplayImg.Size = new System.Drawing.Size(257, 22);
            this.cbDisplayImg.TabIndex = 21;
            // Only this checkbox reacts immediately; cbDisplayZeroStock is read only when the
            // filter is built.
            this.cbDisplayImg.CheckedChanged += new EventHandler(this.DisplayImg_CheckedChanged);
            this.pnlFilter.Controls.Add(this.cbDisplayImg);
            this.pnlFilter.SetControlPosition(this.cbDisplayImg, 0, rowIndex, 2, 1);
            rowIndex++;

            ////// btnSelect
            ////// 
            btnSelect = new Button();
            btnSelect.Name = "btnSelect";
            btnSelect.Text = "";
            // Select_Click builds the filter from the current editor values; btnSearchAll below
            // clears the editors first.
            btnSelect.Click += new EventHandler(this.Select_Click);
            this.pnlFilter.Controls.Add(btnSelect);
            // Both buttons use the same rowIndex, at positions 0 and 1 with span 1 each, where the
            // full-width rows above use span 2.
            this.pnlFilter.SetControlPosition(btnSelect, 0, rowIndex, 1, 1);

            ////// btnSearchAll
            ////// 
            btnSearchAll = new Button();
            btnSearchAll.Name = "btnSearchAll";
            btnSearchAll.Text = "";
            btnSearchAll.Click += new EventHandler(this.btnSearchAll_Click);
            this.pnlFilter.Controls.Add(btnSearchAll);
            this.pnlFilter.SetControlPosition(btnSearchAll, 1, rowIndex, 1, 1);
            // The +5 and +6 steps reserve rows for the name label and the picture box: rowIndex is
            // 6 at the buttons, 11 at the label and 17 at the picture box.
            rowIndex += 5;

            ////// lblMaterialName
            ////// 
            this.lblMaterialName = new Label();
            this.lblMaterialName.Name = "lblMaterialName";
            this.lblMaterialName.Text = "";
            this.lblMaterialName.Visible = false;
            this.lblMaterialName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular);
            this.pnlFilter.Controls.Add(this.lblMaterialName);
            this.pnlFilter.SetControlPosition(this.lblMaterialName, 0, rowIndex, 2, 1);
            rowIndex += 6;

            //物料图片
            this.pbDisplayImg = new PictureBox();
            this.pbDisplayImg.Name = "pImgBox";
            this.pbDisplayImg.Visible = false;
            this.pbDisplayImg.Size = new System.Drawing.Size(400, 400);
            this.pnlFilter.Controls.Add(this.pbDisplayImg);
            this.pnlFilter.SetControlPosition(this.pbDisplayImg, 0, rowIndex, 2, 8);

            this.pnlFilter.Dock = DockStyle.Fill;
            // Worked height: rowIndex goes from 17 to 18, so the panel height is 18 * 25 plus the
            // select button's height, 473 with the default button height of 23; the width keeps
            // its current value.
            rowIndex++;
            rowHeight = 25;
            this.pnlCriterial.Size = new System.Drawing.Size(this.pnlCriterial.Size.Width, rowIndex * rowHeight + btnSelect.Height);
            // pnlFilter, docked to fill, is added only after all its children are placed.
            this.pnlCriterial.Controls.Add(this.pnlFilter);
        }

        /// <summary>
        /// .处理BizObjCreated事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PromptBizObjCreatedArgs</param>
        private void m_typeNCodeTop_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Appends with " and " only when a criterion is already present; an empty one ends
                // up as just the leaf and class expression.
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer += " and ";
                }

                e.CriteriaCustomer += "(NCodeIsLeaf = 1 and fTVNCodeClassID in (2061,2067,2068)) or fTVNCodeClassID is null";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .处理PromptParmsNeed事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PromptParmsNeedArgs</param>
        private void m_typeItemNCodeID_PromptBizObjCreated(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Sets CustomerCriteria for the prompt page whether or not the key exists, so an
                // earlier value is replaced rather than combined, unlike the PromptBizObjCreated
                // handlers which append.
                string strCriteriaCustomer = "(NCodeIsLeaf = 1 and fTVNCodeClassID in (2061,2067,2068)) or fTVNCodeClassID is null";

                if (!e.PageParms.ContainsKey("CustomerCriteria"))
                {
                    e.PageParms.Add("CustomerCriteria", strCriteriaCustomer);
                }
                else
                {
                    e.PageParms["CustomerCriteria"] = strCriteriaCustomer;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .处理PromptParmsNeed事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PromptParmsNeedArgs</param>
        private void txtINTPropNCode_PromptBizObjCreated(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Same add-or-overwrite pattern, serving the PromptParmsNeed event of txtNCodeName
                // and restricting it to ItemType 1, 2 or 3.
                string strCriteriaCustomer = "ItemType in (1,2,3)";

                if (!e.PageParms.ContainsKey("CustomerCriteria"))
                {
                    e.PageParms.Add("CustomerCriteria", strCriteriaCustomer);
                }
                else
                {
                    e.PageParms["CustomerCriteria"] = strCriteriaCustomer;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .处理PromptParmsNeed事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PromptParmsNeedArgs</param>
        private void m_typeNCodeFront_PromptBizObjCreated(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Same as txtINTPropNCode_PromptBizObjCreated, serving the PromptParmsNeed event
                // of txtNCode.
                string strCriteriaCustomer = "ItemType in (1,2,3)";

                if (!e.PageParms.ContainsKey("CustomerCriteria"))
                {
                    e.PageParms.Add("CustomerCriteria", strCriteriaCustomer);
                }
                else
                {
                    e.PageParms["CustomerCriteria"] = strCriteriaCustomer;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .处理BizObjCreated事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PromptBizObjCreatedArgs</param>
        private void txtINTPropNCode_PromptBizObjCreated2(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // For example, an existing "A" becomes "A and ItemType in (1,2,3)", while an empty
                // one becomes just "ItemType in (1,2,3)".
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer += " and ";
                }

                e.CriteriaCustomer += "ItemType in (1,2,3)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .处理BizObjCreated事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PromptBizObjCreatedArgs</param>
        private void m_typeItemNCodeID_PromptBizObjCreated2(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Identical logic to txtINTPropNCode_PromptBizObjCreated2, serving the
                // PromptBizObjCreated event of txtNCode.
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer += " and ";
                }

                e.CriteriaCustomer += "ItemType in (1,2,3)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtStockStatus_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Overwrites any existing criterion instead of appending, and with no try/catch here
            // an exception goes back to whatever raised the event.
            e.CriteriaCustomer = "FieldName='IMStockStatusFilter' and ConstValue <> 4";
        }


        /// <summary>
        /// .库存单据选择事件.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Select_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from reading the editors or from a QueryFilterEvent subscriber is
                // reported through WinFunction.DealWithError.
                this.CreateStockBillFilter();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .库存单据查询全部按钮事件.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnSearchAll_Click(object sender, EventArgs e)
        {
            CirterialArgs args = null;
            try
            {
                // Clear resets the editors so the screen matches the reset filter; it does not
                // itself touch m_FilterData.
                this.Clear();

                //初始化查询对象
                this.m_FilterData.SearchAllActionInitializationClass();

                // sender here is the search-all button, whereas CreateStockBillFilter passes
                // m_grdMain, so subscribers see different senders from the two buttons.
                args = new CirterialArgs(this.m_FilterData.strFilter);

                if (QueryFilterEvent != null)
                {
                    QueryFilterEvent(sender, args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// .Clear数据.
        /// </summary>
        private void Clear()
        {
            //物料代码
            if (this.txtMeterialSeriesNCodeID != null)
            {
                // Null checks cover the pane not being built yet; all these controls are created
                // together in pnlCriterial_ControlAdded.
                this.txtMeterialSeriesNCodeID.Value4DB = string.Empty;
            }

            //物料名称
            if (this.txtNCodeName != null)
            {
                this.txtNCodeName.Value4DB = string.Empty;
            }

            //物料编码
            if (this.txtNCode != null)
            {
                this.txtNCode.Value4DB = string.Empty;
            }

            //是否显示现存量
            if (this.cbDisplayZeroStock != null)
            {
                this.cbDisplayZeroStock.Checked = false;
            }

            //库存状态
            if (this.txtStockStatus != null)
            {
                this.txtStockStatus.Value4DB = string.Empty;
                // Both Value4DB and Text are reset for the status drop-down, while the other
                // editors reset only Value4DB.
                this.txtStockStatus.Text = "";
            }

            //物料图片
            if (this.cbDisplayImg != null)
            {
                // lblMaterialName and pbDisplayImg exist whenever cbDisplayImg does, since all
                // three are built together; unchecking can also hide them through
                // DisplayImg_CheckedChanged.
                this.cbDisplayImg.Checked = false;
                this.lblMaterialName.Text = "";
                this.pbDisplayImg.Image = null;
            }
        }

        /// <summary>
        /// .选择按钮的事件.
        /// </summary>
        private void CreateStockBillFilter()
        {
            //初始化相关参数.
            this.InitFilterControlWhere();
            // strFilter is read only after InitFilterControlWhere has written the editor values
            // into m_FilterData.
            CirterialArgs args = new CirterialArgs(this.m_FilterData.strFilter);

            if (QueryFilterEvent != null)
            {
                // The grid, not the clicked button, is passed as sender.
                QueryFilterEvent(m_grdMain, args);
            }
        }

        /// <summary>
        /// 初始化筛选条件.
        /// </summary>
        private void InitFilterControlWhere()
        {
            if (this.txtNCode != null)
            {
                // Each value is copied only when its control exists; ToString().Trim() drops
                // surrounding spaces, so " A01 " is stored as "A01".
                this.m_FilterData.NCode = this.txtNCode.Value4DB.ToString().Trim();
            }

            if (this.txtNCodeName != null)
            {
                this.m_FilterData.NCodeName = this.txtNCodeName.Value4DB.ToString().Trim();
            }

            //物料代码
            if (this.txtMeterialSeriesNCodeID != null && this.txtMeterialSeriesNCodeID.SelectedID != null)
            {
                // The material code comes from SelectedID, not Value4DB; when nothing is selected
                // the field keeps whatever an earlier action left in m_FilterData.
                this.m_FilterData.MeterialSeriesNCodeID = this.txtMeterialSeriesNCodeID.SelectedID.ToString().Trim();
            }

            //是否显示现存量
            if (this.cbDisplayZeroStock != null)
            {
                // Once the pane is built, DisplayZeroStock and StockStatus are overwritten on
                // every call, so unlike MeterialSeriesNCodeID they never carry over.
                this.m_FilterData.DisplayZeroStock = this.cbDisplayZeroStock.Checked;
            }

            //库存状态
            if (this.txtStockStatus != null)
            {
                this.m_FilterData.StockStatus = this.txtStockStatus.Value4DB.ToString().Trim();
            }
        }

        /// <summary>
        /// 设置物料图片
        /// </summary>
        /// <param name="MaterialNCodeID">筛选ID ItemNCodeID</param>
        /// <param name="MaterialNCodeName">物料名称 ItemNCodeName</param>
        public void SetMaterialImg(long MaterialNCodeID, string MaterialNCodeName)
        {
            Image imgOne;
            try
            {
                // A null image leaves the previous picture and name on screen; a non-null image
                // before the pane is built meets a null pbDisplayImg, and that exception, like any
                // from the lookup, goes to DealWithError.
                imgOne = CommonHelper.GetImageByNCodeItemID(MaterialNCodeID);

                if (imgOne != null)
                {
                    this.pbDisplayImg.Image = imgOne;
                    // StretchImage scales the image to the box's size regardless of its aspect
                    // ratio.
                    this.pbDisplayImg.SizeMode = PictureBoxSizeMode.StretchImage;
                    // The name is prefixed with a full-width space; the label stays hidden unless
                    // cbDisplayImg is checked.
                    this.lblMaterialName.Text = "　" + MaterialNCodeName;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源.
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false.</param>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose disposes the child controls, including pnlCriterial and everything in
            // the filter pane; spFilter is a child of the grid's parent, not of this control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCriterial = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlCriterial
            // 
            this.pnlCriterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriterial.Location = new System.Drawing.Point(0, 0);
            this.pnlCriterial.Name = "pnlCriterial";
            this.pnlCriterial.Size = new System.Drawing.Size(180, 497);
            this.pnlCriterial.TabIndex = 4;
            // 
            // StockBillManagerNewFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCriterial);
            this.Name = "StockBillManagerNewFilter";
            this.Size = new System.Drawing.Size(180, 497);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
