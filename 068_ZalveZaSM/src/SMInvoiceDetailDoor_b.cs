/*
 * Runs a WinForms bill page on UIBill that shows a door sales invoice with a detail grid, a
 * parameter list for the current row and an information panel at the bottom. The base class asks
 * the overrides for adapter and presentation types and instances. As they are created, the edit
 * presentation is kept in billPage and the child query presentation in billchild, and the event
 * handlers read both later. OnLoad pushes any "OrderDetail" table from PassValue into the child
 * adapter result before the base load runs. Status changes resize the bottom panel, and a link in
 * the title opens the source invoice in a dialog page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using System.Drawing;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.SM.Adapter;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    /// <summary>
    /// 门类销售单据明细
    /// </summary>
    public partial class SMInvoiceDetailDoor_b : UIBill, IPlugin
    {
        #region 变量
        /// <summary>
        /// Set by OnGetPresentationChild and null until then; grdChild_CurrentCellChanged does
        /// nothing while it is null.
        /// </summary>
        private SMInvoiceDetailDoor_Query billchild;
        /// <summary>
        /// Set by OnGetPresentationEdit, which also subscribes DataBind to its BillStatusChanged
        /// event.
        /// </summary>
        private SMInvoiceDetailDoor_Bill billPage;
        /// <summary>
        /// Index of the grid row whose parameters lvParmValue last showed. It starts at 0, so a
        /// current-cell change that lands on row 0 before any other row returns without filling the
        /// list.
        /// </summary>
        private int mCurrentRowIndex;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region::重写的函数
        /// <summary>
        /// The import runs before base.OnLoad, so the rows are already in the child adapter result
        /// when the base load runs. The casts require the first child of EditPresentation to be a
        /// PresentationQuery whose AdapterResult implements IAdapterResult; otherwise an
        /// InvalidCastException is thrown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            DataTable importdata = null;
            if (this.PassValue.ContainsKey("OrderDetail"))
            {
                // The as cast yields null when the entry is not a DataTable, and that null is
                // passed on to ImportMultiInputData.
                importdata = this.PassValue["OrderDetail"] as DataTable;
                ((IAdapterResult)(((PresentationQuery)(((PresentationEdit)EditPresentation).PresentationChildren[0])).AdapterResult)).ImportMultiInputData(importdata);
            }
            // Timing markers around the base load, recorded through ActionTime.
            ActionTime.SMInvoiceDetailDoor("开始OnLoad", enActionTime.Action);
            base.OnLoad(e);
            ActionTime.SMInvoiceDetailDoor("结束OnLoad", enActionTime.Action);
        }

        public override void PreShowPage()
        {
            ActionTime.SMInvoiceDetailDoor("开始PreShowPage", enActionTime.Action);

            base.PreShowPage();

            ActionTime.SMInvoiceDetailDoor("结束PreShowPage", enActionTime.Action);

        }


        /// <summary>
        /// Values handed in by whoever opens the page. It must be non-null before OnLoad, because
        /// OnLoad calls ContainsKey on it directly.
        /// </summary>
        public Dictionary<string, object> PassValue
        {
            get;
            set;
        }


        #region 成员
        /// <summary>
        /// 获取 或 设置 字段适配器类型
        /// </summary>
        protected override System.Type AdapterFieldType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Field); }
        }

        /// <summary>
        /// 获取 或 设置 编辑界面类型
        /// </summary>
        protected override System.Type PresentationEditType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Bill); }
        }

        /// <summary>
        /// 重写以重新分配 PresentationEdit 实例
        /// </summary>
        /// <returns>PresenttaionEdit 的派生实例</returns>
        protected override ZalveZa.Presentation.PresentationEdit OnGetPresentationEdit()
        {
            // The as cast gives null if the base returns another type, and the subscription on the
            // next line would then throw.
            billPage = base.OnGetPresentationEdit() as SMInvoiceDetailDoor_Bill;
            billPage.BillStatusChanged += new EventHandler(DataBind);
            return billPage;

        }

        /// <summary>
        /// Runs on each BillStatusChanged event. ChangePageStatus lays out tsMoreInfo for the
        /// current edit status and reports through its out parameter the height that pnlBottom must
        /// take. Exceptions go to WinFunction.DealWithError and do not propagate.
        /// </summary>
        private void DataBind(object sender, EventArgs e)
        {
            try
            {
                int tempHeight;
                tsMoreInfo.ChangePageStatus(billPage.EditPageStatus, out tempHeight);
                this.pnlBottom.Height = tempHeight;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        private void grdChild_CurrentCellChanged(object sender, EventArgs e)
        {
            ListViewItem item = null;
            try
            {
                // Without a child presentation there are no parameter tables, so the event is
                // ignored.
                if (billchild != null)
                {
                    DataGridViewRow row = grdChild.CurrentRow;
                    // The list is rebuilt only when the current row index changes. Moving between
                    // cells of the same row keeps the list as it is.
                    if (row == null || mCurrentRowIndex == row.Index)
                    {
                        return;
                    }
                    mCurrentRowIndex = row.Index;
                    Dictionary<long, DataTable> parmTables = billchild.DicResultUnitConverts4BOMDoorHeader;
                    // The list is cleared before the lookup, so a row with no parameters leaves it
                    // empty.
                    lvParmValue.Items.Clear();
                    // DBNull maps to 0, which the next test treats as having no BOM header. For
                    // example, a cell value of 15 selects parmTables[15] if that key exists.
                    long bomHeaderId = row.Cells["BOMHeaderID"].Value == (object)DBNull.Value ? 0L : Convert.ToInt64(row.Cells["BOMHeaderID"].Value);
                    if (bomHeaderId > 0L && parmTables != null && parmTables.ContainsKey(bomHeaderId))
                    {
                        foreach (DataRow dr in parmTables[bomHeaderId].Rows)
                        {
                            // Each parameter row becomes one item: the name in the first column
                            // and the value as a subitem. TrimEnd with an empty array removes
                            // trailing whitespace.
                            item = new ListViewItem(dr["BOMParmName"].ToString().TrimEnd(new char[0]));
                            item.SubItems.Add(dr["BOMDoorParmValue"].ToString().TrimEnd(new char[0]));
                            lvParmValue.Items.Add(item);
                        }
                        lvParmValue.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void pnlTitle_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Centres the picture from the panel width. With a width of 901, (901 - 100) / 2 -
                // 100 = 300 using integer division, which matches the designer x position; y is
                // reset to 0.
                picEmergent.Location = new Point((pnlTitle.Width - 100) / 2 - 100, 0);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lvParmValue_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The first column is fixed at 70 pixels and the second fills the rest. At the
                // designer width of 154 the second column gets 84.
                lvParmValue.Columns[0].Width = 70;
                lvParmValue.Columns[1].Width = lvParmValue.Width - lvParmValue.Columns[0].Width;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void lklSourceInvoiceName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string invoiceNo = "";
            try
            {
                // An empty link text means there is no source invoice, so a click does nothing.
                if (lklSourceInvoiceName.Text != "")
                {
                    // The invoice id is read from Tag, not Text. A null Tag throws here and the
                    // error goes to DealWithError.
                    invoiceNo = lklSourceInvoiceName.Tag.ToString();

                    if (invoiceNo != "")
                    {
                        long invoiceId;
                        // The page opens only if the tag parses as a long and the view query
                        // returns at least one row. The filter is built from the parsed number,
                        // not from the raw tag text.
                        if (long.TryParse(invoiceNo, out invoiceId) && PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, "InvoiceNo = " + invoiceId.ToString()).Count != 0)
                        {
                            // The same id is passed as both the key value and the key sequence, at
                            // sequence index 0, and the page opens in edit status.
                            string reqUrl = "30002?" + "_BizObjID=" + "10000" + "&_PKeyValue=" + invoiceNo + "&_PageStatus=_Edit&_MTPageStatus=_Edit" + "&_PKeyValueSeq=" + invoiceNo + "&_PKeyValueSeqIndex=0";
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURL(reqUrl));
                        }
                        else
                        {
                            WinFunction.ShowNormalMessage("原订单不存在！");

                        }
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("原订单不存在！");
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 获取 或 设置 子表适配器结果类型
        /// </summary>
        /// <param name="e">子表编辑事件</param>
        /// <returns>IAdapterResult</returns>
        protected override ZalveZa.IAdapter.IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            // The result adapter is bound to grdChild, the grid whose row changes drive
            // lvParmValue.
            return new ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Result(this.grdChild);
        }

        /// <summary>
        /// 获取 或 设置 按钮适配器类型
        /// </summary>
        protected override System.Type AdapterButtonType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Button); }
        }

        /// <summary>
        /// 重写以重新分配 IAdapterField 实例。
        /// </summary>
        /// <param name="e">字段打开事件</param>
        /// <returns>IAdapterField</returns>
        protected override ZalveZa.IAdapter.IAdapterField OnGetAdapterField(UIOpenFieldEventArgs e)
        {
            // The field adapter receives the fields panel, editor args wrapping tsMoreInfo, the
            // emergent picture, the source link and its panel, so it can fill all of them.
            EditorArgs eArgs = new EditorArgs(tsMoreInfo);
            return new ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Field(this.pnlFields, eArgs, picEmergent, this.lklSourceInvoiceName, this.pnlRepaire);
        }

        /// <summary>
        /// 获取 或 设置 子表界面类型
        /// </summary>
        protected override System.Type PresentationChildType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Query); }
        }

        /// <summary>
        /// 重写以重新分配 PresentationQuery 实例
        /// </summary>
        /// <param name="e">子表打开事件</param>
        /// <returns>PresentationQuery 的派生实例</returns>
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            // If the base returns another type, billchild stays null and the row-change handler
            // stays inert.
            billchild = base.OnGetPresentationChild(e) as SMInvoiceDetailDoor_Query;
            return billchild;
        }
        #region 资源释放
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">参数</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose; base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #endregion

        #endregion
        #endregion
        #region UI
        /// <summary>
        /// UI初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlBottom_T = new System.Windows.Forms.Panel();
            this.tsMoreInfo = new ZalveZa.SM.Controls.SMInvoiceDetailDoorForEditor();
            this.txtReceiveDesc = new ZalveZa.Controls.TSEditor();
            this.txtUnReceived = new ZalveZa.Controls.TSEditor();
            this.txtOriginalRealReceiveAmount = new ZalveZa.Controls.TSEditor();
            this.txtTotalAmount = new ZalveZa.Controls.TSEditor();
            this.txtProduceTime = new ZalveZa.Controls.TSEditor();
            this.txtProduceBy = new ZalveZa.Controls.TSEditor();
            this.txtReturnTime = new ZalveZa.Controls.TSEditor();
            this.txtApproveTime = new ZalveZa.Controls.TSEditor();
            this.txtCreateTime = new ZalveZa.Controls.TSEditor();
            this.txtReturnBy = new ZalveZa.Controls.TSEditor();
            this.txtCreateBy = new ZalveZa.Controls.TSEditor();
            this.txtApproveBy = new ZalveZa.Controls.TSEditor();
            this.pnlGrdMain = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvParmValue = new System.Windows.Forms.ListView();
            this.cID = new System.Windows.Forms.ColumnHeader();
            this.cParmValue = new System.Windows.Forms.ColumnHeader();
            this.picEmergent = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lklSourceInvoiceName = new System.Windows.Forms.LinkLabel();
            this.pnlRepaire = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlBottom_T.SuspendLayout();
            this.pnlGrdMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEmergent)).BeginInit();
            this.pnlRepaire.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(901, 40);
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new System.Drawing.Size(885, 25);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.pnlRepaire);
            this.pnlTitle.Controls.Add(this.picEmergent);
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(901, 44);
            this.pnlTitle.Controls.SetChildIndex(this.lblTitle, 0);
            this.pnlTitle.Controls.SetChildIndex(this.picStatus, 0);
            this.pnlTitle.Controls.SetChildIndex(this.picEmergent, 0);
            this.pnlTitle.Controls.SetChildIndex(this.pnlRepaire, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(400, 12);
            // 
            // pnlPage
            // 
            this.pnlPage.Controls.Add(this.pnlGrdMain);
            this.pnlPage.Controls.Add(this.pnlBottom);
            this.pnlPage.Location = new System.Drawing.Point(0, 84);
            this.pnlPage.Size = new System.Drawing.Size(901, 665);
            this.pnlPage.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlPage.Controls.SetChildIndex(this.pnlFields, 0);
            this.pnlPage.Controls.SetChildIndex(this.lblMiddle, 0);
            this.pnlPage.Controls.SetChildIndex(this.pnlGrdMain, 0);
            // 
            // lblMiddle
            // 
            this.lblMiddle.Size = new System.Drawing.Size(885, 5);
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(430, 0);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlBottom_T);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(8, 461);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(885, 196);
            this.pnlBottom.TabIndex = 11;
            // 
            // pnlBottom_T
            // 
            this.pnlBottom_T.Controls.Add(this.tsMoreInfo);
            this.pnlBottom_T.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom_T.Location = new System.Drawing.Point(0, 0);
            this.pnlBottom_T.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.pnlBottom_T.Name = "pnlBottom_T";
            this.pnlBottom_T.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlBottom_T.Size = new System.Drawing.Size(885, 196);
            this.pnlBottom_T.TabIndex = 0;
            // 
            // tsMoreInfo
            // 
            this.tsMoreInfo.DescripionLong = "";
            this.tsMoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsMoreInfo.Location = new System.Drawing.Point(0, 5);
            this.tsMoreInfo.Name = "tsMoreInfo";
            this.tsMoreInfo.Size = new System.Drawing.Size(885, 186);
            this.tsMoreInfo.TabIndex = 0;
            // 
            // txtReceiveDesc
            // 
            this.txtReceiveDesc.Caption = "";
            this.txtReceiveDesc.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtReceiveDesc.IncludeNCodeForbidden = false;
            this.txtReceiveDesc.Location = new System.Drawing.Point(0, 3);
            this.txtReceiveDesc.Name = "txtReceiveDesc";
            this.txtReceiveDesc.NCodeClassID = 0;
            this.txtReceiveDesc.PromptBizObjID = 0;
            this.txtReceiveDesc.ReadOnly = true;
            this.txtReceiveDesc.ResetInputPromptDataNextTime = false;
            this.txtReceiveDesc.SelectionStart = 0;
            this.txtReceiveDesc.ShowImageBox = false;
            this.txtReceiveDesc.Size = new System.Drawing.Size(556, 23);
            this.txtReceiveDesc.TabIndex = 11;
            this.txtReceiveDesc.Text = "";
            this.txtReceiveDesc.WordWrap = true;
            // 
            // txtUnReceived
            // 
            this.txtUnReceived.Caption = "";
            this.txtUnReceived.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtUnReceived.IncludeNCodeForbidden = false;
            this.txtUnReceived.Location = new System.Drawing.Point(0, 3);
            this.txtUnReceived.Name = "txtUnReceived";
            this.txtUnReceived.NCodeClassID = 0;
            this.txtUnReceived.PromptBizObjID = 0;
            this.txtUnReceived.ReadOnly = true;
            this.txtUnReceived.ResetInputPromptDataNextTime = false;
            this.txtUnReceived.SelectionStart = 0;
            this.txtUnReceived.ShowImageBox = false;
            this.txtUnReceived.Size = new System.Drawing.Size(172, 23);
            this.txtUnReceived.TabIndex = 10;
            this.txtUnReceived.Text = "";
            this.txtUnReceived.WordWrap = true;
            // 
            // txtOriginalRealReceiveAmount
            // 
            this.txtOriginalRealReceiveAmount.Caption = "";
            this.txtOriginalRealReceiveAmount.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtOriginalRealReceiveAmount.IncludeNCodeForbidden = false;
            this.txtOriginalRealReceiveAmount.Location = new System.Drawing.Point(0, 3);
            this.txtOriginalRealReceiveAmount.Name = "txtOriginalRealReceiveAmount";
            this.txtOriginalRealReceiveAmount.NCodeClassID = 0;
            this.txtOriginalRealReceiveAmount.PromptBizObjID = 0;
            this.txtOriginalRealReceiveAmount.ReadOnly = true;
            this.txtOriginalRealReceiveAmount.ResetInputPromptDataNextTime = false;
            this.txtOriginalRealReceiveAmount.SelectionStart = 0;
            this.txtOriginalRealReceiveAmount.ShowImageBox = false;
            this.txtOriginalRealReceiveAmount.Size = new System.Drawing.Size(172, 23);
            this.txtOriginalRealReceiveAmount.TabIndex = 9;
            this.txtOriginalRealReceiveAmount.Text = "";
            this.txtOriginalRealReceiveAmount.WordWrap = true;
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Caption = "";
            this.txtTotalAmount.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtTotalAmount.IncludeNCodeForbidden = false;
            this.txtTotalAmount.Location = new System.Drawing.Point(0, 3);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.NCodeClassID = 0;
            this.txtTotalAmount.PromptBizObjID = 0;
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.ResetInputPromptDataNextTime = false;
            this.txtTotalAmount.SelectionStart = 0;
            this.txtTotalAmount.ShowImageBox = false;
            this.txtTotalAmount.Size = new System.Drawing.Size(172, 23);
            this.txtTotalAmount.TabIndex = 8;
            this.txtTotalAmount.Text = "";
            this.txtTotalAmount.WordWrap = true;
            // 
            // txtProduceTime
            // 
            this.txtProduceTime.Caption = "";
            this.txtProduceTime.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtProduceTime.IncludeNCodeForbidden = false;
            this.txtProduceTime.Location = new System.Drawing.Point(0, 1);
            this.txtProduceTime.Name = "txtProduceTime";
            this.txtProduceTime.NCodeClassID = 0;
            this.txtProduceTime.PromptBizObjID = 0;
            this.txtProduceTime.ReadOnly = true;
            this.txtProduceTime.ResetInputPromptDataNextTime = false;
            this.txtProduceTime.SelectionStart = 0;
            this.txtProduceTime.ShowImageBox = false;
            this.txtProduceTime.Size = new System.Drawing.Size(172, 23);
            this.txtProduceTime.TabIndex = 7;
            this.txtProduceTime.Text = "";
            this.txtProduceTime.WordWrap = true;
            // 
            // txtProduceBy
            // 
            this.txtProduceBy.Caption = "";
            this.txtProduceBy.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtProduceBy.IncludeNCodeForbidden = false;
            this.txtProduceBy.Location = new System.Drawing.Point(0, 1);
            this.txtProduceBy.Name = "txtProduceBy";
            this.txtProduceBy.NCodeClassID = 0;
            this.txtProduceBy.PromptBizObjID = 0;
            this.txtProduceBy.ReadOnly = true;
            this.txtProduceBy.ResetInputPromptDataNextTime = false;
            this.txtProduceBy.SelectionStart = 0;
            this.txtProduceBy.ShowImageBox = false;
            this.txtProduceBy.Size = new System.Drawing.Size(172, 23);
            this.txtProduceBy.TabIndex = 6;
            this.txtProduceBy.Text = "";
            this.txtProduceBy.WordWrap = true;
            // 
            // txtReturnTime
            // 
            this.txtReturnTime.Caption = "";
            this.txtReturnTime.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtReturnTime.IncludeNCodeForbidden = false;
            this.txtReturnTime.Location = new System.Drawing.Point(0, 1);
            this.txtReturnTime.Name = "txtReturnTime";
            this.txtReturnTime.NCodeClassID = 0;
            this.txtReturnTime.PromptBizObjID = 0;
            this.txtReturnTime.ReadOnly = true;
            this.txtReturnTime.ResetInputPromptDataNextTime = false;
            this.txtReturnTime.SelectionStart = 0;
            this.txtReturnTime.ShowImageBox = false;
            this.txtReturnTime.Size = new System.Drawing.Size(172, 23);
            this.txtReturnTime.TabIndex = 5;
            this.txtReturnTime.Text = "";
            this.txtReturnTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTimeType;
            this.txtReturnTime.WordWrap = true;
            // 
            // txtApproveTime
            // 
            this.txtApproveTime.Caption = "";
            this.txtApproveTime.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtApproveTime.IncludeNCodeForbidden = false;
            this.txtApproveTime.Location = new System.Drawing.Point(0, 1);
            this.txtApproveTime.Name = "txtApproveTime";
            this.txtApproveTime.NCodeClassID = 0;
            this.txtApproveTime.PromptBizObjID = 0;
            this.txtApproveTime.ReadOnly = true;
            this.txtApproveTime.ResetInputPromptDataNextTime = false;
            this.txtApproveTime.SelectionStart = 0;
            this.txtApproveTime.ShowImageBox = false;
            this.txtApproveTime.Size = new System.Drawing.Size(172, 23);
            this.txtApproveTime.TabIndex = 4;
            this.txtApproveTime.Text = "";
            this.txtApproveTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTimeType;
            this.txtApproveTime.WordWrap = true;
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Caption = "";
            this.txtCreateTime.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtCreateTime.IncludeNCodeForbidden = false;
            this.txtCreateTime.Location = new System.Drawing.Point(0, 1);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.NCodeClassID = 0;
            this.txtCreateTime.PromptBizObjID = 0;
            this.txtCreateTime.ReadOnly = true;
            this.txtCreateTime.ResetInputPromptDataNextTime = false;
            this.txtCreateTime.SelectionStart = 0;
            this.txtCreateTime.ShowImageBox = false;
            this.txtCreateTime.Size = new System.Drawing.Size(172, 23);
            this.txtCreateTime.TabIndex = 3;
            this.txtCreateTime.Text = "";
            this.txtCreateTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTimeType;
            this.txtCreateTime.WordWrap = true;
            // 
            // txtReturnBy
            // 
            this.txtReturnBy.Caption = "";
            this.txtReturnBy.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtReturnBy.IncludeNCodeForbidden = false;
            this.txtReturnBy.Location = new System.Drawing.Point(0, 1);
            this.txtReturnBy.Name = "txtReturnBy";
            this.txtReturnBy.NCodeClassID = 0;
            this.txtReturnBy.PromptBizObjID = 0;
            this.txtReturnBy.ReadOnly = true;
            this.txtReturnBy.ResetInputPromptDataNextTime = false;
            this.txtReturnBy.SelectionStart = 0;
            this.txtReturnBy.ShowImageBox = false;
            this.txtReturnBy.Size = new System.Drawing.Size(172, 23);
            this.txtReturnBy.TabIndex = 2;
            this.txtReturnBy.Text = "";
            this.txtReturnBy.WordWrap = true;
            // 
            // txtCreateBy
            // 
            this.txtCreateBy.Caption = "";
            this.txtCreateBy.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtCreateBy.IncludeNCodeForbidden = false;
            this.txtCreateBy.Location = new System.Drawing.Point(0, 1);
            this.txtCreateBy.Name = "txtCreateBy";
            this.txtCreateBy.NCodeClassID = 0;
            this.txtCreateBy.PromptBizObjID = 0;
            this.txtCreateBy.ReadOnly = true;
            this.txtCreateBy.ResetInputPromptDataNextTime = false;
            this.txtCreateBy.SelectionStart = 0;
            this.txtCreateBy.ShowImageBox = false;
            this.txtCreateBy.Size = new System.Drawing.Size(172, 23);
            this.txtCreateBy.TabIndex = 0;
            this.txtCreateBy.Text = "";
            this.txtCreateBy.WordWrap = true;
            // 
            // txtApproveBy
            // 
            this.txtApproveBy.Caption = "";
            this.txtApproveBy.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtApproveBy.IncludeNCodeForbidden = false;
            this.txtApproveBy.Location = new System.Drawing.Point(0, 1);
            this.txtApproveBy.Name = "txtApproveBy";
            this.txtApproveBy.NCodeClassID = 0;
            this.txtApproveBy.PromptBizObjID = 0;
            this.txtApproveBy.ReadOnly = true;
            this.txtApproveBy.ResetInputPromptDataNextTime = false;
            this.txtApproveBy.SelectionStart = 0;
            this.txtApproveBy.ShowImageBox = false;
            this.txtApproveBy.Size = new System.Drawing.Size(172, 23);
            this.txtApproveBy.TabIndex = 1;
            this.txtApproveBy.Text = "";
            this.txtApproveBy.WordWrap = true;
            // 
            // pnlGrdMain
            // 
            this.pnlGrdMain.Controls.Add(this.splitter1);
            this.pnlGrdMain.Controls.Add(this.lvParmValue);
            this.pnlGrdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrdMain.Location = new System.Drawing.Point(8, 30);
            this.pnlGrdMain.Name = "pnlGrdMain";
            this.pnlGrdMain.Size = new System.Drawing.Size(885, 431);
            this.pnlGrdMain.TabIndex = 12;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(728, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 431);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // lvParmValue
            // 
            this.lvParmValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParmValue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cID,
            this.cParmValue});
            this.lvParmValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.lvParmValue.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvParmValue.Location = new System.Drawing.Point(731, 0);
            this.lvParmValue.Name = "lvParmValue";
            this.lvParmValue.Size = new System.Drawing.Size(154, 431);
            this.lvParmValue.TabIndex = 0;
            this.lvParmValue.UseCompatibleStateImageBehavior = false;
            this.lvParmValue.View = System.Windows.Forms.View.Details;
            // 
            // cID
            // 
            this.cID.Text = "";
            // 
            // cParmValue
            // 
            this.cParmValue.Text = "";
            // 
            // picEmergent
            // 
            this.picEmergent.Location = new System.Drawing.Point(300, 3);
            this.picEmergent.Name = "picEmergent";
            this.picEmergent.Size = new System.Drawing.Size(100, 30);
            this.picEmergent.TabIndex = 6;
            this.picEmergent.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "本次收款汇总";
            // 
            // lklSourceInvoiceName
            // 
            this.lklSourceInvoiceName.AutoSize = true;
            this.lklSourceInvoiceName.Font = new System.Drawing.Font("宋体", 12F);
            this.lklSourceInvoiceName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklSourceInvoiceName.Location = new System.Drawing.Point(92, 12);
            this.lklSourceInvoiceName.Name = "lklSourceInvoiceName";
            this.lklSourceInvoiceName.Size = new System.Drawing.Size(40, 16);
            this.lklSourceInvoiceName.TabIndex = 8;
            this.lklSourceInvoiceName.TabStop = true;
            this.lklSourceInvoiceName.Text = "";
            this.lklSourceInvoiceName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklSourceInvoiceName_LinkClicked);
            // 
            // pnlRepaire
            // 
            this.pnlRepaire.Controls.Add(this.label1);
            this.pnlRepaire.Controls.Add(this.lklSourceInvoiceName);
            this.pnlRepaire.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRepaire.Location = new System.Drawing.Point(620, 0);
            this.pnlRepaire.Name = "pnlRepaire";
            this.pnlRepaire.Size = new System.Drawing.Size(281, 44);
            this.pnlRepaire.TabIndex = 9;
            // 
            // SMInvoiceDetailDoor_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMInvoiceDetailDoor_b";
            this.Size = new System.Drawing.Size(901, 749);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom_T.ResumeLayout(false);
            this.pnlGrdMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picEmergent)).EndInit();
            this.pnlRepaire.ResumeLayout(false);
            this.pnlRepaire.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// UI声明
        /// </summary>
        private System.Windows.Forms.Panel pnlGrdMain;
        /// <summary>
        /// Placed by pnlTitle_ClientSizeChanged and handed to the field adapter.
        /// </summary>
        private System.Windows.Forms.PictureBox picEmergent;
        private System.Windows.Forms.Panel pnlRepaire;
        /// <summary>
        /// Its Tag carries the invoice id that lklSourceInvoiceName_LinkClicked reads.
        /// </summary>
        private System.Windows.Forms.LinkLabel lklSourceInvoiceName;
        private ZalveZa.SM.Controls.SMInvoiceDetailDoorForEditor tsMoreInfo;
        /// <summary>
        /// Filled with parameter name and value pairs for the current grid row.
        /// </summary>
        private System.Windows.Forms.ListView lvParmValue;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ColumnHeader cID;
        private System.Windows.Forms.ColumnHeader cParmValue;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlBottom_T;
        private ZalveZa.Controls.TSEditor txtReceiveDesc;
        private ZalveZa.Controls.TSEditor txtOriginalRealReceiveAmount;
        private ZalveZa.Controls.TSEditor txtProduceTime;
        private ZalveZa.Controls.TSEditor txtProduceBy;
        private ZalveZa.Controls.TSEditor txtTotalAmount;
        private ZalveZa.Controls.TSEditor txtUnReceived;
        private ZalveZa.Controls.TSEditor txtReturnTime;
        private ZalveZa.Controls.TSEditor txtApproveTime;
        private ZalveZa.Controls.TSEditor txtCreateTime;
        private System.Windows.Forms.Label label1;
        private ZalveZa.Controls.TSEditor txtReturnBy;
        private ZalveZa.Controls.TSEditor txtApproveBy;
        private ZalveZa.Controls.TSEditor txtCreateBy;

        #endregion
    }
}
