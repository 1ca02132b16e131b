/*
 * Adapts a stock bill detail page's toolbar on top of AdapterButtonToolStrip. After the base
 * creates the buttons, OnButtonCreated looks them up by key into fields. When page parameters mark
 * a red bill, it also checks BillRed and tags the page title. ChangeButtonStatus first runs the
 * base layout, then changes enabled and visible state for the matching and price buttons according
 * to the presentation's IsApprovePrice, and hides editing buttons when IsInPageByChecked is "yes".
 * OnButtonClicked can surround the base click handling with ApprovePrice(true) and
 * ApprovePrice(false) calls on the page's field adapter.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IM.Presentation;
using ZalveZa.PERef;
using ZalveZa.Presentation;


namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 单据的按钮适配器
    /// </summary>
    public class StockBillDetail_Button : AdapterButtonToolStrip
    {
        /// <summary>
        /// Field adapter of the presentation, fetched on first need in OnButtonClicked and kept for
        /// later clicks; it stays null if AdapterField is not a StockBillDetail_Field, and then the
        /// price calls are skipped.
        /// </summary>
        private StockBillDetail_Field refundfield;

        /// <summary>
        /// Filled in OnButtonCreated by key lookup; each field is null when no button has that key
        /// or it is not an IERPButton, which is why ChangeButtonStatus tests each before use.
        /// Several keys differ from the field names, e.g. btnEdit holds "RefSource" and btnSource
        /// holds "SN".
        /// </summary>
        private IERPButton btEditSubmit;
        private IERPButton btnReset;
        private IERPButton btnDelete;
        private IERPButton btAddSubmit;
        private IERPButton btnSaveShow;
        private IERPButton btnCancel;
        private IERPButton btnEdit;
        private IERPButton btnSource;
        private IERPButton btnSaveAfterApprove;
        private IERPButton btnSplit;
        private IERPButton btnSaveSplit;
        private IERPButton btnAbjuration;
        private IERPButton btnAutoMatch;
        private IERPButton btnAutoMatchSndOrderQty;
        private IERPButton btnMatchSN;
        private IERPButton btnProdDetailAdd;
        private IERPButton btnPageConfig;
        private IERPButton btnPreView;
        private IERPButton btnDone;
        private IERPButton btnUndone;
        private IERPButton btnApprovePrice;
        private IERPButton btnUnApprovePrice;
        private IERPButton btnSavePrice;

        /// <summary>
        /// Passes the tool strip to the base adapter, which creates the buttons; the fields stay
        /// null until OnButtonCreated runs.
        /// </summary>
        public StockBillDetail_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override IERPButton AddDropDownChildButton(IAdapterButtonCreateArgs args)
        {
            // Only the drop-down child titled "采购单" is gated here; every other child goes straight
            // to the base.
            if (args.Text == "采购单")
            {
                if (!ApplicationPermission.App_PurchaseManager)
                {
                    // Without purchase-manager permission the entry is marked invisible and null
                    // is returned, so no button is created for it.
                    args.Visible = false;
                    return null;
                }
            }

            return base.AddDropDownChildButton(args);
        }

        /// <summary>
        /// 重新定义按钮加载后的一些操作
        /// </summary>
        protected override void OnButtonCreated()
        {
            // The base must create the buttons first, otherwise the GetButton lookups below find
            // nothing.
            base.OnButtonCreated();

            this.btnProdDetailAdd = GetButton("EnterAdd") as IERPButton;
            this.btnPageConfig = GetButton("PageConfig") as IERPButton;

            this.btnDelete = GetButton("Delete") as IERPButton;
            this.btnEdit = GetButton("RefSource") as IERPButton;
            this.btnDone = GetButton("Complete") as IERPButton;
            this.btnUndone = GetButton("UnApprove") as IERPButton;

            this.btnSaveShow = GetButton("VersionDone") as IERPButton;
            this.btnCancel = GetButton("Cancel") as IERPButton;

            this.btAddSubmit = GetButton("AddSubmit") as IERPButton;
            this.btEditSubmit = GetButton("EditSubmit") as IERPButton;
            this.btnReset = GetButton("Reset") as IERPButton;

            this.btnSplit = GetButton("SplitBill") as IERPButton;
            this.btnSaveSplit = GetButton("SaveSplitBill") as IERPButton;
            this.btnAbjuration = GetButton("Abjuration") as IERPButton;
            this.btnSaveAfterApprove = GetButton("SaveAfterApprove") as IERPButton;

            this.btnSource = GetButton("SN") as IERPButton;

            this.btnAutoMatch = GetButton("AutoMatch") as IERPButton;
            this.btnAutoMatchSndOrderQty = GetButton("AutoMatchSndOrderQty") as IERPButton;
            this.btnMatchSN = GetButton("MatchSN") as IERPButton;
            this.btnPreView = GetButton("Preview") as IERPButton;

            this.btnApprovePrice = GetButton("btnApprovePrice") as IERPButton;   //【价格审批】按钮
            this.btnUnApprovePrice = GetButton("btnUnApprovePrice") as IERPButton;   //【价格取消审批】按钮
            this.btnSavePrice = GetButton("btnSavePrice") as IERPButton;   //【保存价格】按钮

            // Red-bill marking needs FromPath equal to "BelraLinEntrust" and IsRedBill equal to
            // "1"; e.g. FromPath=BelraLinEntrust with IsRedBill=0 leaves both the title and
            // BillRed unchanged.
            if (this.PageParms.ContainsKey("FromPath"))
            {
                if (this.PageParms.ContainsKey("IsRedBill"))
                {
                    if (this.PageParms["FromPath"] == "BelraLinEntrust")
                    {
                        if (this.PageParms["IsRedBill"] == "1")
                        {
                            (GetButton("BillRed") as IERPButton).Checked = true;

                            // 如果是红单据，标题需要区分
                            StockBillDetail_Bill pre = this.Presentation as StockBillDetail_Bill;
                            // Appends to the existing title, so a title "X" becomes "X(红)".
                            pre.PageTitle = pre.PageTitle + "(红)";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 分单模块
        /// </summary>
        /// <param name="e"></param>
        internal void AllowSplitBill(bool e)
        {
            // Both split-related actions are enabled or disabled together from the one flag.
            this.btnSaveSplit.Enabled = e;
            this.btnAbjuration.Enabled = e;
        }

        /// <summary>
        /// 点击按钮后处理的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnButtonClicked(object sender, EventArgs e)
        {
            if (sender.ToString() == "" || sender.ToString() == "" || sender.ToString() == "" || sender.ToString() == "")
            {
                base.OnButtonClicked(sender, e);
                return;
            }

            if (sender.ToString() == "")
            {
                // Resolved only once; later clicks reuse the cached adapter.
                if (refundfield == null)
                {
                    refundfield = ((StockBillDetail_Bill)this.Presentation).AdapterField as StockBillDetail_Field;
                }

                if (refundfield != null)
                {
                    // ApprovePrice(true) runs before the base handler and ApprovePrice(false) runs
                    // after it, so the field adapter is in approve-price mode only while the base
                    // click handling runs.
                    refundfield.ApprovePrice(true);
                }
            }

            base.OnButtonClicked(sender, e);

            // Reuses refundfield from the branch above; if it could not be resolved, the reset is
            // skipped.
            if (sender.ToString() == "")
            {
                if (refundfield != null)
                {
                    refundfield.ApprovePrice(false);
                }
            }
        }

        /// <summary>
        /// 控制按钮状态
        /// </summary>
        /// <param name="strPageStatus"></param>
        public override void ChangeButtonStatus(string strPageStatus)
        {
            // The base status layout runs first; the adjustments below override the visibility and
            // enabled state it set.
            base.ChangeButtonStatus(strPageStatus);

            StockBillDetail_Bill pre = (StockBillDetail_Bill)this.Presentation;

            if (strPageStatus == "")
            {
                //货单匹配按钮灰色
                if (btnAutoMatch != null)
                {
                    btnAutoMatch.Enabled = false;               //按钮【自动提取已匹配吨位数】灰色
                }
                if (btnAutoMatchSndOrderQty != null)
                {
                    btnAutoMatchSndOrderQty.Enabled = false;    //按钮【自动匹配出货量】灰色
                }
                if (btnMatchSN != null)
                {
                    btnMatchSN.Enabled = false;                 //按钮【匹配序列号】灰色
                }

                //价格按钮按审批状态显示
                if (pre.IsApprovePrice)
                {
                    if (btnSavePrice != null)
                    {
                        btnSavePrice.Visible = false;
                    }
                    if (btnApprovePrice != null)
                    {
                        btnApprovePrice.Visible = false;
                    }
                    if (btnUnApprovePrice != null)
                    {
                        btnUnApprovePrice.Visible = true;
                    }
                }
                else
                {
                    if (btnSavePrice != null)
                    {
                        btnSavePrice.Visible = true;
                    }
                    if (btnApprovePrice != null)
                    {
                        btnApprovePrice.Visible = true;
                    }
                    if (btnUnApprovePrice != null)
                    {
                        btnUnApprovePrice.Visible = false;
                    }
                }
            }

            /**
             * **当用户点击【查看】切换【单据列表页】的记录时将下列按钮隐藏
            **/
            if (strPageStatus == "")
            {
                // Requires the IsInPageByChecked parameter to be exactly "yes"; a missing key or
                // any other value keeps the layout from the first base call.
                if (pre.PageParms.ContainsKey("IsInPageByChecked"))
                {
                    if (pre.PageParms["IsInPageByChecked"] == "yes")
                    {
                        // Reapplies the base layout for "_Edit" status before hiding buttons, so
                        // the hiding below works on the edit layout rather than the one for
                        // strPageStatus.
                        base.ChangeButtonStatus("_Edit");

                        if (btEditSubmit != null)
                        {
                            btEditSubmit.Visible = false;
                        }
                        if (btnReset != null)
                        {
                            btnReset.Visible = false;
                        }
                        if (btnDelete != null)
                        {
                            btnDelete.Visible = false;
                        }
                        if (btAddSubmit != null)
                        {
                            btAddSubmit.Visible = false;
                        }
                        if (btnSaveShow != null)
                        {
                            btnSaveShow.Visible = false;
                        }
                        if (btnCancel != null)
                        {
                            btnCancel.Visible = false;
                        }
                        if (btnEdit != null)
                        {
                            btnEdit.Visible = false;
                        }
                        if (btnSaveAfterApprove != null)
                        {
                            // Unlike the other buttons in this block, SaveAfterApprove is shown
                            // rather than hidden.
                            btnSaveAfterApprove.Visible = true;
                        }
                        if (btnSource != null)
                        {
                            btnSource.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 手动计价单价返点
        /// </summary>
        internal static void ApprovePriceInfo()
        {
            // Static, and reads no state of this adapter; the work is done by
            // BelraLinPublicClass.ApprovePriceInfo.
            BelraLinPublicClass.ApprovePriceInfo();
        }
    }
}
