/*
 * Builds a left-docked panel of search criteria for a grid of material sale bills and hands the
 * resulting filter string to whoever subscribes to QueryFilterEvent. The constructor places the
 * control and a collapsible splitter next to the supplied grid, but the criteria editors are built
 * only when the splitter first reports a visibility change. Which editors and checkboxes exist,
 * and which captions they show, depends on the MaterialSellType passed in. The query button copies
 * the current UI values into the shared MaterialSellFilterCtrlValue and raises the event with its
 * strFilter. The show-all button resets the UI, re-initializes that object and raises the same
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using CYSAREX.Framework.BizObjBase.Common;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using CYSAREX.Data.Helper;
using CYSAREX.DWPUB.Constant.NsComFuncs;
using CYSAREX.Framework.BizObjBase.Constant;
using ZalveZa.Data;
using ZalveZa.DataBind;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.PageCommon.Controls.QueryItem;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Controls.QueryItem.Helper;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Data.Contants;
using ZalveZa.GA.FormTester;
using CYSAREX.DWPUB.Constant.CommonMsg;
using CYSAREX.Data.DataProxy;

namespace ZalveZa.PageCommon.Controls
{
    public partial class MaterialSellFilter : UserControl
    {
        #region 私有变量

        /// <summary>
        /// Holds the criteria gathered from the editors. FixedFilter and both query events read
        /// their filter string from this object, so it is the single state shared between the UI
        /// and the subscribers.
        /// </summary>
        private MaterialSellFilterCtrlValue materialEnumCtrlValue;
        /// <summary>
        /// Number of days before today used for the default start date. The constructor overwrites
        /// it, and it is read only later, when the date editors are built.
        /// </summary>
        private int AutoAddDay = 7;
        /// <summary>
        /// Chooses which optional rows InitWorkPanel builds and which checkbox AssignTextBoxValue
        /// reads. Both switches must stay in step for each type.
        /// </summary>
        private MaterialSellType materialEnum;
        #region 界面控件
        /// <summary>
        /// Null until the splitter first fires its visibility event. Its nullness guards against
        /// building the criteria rows twice. Rows are placed with SetControlPosition using column 0
        /// or 1 and a row index. Editors pass 2 where the buttons pass 1, so the two buttons share
        /// one row side by side.
        /// </summary>
        private ZalveZa.UIControl.TSAutoPanel pnlList;
        private TSSplitterExt splitter;
        /// <summary>
        /// The caller's grid, not owned by this control. Its parent becomes the container for this
        /// control and the splitter.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt dgOutStock;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew EditCustomer;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew EditCustomerRegion;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew EditInvoiceName;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew EditBillDateFrom;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew EditBillDateTo;
        private ZalveZa.UIControl.TSCheckBox cbBillVersionDone;
        private ZalveZa.UIControl.TSCheckBox cbAllInStock;
        private ZalveZa.UIControl.TSCheckBox cbApproveStatus;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew EditItemNCode;
        private ZalveZa.UIControl.TSCheckBox cbGatheringStatus;
        private ZalveZa.UIControl.TSCheckBox cbDisplay4AllBill;
        private ZalveZa.UIControl.TSCheckBox cbPartInStock;
        private ZalveZa.UIControl.TSCheckBox cbNotInStock;
        private ZalveZa.UIControl.TSCheckBox cbAllProduceInStock;
        private ZalveZa.UIControl.TSCheckBox cbPartProduceInStock;
        private ZalveZa.UIControl.TSCheckBox cbNotProduceInStock;
        /// <summary>
        /// Created only for types other than InStock and PlanInStock, so it stays null for those
        /// two.
        /// </summary>
        private ZalveZa.Controls.TSEditor billMaterialEditor;
        #endregion

        #endregion

        #region 公开属性

        /// <summary>
        /// 固定查询条件
        /// </summary>
        public string FixedFilter
        {
            get
            {
                // Returns whatever filter text the criteria object holds now, which reflects the
                // last query or show-all action.
                return materialEnumCtrlValue.strFilter;
            }
        }
        #endregion

        #region 公共类成员
        public delegate void QueryFilterEventHandle(object sender, CirterialArgs e);

        /// <summary>
        /// Raised by both buttons with the filter text. With no subscriber, the click still updates
        /// the criteria object and CanOperate but nothing queries.
        /// </summary>
        public event QueryFilterEventHandle QueryFilterEvent;
        /// <summary>
        /// Set true after a query only when the type's first status checkbox is checked, for
        /// example the approve box for OutStock or the all-in-stock box for PlanOutStock. Show-all
        /// always sets it back to false.
        /// </summary>
        public bool CanOperate = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="grdMain">和此控件绑定的GridView</param>
        public MaterialSellFilter(MaterialSellType materialEnum,
            ZalveZa.Controls.TSDataGridViewExt grdMain, int AutoAddDay = 7)
        {
            RegisterControl(this);
            // Must run before InitCriteriaPanel and InitWorkPanel, because the designer creates
            // pnlCriterial, which later receives the criteria rows.
            InitializeComponent();
            // Must be assigned before InitCriteriaPanel, which reads the grid's Parent. The grid
            // therefore has to be inside a container when this constructor runs, or the cast to
            // Control yields null and adding throws.
            dgOutStock = grdMain;
            this.materialEnum = materialEnum;
            // The criteria object receives its own copy of the type and day count. The local
            // parameter shadows the field here, so the field assignment below is what later sets
            // the default start date.
            materialEnumCtrlValue = new MaterialSellFilterCtrlValue(materialEnum, AutoAddDay);
            this.AutoAddDay = AutoAddDay;
            // Only inserts this control and the splitter beside the grid. The editors themselves
            // are deferred until the splitter's visibility event.
            InitCriteriaPanel();
        }
        #endregion
        #region 重写动作

        #region 鼠标动作
        /// <summary>
        /// 查询当前条件下的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies editor values into materialEnumCtrlValue first, so the strFilter read
                // next reflects the current UI.
                AssignTextBoxValue();
                CirterialArgs args = new CirterialArgs(materialEnumCtrlValue.strFilter);
                // The null check keeps a click without subscribers from throwing a
                // NullReferenceException.
                if (QueryFilterEvent != null)
                {
                    QueryFilterEvent.Invoke(sender, args);
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the editors or in a subscriber's handler is routed to
                // the shared error handler instead of escaping the click.
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 清空条件后查询全部数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchAll_Click(object sender, EventArgs e)
        {
            CirterialArgs args;
            try
            {
                // Cleared before anything else, so even if a later step throws, show-all never
                // leaves CanOperate true.
                CanOperate = false;
                // Only resets the visible controls. The criteria object is re-initialized
                // separately on the next line and is not filled from these controls.
                ResetCtrlValue();
                // Resets the criteria object's own state so the strFilter read next matches a
                // show-all query. After the reset, the date editors are empty. On the next normal
                // query, the start date then fails to parse and becomes DateTime.MinValue, and the
                // end date becomes DateTime.Now.
                materialEnumCtrlValue.SearchAllActionInitializationClass();
                args = new CirterialArgs(materialEnumCtrlValue.strFilter);
                if (QueryFilterEvent != null)
                {
                    QueryFilterEvent.Invoke(sender, args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #endregion

        #region 私有方法


        #region 界面组织

        /// <summary>
        /// Inserts this control and a splitter into the grid's parent, then fixes the z-order.
        /// WinForms docks controls from the back of the z-order to the front. After the three
        /// BringToFront calls, the grid sits frontmost, the splitter behind it and this control
        /// behind both. This control therefore takes the left edge, the splitter docks just to its
        /// right, and the grid fills what remains. Changing the order of these calls changes which
        /// control claims the edge.
        /// </summary>
        private void InitCriteriaPanel()
        {
            (dgOutStock.Parent as Control).Controls.Add(this);
            this.BringToFront();
            this.Dock = DockStyle.Left;
            splitter = new TSSplitterExt();
            splitter.Dock = DockStyle.Left;
            // Ties the splitter to this control, so the splitter's visibility action acts on the
            // criteria panel.
            splitter.ShowControl = this;

            splitter.ButtonBackColor = Color.FromArgb(97, 166, 96);

            splitter.ButtonFont = new Font("SimSun", 9, FontStyle.Bold);
            splitter.ButtonForeColor = Color.White;

            // Width of the splitter strip in pixels. It is narrow because it carries only the
            // toggle button styled above.
            splitter.Width = 9;

            (dgOutStock.Parent as Control).Controls.Add(splitter);
            splitter.BringToFront();
            dgOutStock.Dock = DockStyle.Fill;
            dgOutStock.BringToFront();
            // The handler must be attached before SetVisible is called, so that any change
            // triggered at or after that point can build the work panel.
            splitter.CtrlVisibleChangedEven += new TSSplitterExt.CtrlVisibleChanged(splitter_CtrlVisibleChangedEven);
            // Starts with false. The criteria rows are created only when the handler above runs.
            splitter.SetVisible(false);
        }

        /// <summary>
        /// Runs on each splitter visibility change but builds the work panel only once. After the
        /// first build, pnlList is non-null and later toggles do nothing here.
        /// </summary>
        void splitter_CtrlVisibleChangedEven()
        {
            try
            {
                // Prevents a second set of editors and buttons from being created, which would
                // orphan the first set while the fields pointed to the new ones.
                if (pnlList == null)
                {
                    this.InitWorkPanel();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 初始化数据
        /// <summary>
        /// 初始化窗体数据
        /// </summary>
        private void InitWorkPanel()
        {
            // Creates the panel first because every CaptionItem method below adds to it and
            // positions within it.
            pnlList = new ZalveZa.UIControl.TSAutoPanel();

            // 以下界面组织具体和界面的组织有关
            #region 界面的控件组织

            int nRowIndex = 0;

            //客户
            CaptionItemCustomer(nRowIndex);

            // The material code row appears only for OutStock and InStock. For other types, every
            // later row sits one index higher. For example, the region row lands at index 1
            // instead of 2.
            if (materialEnum == MaterialSellType.OutStock || materialEnum == MaterialSellType.InStock)
            {
                //物料
                nRowIndex++;
                CaptionItemNCode(nRowIndex);
            }

            //地区
            nRowIndex++;
            CaptionItemCustomerRegion(nRowIndex);

            //名称
            nRowIndex++;
            CaptionItemInvoiceName(nRowIndex);

            // Skips the preferred-material row for InStock and PlanInStock. For those two types,
            // billMaterialEditor stays null.
            if (materialEnum != MaterialSellType.InStock && materialEnum != MaterialSellType.PlanInStock)
            {
                //物料优选
                nRowIndex++;
                CaptionItemPreferenceBillMaterial(nRowIndex);
            }

            //单据日期
            nRowIndex++;
            CaptionItemBillDateFrom(nRowIndex);
            nRowIndex++;
            CaptionItemBillDateTo(nRowIndex);

            // Adds the type-specific status row or rows. Each case that sets EditBillDateFrom or
            // EditBillDateTo relies on both date editors having been created just above.
            switch (materialEnum)
            {
                case MaterialSellType.AddBill:
                    //4季度框
                    nRowIndex++;
                    Caption4BillVerionDone(nRowIndex);
                    break;
                case MaterialSellType.BillVersionDone:
                    //单据状态
                    nRowIndex++;
                    CaptionItemApproveStatus(nRowIndex);
                    // Several types blank the default date captions. AddBill and AllBill keep
                    // them, and PlanInStock replaces them with its own labels.
                    EditBillDateFrom.Caption = "";
                    EditBillDateTo.Caption = "";
                    break;
                case MaterialSellType.BillGathering:
                    //领料状态
                    nRowIndex++;
                    CaptionItemGatheringStatus(nRowIndex);
                    EditBillDateFrom.Caption = "";
                    EditBillDateTo.Caption = "";
                    break;
                case MaterialSellType.PlanOutStock:
                    //入库状态--已入库/部分入库/未入库
                    nRowIndex++;
                    // Passed by reference because the three checkboxes take three rows. The method
                    // advances the caller's index by two, so the buttons land below the third box.
                    // For PlanOutStock, the checkboxes take rows 6 to 8 and the buttons row 9.
                    CaptionItemAllInStock(ref nRowIndex);
                    EditBillDateFrom.Caption = "";
                    EditBillDateTo.Caption = "";
                    break;
                case MaterialSellType.OutStock:
                    //单据状态
                    nRowIndex++;
                    CaptionItemApproveStatus(nRowIndex);
                    EditBillDateFrom.Caption = "";
                    EditBillDateTo.Caption = "";
                    break;
                case MaterialSellType.AllBill:
                    //显示4季度框
                    nRowIndex++;
                    Caption4Display4BillVersionDone(nRowIndex);
                    break;
                case MaterialSellType.PlanInStock:
                    //出货情况：已开单/部分开单/未开单
                    nRowIndex++;
                    // Same by-reference pattern as the in-stock case. For PlanInStock, which has
                    // no material or preference rows, the checkboxes take rows 5 to 7 and the
                    // buttons row 8.
                    CaptionItemAllProduceInStock(ref nRowIndex);
                    EditBillDateFrom.Caption = "接收日期从";
                    EditBillDateTo.Caption = "到";
                    break;
                case MaterialSellType.InStock:
                    //单据状态
                    nRowIndex++;
                    CaptionItemApproveStatus(nRowIndex);
                    EditBillDateFrom.Caption = "";
                    EditBillDateTo.Caption = "";
                    break;
            }

            //查询按钮
            nRowIndex++;
            Button btnSelect = new Button();
            btnSelect.Name = "btnSelect";
            btnSelect.Text = "";
            btnSelect.Click += new EventHandler(btnSelect_Click);
            pnlList.Controls.Add(btnSelect);
            // The query button takes column 0 of the final row, and the show-all button takes
            // column 1 of the same row.
            pnlList.SetControlPosition(btnSelect, 0, nRowIndex, 1, 1);

            Button btnSearchAll = new Button();
            btnSearchAll.Name = "btnSearchAll";
            btnSearchAll.Text = "";
            btnSearchAll.Click += new EventHandler(btnSearchAll_Click);
            pnlList.Controls.Add(btnSearchAll);
            pnlList.SetControlPosition(btnSearchAll, 1, nRowIndex, 1, 1);

            #endregion

            // 增加到规定的位置
            pnlList.Dock = DockStyle.Fill;
            // Converts the last used index into a row count, since indices start at 0.
            nRowIndex++;
            int nRowHeight = 23;
            // Height is the row count times 23 plus one button height. For AddBill, the rows are
            // customer 0 through the checkbox at 6 and the buttons at 7, giving 8 rows. That is 8
            // × 23 = 184 pixels plus the button's height. For PlanOutStock, it is 10 rows, or 230
            // plus the button.
            pnlCriterial.Size = new System.Drawing.Size(pnlCriterial.Size.Width, nRowIndex * nRowHeight + btnSelect.Height);
            // The panel is added only after every row and button exists, which is also why
            // btnSelect.Height can be read above.
            pnlCriterial.Controls.Add(pnlList);
        }

        /// <summary>
        /// 单据日期到
        /// </summary>
        private void CaptionItemBillDateTo(int nRowIndex)
        {
            // Always created regardless of type. AssignTextBoxValue reads its text without a null
            // check.
            EditBillDateTo = new ITSEditorNew();
            EditBillDateTo.Name = "txtBillDateTo";
            EditBillDateTo.Caption = "单据日期到";
            EditBillDateTo.Height = 20;
            EditBillDateTo.TSValueType = enTSTextBoxValueType.ItemCode;
            EditBillDateTo.AlwaysPromptItemModel = false;
            EditBillDateTo.CanBeEmpty = true;
            EditBillDateTo.FormatString = "yyyy-MM-dd";
            EditBillDateTo.IncludeNCodeForbidden = false;
            EditBillDateTo.NCodeClassID = 0;
            EditBillDateTo.PromptBizObjID = 0;
            EditBillDateTo.ResetInputPromptDataNextTime = false;
            EditBillDateTo.ShowImageBox = false;
            EditBillDateTo.TabIndex = 8;
            EditBillDateTo.WordWrap = true;
            // Defaults to today. If the text is later blank or unparsable, AssignTextBoxValue
            // substitutes DateTime.Now.
            EditBillDateTo.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.pnlList.Controls.Add(EditBillDateTo);
            this.pnlList.SetControlPosition(EditBillDateTo, 0, nRowIndex, 2, 1);

        }

        /// <summary>
        /// 单据日期从
        /// </summary>
        private void CaptionItemBillDateFrom(int nRowIndex)
        {
            // Always created, like the end-date editor. Its caption may be blanked or replaced
            // afterwards by the type switch in InitWorkPanel.
            EditBillDateFrom = new ITSEditorNew();
            EditBillDateFrom.Name = "txtBillDateFrom";
            EditBillDateFrom.Caption = "单据日期从";
            EditBillDateFrom.Height = 20;
            EditBillDateFrom.TSValueType = enTSTextBoxValueType.ItemCode;
            EditBillDateFrom.AlwaysPromptItemModel = false;
            EditBillDateFrom.CanBeEmpty = true;
            EditBillDateFrom.FormatString = "yyyy-MM-dd";
            EditBillDateFrom.IncludeNCodeForbidden = false;
            EditBillDateFrom.NCodeClassID = 0;
            EditBillDateFrom.PromptBizObjID = 0;
            EditBillDateFrom.ResetInputPromptDataNextTime = false;
            EditBillDateFrom.ShowImageBox = false;
            EditBillDateFrom.WordWrap = true;
            // Defaults to AutoAddDay days before today. With the default of 7, the range starts
            // seven days before the end date's default of today.
            EditBillDateFrom.Text = DateTime.Now.AddDays(-AutoAddDay).ToString("yyyy-MM-dd");
            this.pnlList.Controls.Add(EditBillDateFrom);
            this.pnlList.SetControlPosition(EditBillDateFrom, 0, nRowIndex, 2, 1);

        }

        /// <summary>
        /// 物料优选文本框
        /// </summary>
        private void CaptionItemPreferenceBillMaterial(int nRowIndex)
        {
            // Its drop-down values are not fixed here. They are fetched by the PopupGetDataSource
            // handler below, using ConstValue as the ID and ConstText as the shown text.
            billMaterialEditor = new ZalveZa.Controls.TSEditor();
            billMaterialEditor.CanBeEmpty = true;
            billMaterialEditor.Caption = "物料优选";
            billMaterialEditor.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.NCodeID;
            billMaterialEditor.IDColumnName = "ConstValue";
            billMaterialEditor.CodeColumnName = "ConstText";
            billMaterialEditor.IncludeNCodeForbidden = false;
            billMaterialEditor.Name = "txtPreferenceBillMaterial";
            billMaterialEditor.PromptButtonType = enPromptButtonType.List;
            billMaterialEditor.ResetInputPromptDataNextTime = false;
            billMaterialEditor.SelectionStart = 0;
            billMaterialEditor.ShowImageBox = false;
            billMaterialEditor.TabIndex = 35;
            billMaterialEditor.Height = 20;
            billMaterialEditor.TextColumnName = "ConstText";
            billMaterialEditor.WordWrap = true;
            billMaterialEditor.PopupGetDataSource += new EventHandler(viewFactWB_PopupGetDataSource);
            // Replaces the popup's column list so only the ConstText column is shown.
            var ac = ((ZalveZa.UIControl.TSTextBox)billMaterialEditor).ListColumns;
            ac.Clear();
            ac.Add("ConstText");
            billMaterialEditor.Text = "";
            this.pnlList.Controls.Add(billMaterialEditor);
            this.pnlList.SetControlPosition(billMaterialEditor, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// Runs whenever the preferred-material editor asks for its popup data, so the list is
        /// re-fetched on each request. The count, error code and error message returned by
        /// reference are not checked. Whatever view comes back is bound directly.
        /// </summary>
        void viewFactWB_PopupGetDataSource(object sender, EventArgs e)
        {
            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError retValue = default(CYSAREX.Data.Contants.enDataProxyError);
            string submitErrMessage = "";
            var strFind = "FieldName = 'PreferenceBillMaterial'";
            // Restricts the rows to those whose FieldName is PreferenceBillMaterial.
            System.Data.DataView viewFactWB = ZalveZa.Data.WSSynCaller.GetOnePage(false, 18700, strFind, ref TotalCount, ref retValue, ref submitErrMessage);
            billMaterialEditor.DataSource = viewFactWB;
        }
        #endregion



        #region 界面分解项

        /// <summary>
        /// 入库状态
        /// </summary>
        private void CaptionItemAllInStock(ref int nRowIndex)
        {
            #region 全入库状态
            // Built only for PlanOutStock. The three in-stock boxes default to all unchecked, then
            // part and not-in-stock checked, and ResetCtrlValue restores the same pattern.
            cbAllInStock = new ZalveZa.UIControl.TSCheckBox();
            cbAllInStock.Name = "cbAllInStock";
            cbAllInStock.Caption = "已入库";
            cbAllInStock.Height = 20;
            cbAllInStock.Checked = false;
            // Only this first box has a handler. Checking it clears the other two, but checking
            // either of the other two does not clear it.
            cbAllInStock.CheckedChanged += new EventHandler(cbAllInStock_CheckedChanged);
            this.pnlList.Controls.Add(cbAllInStock);
            this.pnlList.SetControlPosition(cbAllInStock, 0, nRowIndex, 2, 1);
            #endregion

            #region 部分入库状态
            // Advances the caller's row index because the parameter is by reference, placing each
            // box on its own row.
            nRowIndex++;
            cbPartInStock = new ZalveZa.UIControl.TSCheckBox();
            cbPartInStock.Caption = "部分入库";
            cbPartInStock.CaptionForeColor = SystemColors.ControlText;
            cbPartInStock.CaptionValidation = "";
            cbPartInStock.Checked = true;
            cbPartInStock.Name = "cbPartInStock";
            cbPartInStock.ReadOnly = false;
            cbPartInStock.Size = new System.Drawing.Size(257, 22);
            cbPartInStock.TabIndex = 20;
            this.pnlList.Controls.Add(cbPartInStock);
            this.pnlList.SetControlPosition(cbPartInStock, 0, nRowIndex, 2, 1);
            #endregion

            #region 未入库状态
            nRowIndex++;
            cbNotInStock = new ZalveZa.UIControl.TSCheckBox();
            cbNotInStock.Caption = "没有入库";
            cbNotInStock.CaptionForeColor = SystemColors.ControlText;
            cbNotInStock.CaptionValidation = "";
            cbNotInStock.Checked = true;
            cbNotInStock.Name = "cbNotInStock";
            cbNotInStock.ReadOnly = false;
            cbNotInStock.Size = new System.Drawing.Size(257, 22);
            cbNotInStock.TabIndex = 21;
            this.pnlList.Controls.Add(cbNotInStock);
            this.pnlList.SetControlPosition(cbNotInStock, 0, nRowIndex, 2, 1);
            #endregion

        }

        /// <summary>
        /// 开单状态
        /// </summary>
        private void CaptionItemAllProduceInStock(ref int nRowIndex)
        {
            #region 完全开单状态
            // Built only for PlanInStock, with the same default pattern and one-way clearing as
            // the in-stock boxes.
            cbAllProduceInStock = new ZalveZa.UIControl.TSCheckBox();
            cbAllProduceInStock.Name = "cbAllProduceInStock";
            cbAllProduceInStock.Caption = "完全开单";
            cbAllProduceInStock.Height = 20;
            cbAllProduceInStock.Checked = false;
            cbAllProduceInStock.CheckedChanged += new EventHandler(cbAllProduceInStock_CheckedChanged);
            this.pnlList.Controls.Add(cbAllProduceInStock);
            this.pnlList.SetControlPosition(cbAllProduceInStock, 0, nRowIndex, 2, 1);
            #endregion

            #region 部分开单状态
            nRowIndex++;
            cbPartProduceInStock = new ZalveZa.UIControl.TSCheckBox();
            cbPartProduceInStock.Caption = "部分开单";
            cbPartProduceInStock.CaptionForeColor = SystemColors.ControlText;
            cbPartProduceInStock.CaptionValidation = "";
            cbPartProduceInStock.Checked = true;
            cbPartProduceInStock.Name = "cbPartProduceInStock";
            cbPartProduceInStock.ReadOnly = false;
            cbPartProduceInStock.Size = new System.Drawing.Size(257, 22);
            cbPartProduceInStock.TabIndex = 20;
            this.pnlList.Controls.Add(cbPartProduceInStock);
            this.pnlList.SetControlPosition(cbPartProduceInStock, 0, nRowIndex, 2, 1);
            #endregion

            #region 没有开单状态
            nRowIndex++;
            cbNotProduceInStock = new ZalveZa.UIControl.TSCheckBox();
            cbNotProduceInStock.Caption = "没有开单";
            cbNotProduceInStock.CaptionForeColor = SystemColors.ControlText;
            cbNotProduceInStock.CaptionValidation = "";
            cbNotProduceInStock.Checked = true;
            cbNotProduceInStock.Name = "cbNotProduceInStock";
            cbNotProduceInStock.ReadOnly = false;
            cbNotProduceInStock.Size = new System.Drawing.Size(257, 22);
            cbNotProduceInStock.TabIndex = 21;
            this.pnlList.Controls.Add(cbNotProduceInStock);
            this.pnlList.SetControlPosition(cbNotProduceInStock, 0, nRowIndex, 2, 1);
            #endregion
        }

        /// <summary>
        /// 领料状态选择
        /// </summary>
        private void CaptionItemGatheringStatus(int nRowIndex)
        {
            // Built only for BillGathering. When checked, it both sets the gathering criterion and
            // enables CanOperate on the next query.
            cbGatheringStatus = new ZalveZa.UIControl.TSCheckBox();
            cbGatheringStatus.Name = "cbGatheringStatus";
            cbGatheringStatus.Caption = "全领料";
            cbGatheringStatus.Height = 20;
            cbGatheringStatus.Checked = false;
            this.pnlList.Controls.Add(cbGatheringStatus);
            this.pnlList.SetControlPosition(cbGatheringStatus, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// 显示4季度
        /// </summary>
        private void Caption4Display4BillVersionDone(int nRowIndex)
        {
            // Built only for AllBill. When checked, it sets Display4AllBill and enables CanOperate
            // on the next query.
            cbDisplay4AllBill = new ZalveZa.UIControl.TSCheckBox();
            cbDisplay4AllBill.Name = "cbDisplay4AllBill";
            cbDisplay4AllBill.Caption = "显示4季度";
            cbDisplay4AllBill.Height = 20;
            cbDisplay4AllBill.Checked = false;
            this.pnlList.Controls.Add(cbDisplay4AllBill);
            this.pnlList.SetControlPosition(cbDisplay4AllBill, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        private void CaptionItemApproveStatus(int nRowIndex)
        {
            // Shared by BillVersionDone, OutStock and InStock. Each of those types reads it into
            // ApproveStatus and CanOperate.
            cbApproveStatus = new ZalveZa.UIControl.TSCheckBox();
            cbApproveStatus.Name = "cbApproveStatus";
            cbApproveStatus.Caption = "确认状态";
            cbApproveStatus.Height = 20;
            cbApproveStatus.Checked = false;
            this.pnlList.Controls.Add(cbApproveStatus);
            this.pnlList.SetControlPosition(cbApproveStatus, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// 4季度框
        /// </summary>
        private void Caption4BillVerionDone(int nRowIndex)
        {
            // Built only for AddBill and read back into BillVersionDone.
            cbBillVersionDone = new ZalveZa.UIControl.TSCheckBox();
            cbBillVersionDone.Name = "cbBillVersionDone";
            cbBillVersionDone.Caption = "已4季度";
            cbBillVersionDone.Height = 20;
            cbBillVersionDone.Checked = false;
            this.pnlList.Controls.Add(cbBillVersionDone);
            this.pnlList.SetControlPosition(cbBillVersionDone, 0, nRowIndex, 2, 1);

        }

        /// <summary>
        /// 名称
        /// </summary>
        private void CaptionItemInvoiceName(int nRowIndex)
        {
            // Always created. A blank entry is allowed, and its Value4DB becomes InvoiceName on
            // each query.
            EditInvoiceName = new ITSEditorNew();
            EditInvoiceName.AlwaysPromptItemModel = false;
            EditInvoiceName.CanBeEmpty = true;
            EditInvoiceName.Caption = "名称";
            EditInvoiceName.CaptionForeColor = Color.DarkGreen;
            EditInvoiceName.ForeColor = SystemColors.InfoText;
            EditInvoiceName.FormatString = "";
            EditInvoiceName.IncludeNCodeForbidden = false;
            EditInvoiceName.Name = "txtInvoiceName";
            EditInvoiceName.NCodeClassID = 0;
            EditInvoiceName.PromptBizObjID = 0;
            EditInvoiceName.ResetInputPromptDataNextTime = false;
            EditInvoiceName.SelectionStart = 0;
            EditInvoiceName.ShowImageBox = false;
            EditInvoiceName.TabIndex = 19;
            EditInvoiceName.Text = "";
            EditInvoiceName.ValueMember = enTSTextBoxMemberType.NCodeID;
            EditInvoiceName.WordWrap = true;
            EditInvoiceName.Height = 20;
            this.pnlList.Controls.Add(EditInvoiceName);
            this.pnlList.SetControlPosition(EditInvoiceName, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// 地区
        /// </summary>
        private void CaptionItemCustomerRegion(int nRowIndex)
        {
            // Always created. The popup lists the NCode and fTVItemName columns, and the value
            // stored for the query comes from Value4DB.
            EditCustomerRegion = new ITSEditorNew();
            EditCustomerRegion.Name = "txtRegion";
            EditCustomerRegion.Caption = "地区";
            EditCustomerRegion.PromptBizObjID = 10015;
            EditCustomerRegion.Height = 20;
            EditCustomerRegion.Value4DB = "";
            EditCustomerRegion.TSValueType = enTSTextBoxValueType.ItemName;
            EditCustomerRegion.IDColumnName = "fTVItemID";
            EditCustomerRegion.CodeColumnName = "NCode";
            EditCustomerRegion.TextColumnName = "fTVItemName";
            EditCustomerRegion.NCodeClassID = 0;
            EditCustomerRegion.fTVNCodeClassID = 1005;
            EditCustomerRegion.PromptButtonType = enPromptButtonType.Details;
            // Clears and rebuilds the popup's column list, so only the two columns added below are
            // shown.
            var ac = ((ZalveZa.UIControl.TSTextBox)EditCustomerRegion).ListColumns;
            ac.Clear();
            ac.Add("NCode");
            ac.Add("fTVItemName");
            EditCustomerRegion.CanBeEmpty = true;
            this.pnlList.Controls.Add(EditCustomerRegion);
            this.pnlList.SetControlPosition(EditCustomerRegion, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// 客户
        /// </summary>
        private void CaptionItemCustomer(int nRowIndex)
        {
            // Always created and placed on row 0, so every type's criteria start with the
            // customer.
            EditCustomer = new ITSEditorNew();
            EditCustomer.Name = "txtCustomer";
            EditCustomer.Caption = "客户";
            EditCustomer.Height = 20;
            EditCustomer.Value4DB = "";
            EditCustomer.CodeColumnName = "NCode";
            EditCustomer.IDColumnName = "NCodeItemID";
            EditCustomer.TextColumnName = "NCodeName";
            EditCustomer.fTVNCodeClassID = 6;
            EditCustomer.NCodeClassID = 6;
            EditCustomer.IncludeNCodeForbidden = false;
            EditCustomer.PromptBizObjID = 10003;
            EditCustomer.TSValueType = enTSTextBoxValueType.ItemName;
            EditCustomer.AlwaysPromptItemModel = false;
            EditCustomer.CaculateCanEdit = false;
            EditCustomer.CanBeEmpty = true;
            EditCustomer.PopupManageButtonVisible = true;
            EditCustomer.PromptButtonType = enPromptButtonType.Details;
            EditCustomer.ResetInputPromptDataNextTime = false;
            EditCustomer.ShowImageBox = false;
            EditCustomer.Text = "";
            EditCustomer.TSEditorStyle = default(ZalveZa.Enums.EditorStyle);
            EditCustomer.WordWrap = true;
            var ac = ((ZalveZa.UIControl.TSTextBox)EditCustomer).ListColumns;
            ac.Clear();
            ac.Add("NCode");
            ac.Add("NCodeName");
            this.pnlList.Controls.Add(EditCustomer);
            this.pnlList.SetControlPosition(EditCustomer, 0, nRowIndex, 2, 1);
        }

        /// <summary>
        /// 物料
        /// </summary>
        private void CaptionItemNCode(int nRowIndex)
        {
            #region  物料
            // Built only for OutStock and InStock, directly below the customer row.
            EditItemNCode = new ITSEditorNew();
            EditItemNCode.Name = "txtItemNCode";
            EditItemNCode.Caption = "物料";
            EditItemNCode.PromptBizObjID = 308;
            EditItemNCode.Height = 20;
            EditItemNCode.Value4DB = "";
            EditItemNCode.TSValueType = enTSTextBoxValueType.ItemName;
            EditItemNCode.IDColumnName = "NCodeItemID";
            EditItemNCode.CodeColumnName = "NCode";
            EditItemNCode.TextColumnName = "NCodeName";
            EditItemNCode.NCodeClassID = 3;
            EditItemNCode.fTVNCodeClassID = 1005;
            EditItemNCode.PromptButtonType = enPromptButtonType.Details;
            var ac = ((ZalveZa.UIControl.TSTextBox)EditItemNCode).ListColumns;
            ac.Clear();
            ac.Add("NCode");
            ac.Add("NCodeName");
            EditItemNCode.CanBeEmpty = true;
            // Lets the user enter a material code that is not in the prompt list.
            EditItemNCode.PromptStepAllowNotExists = true;
            EditItemNCode.ResetInputPromptDataNextTime = false;
            EditItemNCode.PopupManageButtonVisible = true;
            EditItemNCode.IncludeNCodeForbidden = false;
            EditItemNCode.GetFocusMember = enTSTextBoxMemberType.NCodeID;
            EditItemNCode.ValueMember = enTSTextBoxMemberType.NCodeID;
            EditItemNCode.WordWrap = true;
            this.pnlList.Controls.Add(EditItemNCode);
            this.pnlList.SetControlPosition(EditItemNCode, 0, nRowIndex, 2, 1);
            #endregion
        }

        #endregion

        #region EditItemChanged 选择值改变

        /// <summary>
        /// 选中已入库时清除部分入库和没有入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cbAllInStock_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on checking. Unchecking the all-in-stock box leaves the other two as they
            // are.
            if (((ZalveZa.UIControl.TSCheckBox)sender).Checked)
            {
                cbPartInStock.Checked = false;
                cbNotInStock.Checked = false;
            }
        }

        /// <summary>
        /// 选中完全开单时清除部分开单和没有开单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cbAllProduceInStock_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the in-stock handler for the order-opening boxes. Only checking the first
            // box clears the other two.
            if (((ZalveZa.UIControl.TSCheckBox)sender).Checked)
            {
                cbPartProduceInStock.Checked = false;
                cbNotProduceInStock.Checked = false;
            }
        }


        #endregion

        #region 赋值
        /// <summary>
        /// Copies editor values into the criteria object before a query. It runs only from the
        /// query button, which exists only after InitWorkPanel, so the always-built date editors
        /// are non-null here. The optional editors are guarded by null checks because whether they
        /// exist depends on the type.
        /// </summary>
        private void AssignTextBoxValue()
        {
            if (EditCustomer != null)
            {
                materialEnumCtrlValue.CustomerNCodeID = EditCustomer.Value4DB.ToString();
            }
            if (EditCustomerRegion != null)
            {
                materialEnumCtrlValue.CustomerRegionNCodeID = EditCustomerRegion.Value4DB.ToString();
            }
            if (EditInvoiceName != null)
            {
                materialEnumCtrlValue.InvoiceName = EditInvoiceName.Value4DB.ToString();
            }
            if (billMaterialEditor != null)
            {
                materialEnumCtrlValue.PreferenceBillMaterial = billMaterialEditor.Value4DB.ToString();
            }

            //格式化时间
            DateTime Date;
            // A blank or unparsable start date becomes DateTime.MinValue, which leaves the start
            // of the range open.
            if (DateTime.TryParse(EditBillDateFrom.Text, out Date))
            {
                materialEnumCtrlValue.BillDateFrom = Date;
            }
            else
            {
                // For example, after show-all clears the text, the start date is stored as
                // DateTime.MinValue.
                materialEnumCtrlValue.BillDateFrom = DateTime.MinValue;
            }
            DateTime DateTo;
            if (DateTime.TryParse(EditBillDateTo.Text, out DateTo))
            {
                materialEnumCtrlValue.BillDateTo = DateTo;
            }
            else
            {
                // A blank or unparsable end date becomes the current moment, so the range ends now
                // rather than staying open.
                materialEnumCtrlValue.BillDateTo = DateTime.Now;
            }

            // Reads only the checkboxes built for this type in InitWorkPanel. Each case must match
            // the one there, or the checkbox read here would be null.
            switch (materialEnum)
            {
                case MaterialSellType.AddBill:
                    materialEnumCtrlValue.BillVersionDone = cbBillVersionDone.Checked;
                    CanOperate = cbBillVersionDone.Checked;
                    break;
                case MaterialSellType.BillVersionDone:
                    materialEnumCtrlValue.ApproveStatus = cbApproveStatus.Checked;
                    CanOperate = cbApproveStatus.Checked;
                    break;
                case MaterialSellType.BillGathering:
                    materialEnumCtrlValue.GatheringStatus = cbGatheringStatus.Checked;
                    CanOperate = cbGatheringStatus.Checked;
                    break;
                case MaterialSellType.PlanOutStock:
                    materialEnumCtrlValue.AllInStock = cbAllInStock.Checked;
                    materialEnumCtrlValue.PartInStock = cbPartInStock.Checked;
                    materialEnumCtrlValue.NotInStock = cbNotInStock.Checked;
                    // Only the all-in-stock box drives CanOperate. The part and not-in-stock flags
                    // affect the filter but not this value.
                    CanOperate = cbAllInStock.Checked;
                    break;
                case MaterialSellType.OutStock:
                    materialEnumCtrlValue.ApproveStatus = cbApproveStatus.Checked;
                    CanOperate = cbApproveStatus.Checked;
                    break;
                case MaterialSellType.AllBill:
                    materialEnumCtrlValue.Display4AllBill = cbDisplay4AllBill.Checked;
                    CanOperate = cbDisplay4AllBill.Checked;
                    break;
                case MaterialSellType.PlanInStock:
                    materialEnumCtrlValue.AllProduceInStock = cbAllProduceInStock.Checked;
                    materialEnumCtrlValue.PartProduceInStock = cbPartProduceInStock.Checked;
                    materialEnumCtrlValue.NotProduceInStock = cbNotProduceInStock.Checked;
                    // As with PlanOutStock, only the first status box decides CanOperate.
                    CanOperate = cbAllProduceInStock.Checked;
                    break;
                case MaterialSellType.InStock:
                    materialEnumCtrlValue.ApproveStatus = cbApproveStatus.Checked;
                    CanOperate = cbApproveStatus.Checked;
                    break;
            }

        }

        /// <summary>
        /// 恢复界面条件的默认值
        /// </summary>
        private void ResetCtrlValue()
        {
            // Restores the defaults for show-all. Every control is null-checked because each type
            // builds only some of them, and none exist before the work panel is built.
            if (EditCustomer != null)
            {
                EditCustomer.Value4DB = string.Empty;
            }
            if (EditCustomerRegion != null)
            {
                EditCustomerRegion.Value4DB = string.Empty;
            }
            if (EditInvoiceName != null)
            {
                EditInvoiceName.Value4DB = string.Empty;
            }
            // Clears both the stored value and the shown text of the preferred-material editor.
            // The other lookup editors reset only Value4DB.
            if (billMaterialEditor != null)
            {
                billMaterialEditor.Value4DB = string.Empty;
                billMaterialEditor.Text = string.Empty;
            }
            // Both dates are cleared to empty rather than restored to their default range. A later
            // query therefore spans from DateTime.MinValue to now until the user enters dates.
            if (EditBillDateFrom != null)
            {
                EditBillDateFrom.Text = "";
            }
            if (EditBillDateTo != null)
            {
                EditBillDateTo.Text = "";
            }
            if (cbBillVersionDone != null)
            {
                cbBillVersionDone.Checked = false;
            }
            if (cbApproveStatus != null)
            {
                cbApproveStatus.Checked = false;
            }
            if (cbAllInStock != null)
            {
                cbAllInStock.Checked = false;
            }
            if (cbGatheringStatus != null)
            {
                cbGatheringStatus.Checked = false;
            }
            if (cbDisplay4AllBill != null)
            {
                cbDisplay4AllBill.Checked = false;
            }
            // The part and not-yet boxes go back to checked, matching how they are first created.
            if (cbPartInStock != null)
            {
                cbPartInStock.Checked = true;
            }
            if (cbNotInStock != null)
            {
                cbNotInStock.Checked = true;
            }
            if (cbAllProduceInStock != null)
            {
                cbAllProduceInStock.Checked = false;
            }
            if (cbPartProduceInStock != null)
            {
                cbPartProduceInStock.Checked = true;
            }
            if (cbNotProduceInStock != null)
            {
                cbNotProduceInStock.Checked = true;
            }
        }

        #endregion

        #endregion
    }
}
