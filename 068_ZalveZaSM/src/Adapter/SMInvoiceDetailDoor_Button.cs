/*
 * Drives the toolbar of an invoice detail page, deciding which buttons are visible and how some
 * are labelled. OnButtonCreated looks up each button by name once and stores it in a field, then
 * attaches visibility and click handlers. ChangeButtonStatus recomputes visibility on each call
 * from the page status, the presenter's status, flags on the current record, application-wide
 * permission switches and per-operation permission codes. Its blocks run in a fixed order, and a
 * later block can hide a button that an earlier block showed. ChangeButtonStatusByModifyStatus
 * handles only the begin/cancel modify pair. FilterReportButton hides report menu entries, and
 * both ChangeButtonStatus and OnRebuildReportButton call it.
 */
using System;
using System.Data;
using System.Drawing;
using ZalveZa.Controls;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZalveZa.SM.Adapter
{
    #region CP设计器生成,请不要随意修改名称和构造，否则可能导致设计器异常
    public partial class SMInvoiceDetailDoor_Button : global::ZalveZa.Adapter.AdapterButtonToolStripPerm
    {
        /// <summary>
        /// Presenter cast from the base Presentation the first time ChangeButtonStatus runs, then
        /// reused on later calls. An 'as' cast leaves it null when the presenter is of another
        /// type.
        /// </summary>
        private ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Bill m_oPresentation;
        /// <summary>
        /// Set to true in OnButtonCreated only when the _ModifyStatus page parameter is exactly
        /// "1". Otherwise it stays false.
        /// </summary>
        private bool m_bIsModifying;

        /// <summary>
        /// Each button field is filled by a name lookup in OnButtonCreated and stays null if no
        /// button of that name exists. That is why many uses below check for null first.
        /// </summary>
        private ZalveZa.BaseType.IERPButton btnEnterAdd;
        private ZalveZa.BaseType.IERPButton btnCancelAllowProduce;
        private ZalveZa.BaseType.IERPButton btnUnComplete;
        private ZalveZa.BaseType.IERPButton btnBeginModify;
        private ZalveZa.BaseType.IERPButton btnCancelModify;
        private ZalveZa.BaseType.IERPButton btnModifyEditSubmit;
        private ZalveZa.BaseType.IERPButton btnAppApprove1;
        private ZalveZa.BaseType.IERPButton btnAppApprove2;
        private ZalveZa.BaseType.IERPButton btnAppUnApprove1;
        private ZalveZa.BaseType.IERPButton btnAppUnApprove2;
        private ZalveZa.BaseType.IERPButton btnCopyInvoiceHeader;
        private ZalveZa.BaseType.IERPButton btnCancel;
        private ZalveZa.BaseType.IERPButton btnUnCancel;
        private ZalveZa.BaseType.IERPButton btnCopyDetail;
        private ZalveZa.BaseType.IERPButton btnDeleteMeterial;
        private ZalveZa.BaseType.IERPButton btnDelete;
        private ZalveZa.BaseType.IERPButton btnVersionDone;
        private ZalveZa.BaseType.IERPButton btnUnSubmit;
        private ZalveZa.BaseType.IERPButton btnReveiceAmount;
        private ZalveZa.BaseType.IERPButton btnMateriel;
        private ZalveZa.BaseType.IERPButton btnGlassDetail;
        private ZalveZa.BaseType.IERPButton btnGlassDetailWP;
        private ZalveZa.BaseType.IERPButton btnSaveCalculate;
        private ZalveZa.BaseType.IERPButton btnUnSaveCalculate;
        private ZalveZa.BaseType.IERPButton btnCancelReturn;
        private ZalveZa.BaseType.IERPButton btnAllowProduce;
        private ZalveZa.BaseType.IERPButton btnProductionQty;
        private ZalveZa.BaseType.IERPButton btnSendSMS;
        private ZalveZa.BaseType.IERPButton btnWebConfirm;
        private ZalveZa.BaseType.IERPButton btnWebUnConfirm;
        private ZalveZa.BaseType.IERPButton btnWebUnSubmit;
        private ZalveZa.BaseType.IERPButton btnDirectPrint;
        private ZalveZa.BaseType.IERPButton btnPreviewReport;
        private ZalveZa.BaseType.IERPButton btnRENVATORConfirm;
        private ZalveZa.BaseType.IERPButton btnRENVATORUnConfirm;
        private ZalveZa.BaseType.IERPButton btnConfirm;
        private ZalveZa.BaseType.IERPButton btnBatchCalculate;

        /// <summary>
        /// Resolves all button references and wires their handlers before any call to
        /// ChangeButtonStatus can rely on them. The two ActionTime calls log the start and end of
        /// this step for timing.
        /// </summary>
        protected override void OnButtonCreated()
        {
            ActionTime.SMInvoiceDetailDoor("基类开始OnButtonCreated", enActionTime.Action);

            // The base handling runs first, so every lookup below happens after it.
            base.OnButtonCreated();

            // The lookup key must match the toolbar's button name exactly as written. Some keys
            // carry the btn prefix and some do not, and btnUnSaveCalculate is looked up as
            // "btnunSaveCalculate" with a lowercase u.
            this.btnEnterAdd = (ZalveZa.BaseType.IERPButton)this.GetButton("EnterAdd");
            this.btnCancelAllowProduce = (ZalveZa.BaseType.IERPButton)this.GetButton("CancelAllowProduce");
            this.btnUnComplete = (ZalveZa.BaseType.IERPButton)this.GetButton("btnUnComplete");
            this.btnBeginModify = (ZalveZa.BaseType.IERPButton)this.GetButton("btnBeginModify");
            this.btnCancelModify = (ZalveZa.BaseType.IERPButton)this.GetButton("btnCancelModify");
            this.btnModifyEditSubmit = (ZalveZa.BaseType.IERPButton)this.GetButton("ModifyEditSubmit");
            this.btnAppApprove1 = (ZalveZa.BaseType.IERPButton)this.GetButton("btnAppApprove1");
            this.btnAppApprove2 = (ZalveZa.BaseType.IERPButton)this.GetButton("btnAppApprove2");
            this.btnAppUnApprove1 = (ZalveZa.BaseType.IERPButton)this.GetButton("btnAppUnApprove1");
            this.btnAppUnApprove2 = (ZalveZa.BaseType.IERPButton)this.GetButton("btnAppUnApprove2");
            this.btnCopyInvoiceHeader = (ZalveZa.BaseType.IERPButton)this.GetButton("CopyInvoiceHeader");
            this.btnCancel = (ZalveZa.BaseType.IERPButton)this.GetButton("btnCancel");
            this.btnUnCancel = (ZalveZa.BaseType.IERPButton)this.GetButton("btnUnCancel");
            this.btnCopyDetail = (ZalveZa.BaseType.IERPButton)this.GetButton("btnCopyDetail");
            this.btnDeleteMeterial = (ZalveZa.BaseType.IERPButton)this.GetButton("DeleteMeterial");
            this.btnDelete = (ZalveZa.BaseType.IERPButton)this.GetButton("Delete");
            this.btnVersionDone = (ZalveZa.BaseType.IERPButton)this.GetButton("VersionDone");
            this.btnUnSubmit = (ZalveZa.BaseType.IERPButton)this.GetButton("UnSubmit");
            this.btnReveiceAmount = (ZalveZa.BaseType.IERPButton)this.GetButton("btnReveiceAmount");
            this.btnMateriel = (ZalveZa.BaseType.IERPButton)this.GetButton("btnMateriel");
            this.btnGlassDetail = (ZalveZa.BaseType.IERPButton)this.GetButton("btnGlassDetail");
            this.btnGlassDetailWP = (ZalveZa.BaseType.IERPButton)this.GetButton("btnGlassDetailWP");
            this.btnSaveCalculate = (ZalveZa.BaseType.IERPButton)this.GetButton("btnSaveCalculate");
            this.btnUnSaveCalculate = (ZalveZa.BaseType.IERPButton)this.GetButton("btnunSaveCalculate");
            this.btnCancelReturn = (ZalveZa.BaseType.IERPButton)this.GetButton("CancelReturn");
            this.btnAllowProduce = (ZalveZa.BaseType.IERPButton)this.GetButton("AllowProduce");
            this.btnProductionQty = (ZalveZa.BaseType.IERPButton)this.GetButton("btnProductionQty");
            this.btnSendSMS = (ZalveZa.BaseType.IERPButton)this.GetButton("SendSMS");
            this.btnWebConfirm = (ZalveZa.BaseType.IERPButton)this.GetButton("btnWebConfirm");
            this.btnWebUnConfirm = (ZalveZa.BaseType.IERPButton)this.GetButton("btnWebUnConfirm");
            this.btnWebUnSubmit = (ZalveZa.BaseType.IERPButton)this.GetButton("btnWebUnSubmit");
            // The two report buttons are looked up with GetButtonInAll instead of GetButton. Later
            // they are handed to FilterReportButton, which treats them as drop-down buttons with
            // child items.
            this.btnDirectPrint = (ZalveZa.BaseType.IERPButton)this.GetButtonInAll("DirectPrint");
            this.btnPreviewReport = (ZalveZa.BaseType.IERPButton)this.GetButtonInAll("PreviewReport");
            this.btnRENVATORConfirm = (ZalveZa.BaseType.IERPButton)this.GetButton("btnRENVATORConfirm");
            this.btnRENVATORUnConfirm = (ZalveZa.BaseType.IERPButton)this.GetButton("btnRENVATORUnConfirm");

            // These two buttons are resolved only in simple-bill mode, so in other modes they stay
            // null. ChangeButtonStatus checks btnBatchCalculate for null before touching it.
            if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill == true)
            {
                this.btnConfirm = (ZalveZa.BaseType.IERPButton)this.GetButton("btnConfirm");
                this.btnBatchCalculate = (ZalveZa.BaseType.IERPButton)this.GetButton("BatchCalculate");
            }

            // Save-calculate gets two handlers: the visibility guard and a click handler that
            // hides Delete in simple-bill mode.
            if (this.btnSaveCalculate != null)
            {
                (this.btnSaveCalculate as ZalveZa.Controls.ERPToolButton).VisibleChanged += new EventHandler(button_VisibleChanged);
                (this.btnSaveCalculate as ZalveZa.Controls.ERPToolButton).Click += new EventHandler(btnSaveCalculate_Click);
            }

            // Un-save-calculate gets only the visibility guard. Outside simple-bill mode, the
            // guard hides it again whenever it is shown.
            if (this.btnUnSaveCalculate != null)
            {
                (this.btnUnSaveCalculate as ZalveZa.Controls.ERPToolButton).VisibleChanged += new EventHandler(button_VisibleChanged);
            }

            // A missing key, an empty value or any value other than "1" leaves m_bIsModifying
            // false.
            if (this.PageParms.ContainsKey("_ModifyStatus"))
            {
                if (this.PageParms["_ModifyStatus"] != "" && this.PageParms["_ModifyStatus"] == "1")
                {
                    this.m_bIsModifying = true;
                }
            }

            // Without the gathering-bill permission, the cancel-allow-produce button gets a
            // different caption. The rest of the code still uses it in the same way.
            if (global::ZalveZa.AppShop.ApplicationPermission.App_GatheringBill == false)
            {
                this.btnCancelAllowProduce.Text = "取消订单审核";
            }

            // SendSMS shares the visibility guard. The guard hides this button by name every time
            // its visibility changes.
            if (this.btnSendSMS != null)
            {
                (this.btnSendSMS as ZalveZa.Controls.ERPToolButton).VisibleChanged += new EventHandler(button_VisibleChanged);
            }

            ActionTime.SMInvoiceDetailDoor("基类结束OnButtonCreated", enActionTime.Action);
        }

        /// <summary>
        /// In simple-bill mode, clicking save-calculate hides the Delete button. Any exception goes
        /// to WinFunction.DealWithError instead of propagating out of the click event.
        /// </summary>
        private void btnSaveCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill == true)
                {
                    this.btnDelete.Visible = false;
                }
            }
            catch (Exception oErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(oErr);
            }
        }

        /// <summary>
        /// Shared VisibleChanged handler for the save-calculate, un-save-calculate and SendSMS
        /// buttons. Outside simple-bill mode, any attempt to show one of them is undone at once.
        /// The Visible check stops a button that is already hidden from being set again.
        /// </summary>
        private void button_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                ZalveZa.Controls.ERPToolButton oButton = sender as ZalveZa.Controls.ERPToolButton;

                if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill == false)
                {
                    if (oButton.Visible)
                    {
                        oButton.Visible = false;
                    }
                }

                // This matches on the item's Name, so only the SendSMS button is hidden here in
                // every mode. The other two buttons are not affected by this branch.
                if (oButton.Name == "SendSMS")
                {
                    oButton.Visible = false;
                }
            }
            catch (Exception oErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(oErr);
            }
        }

        /// <summary>
        /// 改变按钮状态
        /// </summary>
        /// <param name="strPageStatus"></param>
        public override void ChangeButtonStatus(string strPageStatus)
        {
            // The base sets the default states first. Everything below runs afterwards, so it
            // overrides those defaults.
            base.ChangeButtonStatus(strPageStatus);

            // The presenter is needed for its _MTPageStatus and DRRecord. It is cast only once.
            if (this.m_oPresentation == null)
            {
                this.m_oPresentation = this.Presentation as ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Bill;
            }

            // Each of these two buttons is shown only in its matching presenter status,
            // AllowProduce or Completed, and is hidden in every other status.
            if (this.btnCancelAllowProduce != null)
            {
                if (this.m_oPresentation._MTPageStatus == ZalveZa.SM.Presentation.MTPageStatus.AllowProduce)
                {
                    this.btnCancelAllowProduce.Visible = true;
                }
                else
                {
                    this.btnCancelAllowProduce.Visible = false;
                }
            }

            if (this.btnUnComplete != null)
            {
                if (this.m_oPresentation._MTPageStatus == ZalveZa.SM.Presentation.MTPageStatus.Completed)
                {
                    this.btnUnComplete.Visible = true;
                }
                else
                {
                    this.btnUnComplete.Visible = false;
                }
            }

            // ModifyMode defaults to "0" when the parameter is absent. Only "1" shows the
            // modify-submit button, and other values leave it as the base set it.
            string strModifyMode = "0";

            if (this.PageParms.ContainsKey("ModifyMode"))
            {
                strModifyMode = this.PageParms["ModifyMode"];
            }

            if (strModifyMode == "1")
            {
                if (this.btnModifyEditSubmit != null)
                {
                    this.btnModifyEditSubmit.Visible = true;
                }
            }

            // The current record supplies the approval and web-order flags used below. The
            // web-order and APP-picture blocks index into it directly.
            DataRow drRecord = (DataRow)this.m_oPresentation.DRRecord;

            // Both approval pairs start hidden, so only the multi-approve branches below can show
            // them. If no branch matches, they stay hidden.
            if (this.btnAppApprove1 != null && this.btnAppUnApprove1 != null)
            {
                this.btnAppApprove1.Visible = false;
                this.btnAppUnApprove1.Visible = false;
            }

            if (this.btnAppApprove2 != null && this.btnAppUnApprove2 != null)
            {
                this.btnAppApprove2.Visible = false;
                this.btnAppUnApprove2.Visible = false;
            }

            // These flags are read only when the page status is "_Edit". In other statuses they
            // stay false, which also affects the web-order un-confirm check further down.
            bool bHasDepart2Done = false;
            bool bHasFinanceApprove1 = false;

            if (strPageStatus == "_Edit")
            {
                if (drRecord != null)
                {
                    // BillVersionDone1 feeds bHasDepart2Done and BillVersionDone2 feeds
                    // bHasFinanceApprove1. Together they mark the first and second approval
                    // levels.
                    bHasDepart2Done = (Convert.ToBoolean(drRecord["BillVersionDone1"]));
                    bHasFinanceApprove1 = (Convert.ToBoolean(drRecord["BillVersionDone2"]));
                }

                // With multi-level approval, the single-step version-done and un-submit buttons
                // are hidden first. Version-done comes back only in the both-approved case below,
                // with a new caption.
                if (ZalveZa.AppShop.ApplicationPermission.App_MultiApprove)
                {
                    this.btnVersionDone.Visible = false;
                    this.btnUnSubmit.Visible = false;

                    // Once the first level is approved, the editing, copying, deleting, amount and
                    // material buttons are hidden, so an approved order cannot be changed from
                    // this toolbar.
                    if (bHasDepart2Done == true)
                    {
                        this.btnCopyInvoiceHeader.Visible = false;
                        this.btnCancel.Visible = false;
                        this.btnUnCancel.Visible = false;
                        this.btnCopyDetail.Visible = false;
                        this.btnDeleteMeterial.Visible = false;
                        this.btnDelete.Visible = false;
                        this.btnReveiceAmount.Visible = false;
                        this.btnMateriel.Visible = false;
                        if (this.btnGlassDetailWP != null)
                        {
                            this.btnGlassDetailWP.Visible = false;
                        }
                        this.btnEnterAdd.Visible = false;
                        this.btnAppApprove1.Visible = false;
                        this.btnAppUnApprove2.Visible = false;
                    }

                    // Each permission code is checked separately, and only the flags that apply to
                    // a case change the buttons in it.
                    if (this.btnAppApprove1 != null && this.btnAppApprove2 != null)
                    {
                        bool bVersionDone = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("D10000_VersionDone");
                        bool bApprove1 = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10219_Approve");
                        bool bUnApprove1 = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10219_UnApprove");
                        bool bApprove2 = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10220_Approve");
                        bool bUnApprove2 = ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10220_UnApprove");

                        // Three record states are handled: first level only, both levels, or
                        // neither. The state with only the second level set matches no case, so
                        // every approval button stays hidden from the reset. Example: flags
                        // true/false and the user holds Q10220_Approve, so btnAppApprove2 is shown
                        // with its supervisor caption.
                        if (bHasDepart2Done == true && bHasFinanceApprove1 == false)
                        {
                            if (bApprove1)
                            {
                                this.btnAppApprove1.Visible = false;
                            }
                            if (bUnApprove1)
                            {
                                // bHasDepart2Done is always true in this branch, so this shows the
                                // first-level un-approve button.
                                this.btnAppUnApprove1.Visible = bHasDepart2Done;
                                this.btnAppUnApprove1.Text = "主管反审";
                            }
                            if (bApprove2)
                            {
                                this.btnAppApprove2.Visible = true;
                                this.btnAppApprove2.Text = "主管审核";
                            }
                            if (bUnApprove2)
                            {
                                // bHasFinanceApprove1 is always false in this branch, so this line
                                // hides the button.
                                this.btnAppUnApprove2.Visible = bHasFinanceApprove1;
                            }
                        }
                        else if (bHasDepart2Done == true && bHasFinanceApprove1 == true)
                        {
                            if (bApprove1)
                            {
                                this.btnAppApprove1.Visible = false;
                            }
                            if (bUnApprove1)
                            {
                                this.btnAppUnApprove1.Visible = false;
                            }
                            if (bApprove2)
                            {
                                this.btnAppApprove2.Visible = false;
                                // With both levels approved, btnVersionDone reappears with a
                                // finance caption. This happens only for users holding
                                // Q10220_Approve, not D10000_VersionDone.
                                this.btnVersionDone.Visible = true;
                                this.btnVersionDone.Text = "财务审核";
                            }
                            if (bUnApprove2)
                            {
                                // bHasFinanceApprove1 is always true in this branch, so holders of
                                // Q10220_UnApprove see the finance un-approve button.
                                this.btnAppUnApprove2.Visible = bHasFinanceApprove1;
                                this.btnAppUnApprove2.Text = "财务反审";
                            }
                        }
                        else if (bHasDepart2Done == false && bHasFinanceApprove1 == false)
                        {
                            // In the initial state, the order-approval button depends on the
                            // D10000_VersionDone code, not on Q10219_Approve. The three
                            // assignments after it resolve to false, because both flags are false
                            // here.
                            if (bVersionDone)
                            {
                                this.btnAppApprove1.Visible = true;
                                this.btnAppApprove1.Text = "订单审核";
                            }
                            if (bUnApprove1)
                            {
                                this.btnAppUnApprove1.Visible = bHasDepart2Done;
                            }
                            if (bApprove2)
                            {
                                this.btnAppApprove2.Visible = bHasFinanceApprove1;
                            }
                            if (bUnApprove2)
                            {
                                this.btnAppUnApprove2.Visible = bHasFinanceApprove1;
                            }
                        }
                    }
                }
            }

            // Web-order handling. A null WebOrderStatus counts as 0, so status 1 and status 2 each
            // get their own button set, and any other value hides all three web buttons.
            if (ZalveZa.AppShop.ApplicationPermission.App_WebOrder)
            {
                int iWebOrderStatus;

                if (drRecord["WebOrderStatus"] != System.DBNull.Value)
                {
                    iWebOrderStatus = Convert.ToInt32(drRecord["WebOrderStatus"]);
                }
                else
                {
                    iWebOrderStatus = 0;
                }

                // BillVersionDone is read here in every page status, unlike the two flags above,
                // which are read only in "_Edit".
                bool bHasDepart1Done = (Convert.ToBoolean(drRecord["BillVersionDone"]));

                // Status 2: un-confirm stays visible only while no approval flag is set. Example:
                // BillVersionDone true makes the expression false, so the button is hidden.
                // Outside "_Edit", only BillVersionDone can hide it.
                if (iWebOrderStatus == 2)
                {
                    if (this.btnWebUnSubmit != null)
                    {
                        this.btnWebUnSubmit.Visible = false;
                    }
                    if (this.btnWebConfirm != null)
                    {
                        this.btnWebConfirm.Visible = false;
                    }
                    if (this.btnWebUnConfirm != null)
                    {
                        this.btnWebUnConfirm.Visible = !(bHasDepart2Done || bHasFinanceApprove1 || bHasDepart1Done);
                    }
                }
                else if (iWebOrderStatus == 1)
                {
                    if (this.btnWebUnSubmit != null)
                    {
                        this.btnWebUnSubmit.Visible = true;
                    }
                    if (this.btnWebConfirm != null)
                    {
                        this.btnWebConfirm.Visible = true;
                    }
                    if (this.btnWebUnConfirm != null)
                    {
                        this.btnWebUnConfirm.Visible = false;
                    }

                    this.btnVersionDone.Visible = false;
                    this.btnUnSubmit.Visible = false;
                    this.btnCopyInvoiceHeader.Visible = false;
                    this.btnCancel.Visible = false;
                    this.btnUnCancel.Visible = false;
                    this.btnCopyDetail.Visible = false;
                    this.btnDeleteMeterial.Visible = false;
                    this.btnDelete.Visible = false;
                    this.btnReveiceAmount.Visible = false;
                    this.btnMateriel.Visible = false;
                    if (this.btnGlassDetailWP != null)
                    {
                        this.btnGlassDetailWP.Visible = false;
                    }
                    this.btnEnterAdd.Visible = false;
                    this.btnAppApprove1.Visible = false;
                    this.btnAppUnApprove2.Visible = false;
                    this.btnAppUnApprove1.Visible = false;
                    this.btnAppApprove2.Visible = false;
                }
                else
                {
                    if (this.btnWebUnSubmit != null)
                    {
                        this.btnWebUnSubmit.Visible = false;
                    }
                    if (this.btnWebConfirm != null)
                    {
                        this.btnWebConfirm.Visible = false;
                    }
                    if (this.btnWebUnConfirm != null)
                    {
                        this.btnWebUnConfirm.Visible = false;
                    }
                }
            }
            else
            {
                if (this.btnWebConfirm != null)
                {
                    this.btnWebConfirm.Visible = false;
                }
                if (this.btnWebUnConfirm != null)
                {
                    this.btnWebUnConfirm.Visible = false;
                }
                if (this.btnWebUnSubmit != null)
                {
                    this.btnWebUnSubmit.Visible = false;
                }
            }

            // The glass-detail button is hidden when either the draw-shape permission is off or
            // web registration is required.
            if (ZalveZa.AppShop.ApplicationPermission.App_DrawShapeFormula == false || ZalveZa.AppConfig.Settings.NeedWebRegister)
            {
                if (this.btnGlassDetail != null)
                {
                    this.btnGlassDetail.Visible = false;
                }
            }

            // The WP glass-detail button is hidden only when both the WP display switch and web
            // registration are off.
            if (ZalveZa.PageCommon.CommonHelper.App_DisplayWPBase == false && ZalveZa.AppConfig.Settings.NeedWebRegister == false)
            {
                if (this.btnGlassDetailWP != null)
                {
                    this.btnGlassDetailWP.Visible = false;
                }
            }

            // Simple-bill mode. With web registration, the report menus are filtered, and the
            // auto-calculate switch decides which pair is hidden: the RENVATOR confirm pair or the
            // save-calculate pair. Without web registration, the confirm pair is hidden.
            if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill == true)
            {
                if (ZalveZa.AppConfig.Settings.NeedWebRegister)
                {
                    this.FilterReportButton(this.btnDirectPrint);
                    this.FilterReportButton(this.btnPreviewReport);

                    if (global::ZalveZa.AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate)
                    {
                        this.btnRENVATORConfirm.Visible = false;
                        this.btnRENVATORUnConfirm.Visible = false;
                    }
                    else
                    {
                        // Hiding these in simple-bill mode does not trigger the visibility guard,
                        // because the guard acts only outside simple-bill mode or on SendSMS.
                        this.btnSaveCalculate.Visible = false;
                        this.btnUnSaveCalculate.Visible = false;
                        if (this.btnBatchCalculate != null)
                        {
                            // Only the text colour of batch-calculate changes here. Its Visible
                            // and Enabled properties are left as they were.
                            this.btnBatchCalculate.ForeColor = Color.LightGray;
                        }
                    }
                }
                else
                {
                    this.btnRENVATORConfirm.Visible = false;
                    this.btnRENVATORUnConfirm.Visible = false;
                }

                // These buttons are hidden in simple-bill mode whatever the branches above
                // decided.
                this.btnReveiceAmount.Visible = false;
                this.btnVersionDone.Visible = false;
                this.btnCancelAllowProduce.Visible = false;
                this.btnCancelReturn.Visible = false;
                this.btnAllowProduce.Visible = false;
                this.btnProductionQty.Visible = false;
                if (this.btnAppApprove1 != null)
                {
                    this.btnAppApprove1.Visible = false;
                }
            }
            else
            {
                // Outside simple-bill mode the RENVATOR confirm pair is always hidden.
                this.btnRENVATORConfirm.Visible = false;
                this.btnRENVATORUnConfirm.Visible = false;
            }

            // Skipped for new records ("_Add"). For other statuses, the APP-picture button is
            // looked up again on every call and shown only with the web-order permission and a
            // WebOrderStatus above 0.
            if (strPageStatus != "_Add")
            {
                int iAppOrderStatus;

                if (drRecord["WebOrderStatus"] != System.DBNull.Value)
                {
                    iAppOrderStatus = Convert.ToInt32(drRecord["WebOrderStatus"]);
                }
                else
                {
                    iAppOrderStatus = 0;
                }

                ZalveZa.BaseType.IERPButton btnAPPPicture = (ZalveZa.BaseType.IERPButton)this.GetButtonInAll("btnAPPPicture");
                if (btnAPPPicture != null)
                {
                    btnAPPPicture.Visible = ZalveZa.AppShop.ApplicationPermission.App_WebOrder && iAppOrderStatus > 0;
                }
            }
        }

        /// <summary>
        /// 8-14号加 变更的按钮状态方法
        /// </summary>
        /// <param name="eModifyStatus"></param>
        public void ChangeButtonStatusByModifyStatus(ZalveZa.SM.ModifyBill.ModifyStatus eModifyStatus)
        {
            // Sets only the begin-modify and cancel-modify buttons: None shows begin, BeginModify
            // swaps the two, and ApplyModify hides both. Any other value leaves both unchanged,
            // and ChangeButtonStatus in this class never sets these two buttons.
            switch (eModifyStatus)
            {
                case ZalveZa.SM.ModifyBill.ModifyStatus.None:
                    if (this.btnBeginModify != null)
                        this.btnBeginModify.Visible = true;
                    if (this.btnCancelModify != null)
                        this.btnCancelModify.Visible = false;
                    break;

                case ZalveZa.SM.ModifyBill.ModifyStatus.BeginModify:
                    if (this.btnBeginModify != null)
                        this.btnBeginModify.Visible = false;
                    if (this.btnCancelModify != null)
                        this.btnCancelModify.Visible = true;
                    break;

                case ZalveZa.SM.ModifyBill.ModifyStatus.ApplyModify:
                    if (this.btnBeginModify != null)
                        this.btnBeginModify.Visible = false;
                    if (this.btnCancelModify != null)
                        this.btnCancelModify.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// 按报表授权隐藏报表按钮下不可用的报表
        /// </summary>
        /// <param name="btnReport"></param>
        private void FilterReportButton(ZalveZa.BaseType.IERPButton btnReport)
        {
            // The report checker exists only when web registration is required. When it is null,
            // the loop below skips every item and nothing is hidden.
            ZalveZa.PageCommon.RENVATORGreenHelp.RENVATORGreenReportHelp oReportHelp = null;

            if (ZalveZa.AppConfig.Settings.NeedWebRegister)
            {
                oReportHelp = new ZalveZa.PageCommon.RENVATORGreenHelp.RENVATORGreenReportHelp();
            }

            Dictionary<ZalveZa.BaseType.IERPButton, List<ZalveZa.BaseType.IERPButton>> dictChildButtons = base.GetDictChildButtons;

            // The method returns without changes when the button was not found or has no entry in
            // the base's child-button dictionary.
            if (btnReport == null || !dictChildButtons.ContainsKey(btnReport))
            {
                return;
            }

            ZalveZa.Controls.ERPToolStripDropDownButton btnDropDown = btnReport as ZalveZa.Controls.ERPToolStripDropDownButton;

            // Each drop-down item's text is used as the report name, and entries that VerifyReport
            // rejects are hidden. Nothing here makes an item visible again, so once hidden an
            // entry stays hidden.
            foreach (ToolStripItem oItem in btnDropDown.DropDownItems)
            {
                string strReportName = oItem.Text;

                if (oReportHelp == null)
                {
                    continue;
                }

                if (oReportHelp.VerifyReport(strReportName))
                {
                    continue;
                }

                oItem.Visible = false;
            }
        }

        /// <summary>
        /// 自定义报表按钮
        /// </summary>
        /// <param name="dtReportTemplate"></param>
        protected override void OnRebuildReportButton(DataTable dtReportTemplate)
        {
            // The base rebuilds the report buttons first, so the filtering below acts on the items
            // just built from dtReportTemplate.
            base.OnRebuildReportButton(dtReportTemplate);

            // The filter runs only when web registration is required, the same condition
            // ChangeButtonStatus uses before filtering these buttons.
            if (ZalveZa.AppConfig.Settings.NeedWebRegister)
            {
                this.FilterReportButton(this.btnDirectPrint);
                this.FilterReportButton(this.btnPreviewReport);
            }
        }
    }
    #endregion
}
