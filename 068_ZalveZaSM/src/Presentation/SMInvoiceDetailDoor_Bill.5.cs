/*
 * Opens a modal detail editor for the current row of the first child presentation, then reloads
 * that grid and flags the bill as changed. ShowPage casts AdapterField to fieldPage once and
 * reuses it. It takes its parameters from that row, the header fields, PresentationMode and
 * PageParms. It picks a page number from the row's ItemType and sends everything as URL
 * parameters. A separate helper returns displayed parameter rows for one code, and OnEndPrint
 * rebuilds the detail view after a print preview.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Adapter;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.AppShop;
using ZalveZa.Data;
using ZalveZa.SM.Adapter;
namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Bill : ZalveZa.Presentation.PresentationEditPerm
    {
        private void ShowPage()
        {
            DataRow drInvoiceDetailInfo;
            int _proFlow;
            string sPageStatus;
            BillStatus billStatus;
            string sModifyStatus;
            string sBillModifyStatus;
            string sModuleLog;
            string sViewPage;
            int iTmp;
            const int ChannelDetail_EditState = 30026;
            const int ChannelDetail_AddState = 30058;
            if (fieldPage == null)
            {
                fieldPage = this.AdapterField as SMInvoiceDetailDoor_Field;

            }
            drInvoiceDetailInfo = PresentationChildren[0].AdapterResult.CurrentRow;
            // Rows with no ItemNCodeID, or whose item type is a process table, stop here with a
            // message; the short-circuit keeps ToString off a DBNull.
            if (drInvoiceDetailInfo["ItemNCodeID"] == DBNull.Value || IsProcessTable(GetItemNCodeType(drInvoiceDetailInfo["ItemNCodeID"].ToString())))
            {
                WinFunction.ShowNormalMessage("该明细行没有成品,无法编辑");
                return;
            }
            // With blnCheckProcess set, a row never saved (no InvoiceDetailID) takes the add path;
            // otherwise EditItem runs, and the edit path is recorded only if that left the row
            // Modified.
            if (blnCheckProcess)
            {
                if (drInvoiceDetailInfo["InvoiceDetailID"] == DBNull.Value && !IsProcessTable(GetItemNCodeType(drInvoiceDetailInfo["ItemNCodeID"].ToString())))
                {
                    PresentationChildrenSetAdd(PresentationChildren[0], "btnAdd");
                }
                else
                {
                    EditItem(drInvoiceDetailInfo);
                    if (drInvoiceDetailInfo != null && drInvoiceDetailInfo.RowState == DataRowState.Modified)
                    {
                        PresentationChildrenSetAdd(PresentationChildren[0], "btnEdit");
                    }
                }
            }
            try
            {
                InitDetailView(10000, "DetailView");
                // A null ItemType becomes 0, which later selects the edit-state page.
                if (drInvoiceDetailInfo["ItemType"] != DBNull.Value)
                    _proFlow = Convert.ToInt32(drInvoiceDetailInfo["ItemType"]);
                else
                    _proFlow = 0;

                if (drInvoiceDetailInfo["InvoiceDetailWPDoorInfoID"] != DBNull.Value)
                {
                    long lngDoorWPInfoID = Convert.ToInt64(drInvoiceDetailInfo["InvoiceDetailWPDoorInfoID"]);
                }

                sPageStatus = this.PresentationMode;
                // The child page has no add state of its own, so add mode is passed on as edit.
                if (sPageStatus == "_Add")
                {
                    sPageStatus = "_Edit";
                }
                // Under multi-approve, a finished bill version overrides both Add and Edit with
                // _VersionDone.
                if (ApplicationPermission.App_MultiApprove && (fieldPage.BillVersionDone1 || fieldPage.BillVersionDone2))
                {
                    sPageStatus = "_VersionDone";
                }
                billStatus = GetBillStatus(drInvoiceDetailInfo);

                sModifyStatus = "0";
                sBillModifyStatus = "0";
                if (this.PageParms.ContainsKey("ModifyMode"))
                {
                    sModifyStatus = this.PageParms["ModifyMode"];
                }
                // Only ModifyMode "1" forwards the row's DetailModifyStatus; any other value or a
                // missing key leaves "0".
                if (sModifyStatus.Equals("1"))
                {
                    sBillModifyStatus = drInvoiceDetailInfo["DetailModifyStatus"].ToString();
                }

                // ItemType 30 or 40 opens page 30058; any other value, such as 0 or 10, opens
                // 30026.
                iTmp = ChannelDetail_EditState;
                if (_proFlow == 30 || _proFlow == 40)
                {
                    iTmp = ChannelDetail_AddState;
                }
                sViewPage = iTmp.ToString();

                if (this.PageParms.ContainsKey("_ModuleLog"))
                {
                    sModuleLog = this.PageParms["_ModuleLog"];
                }
                else
                {
                    // Without _ModuleLog the default is used, so the log becomes 订单流程_订单接单_编辑明细.
                    sModuleLog = "订单流程_订单接单";
                }
                sModuleLog = sModuleLog + "_编辑明细";

                // The array alternates names and values after the leading page number, so adding
                // or removing an entry must keep the pairs aligned.
                object objGP_BillPage = RequestPage.GetPageByURLParams(new string[] { sViewPage, "_PageStatus", sPageStatus, "_ParentPKeyValue", fieldPage.InvoiceNo.ToString(), "_PKeyValue", drInvoiceDetailInfo["InvoiceDetailID"].ToString(), "_ModuleLog", sModuleLog, "BillStatus", billStatus.ToString(), (string)u.bg.jbj, (string)u.bg.jbk, "ItemNCodeID", drInvoiceDetailInfo["ItemNCodeID"].ToString(), "BOMHeaderID", drInvoiceDetailInfo["BOMHeaderID"].ToString(), "BOMDoorHeaderID", drInvoiceDetailInfo["BOMDoorHeaderID"].ToString(), "CustomerNCodeID", fieldPage.CustomerNCodeID.ToString(), "BillModifyStatus", sBillModifyStatus, "ModifyMode", sModifyStatus, "PreferenceBill", this.AdapterField.GetEditor("PreferenceBill").Value4DB.ToString(), "CustomerNCodeName", fieldPage.CustomerNCodeName, "CustomerRegionNCodeName", fieldPage.CustomerRegionNCodeName, "CreditLevelNCodeName", fieldPage.CreditLevelNCodeName, "InvoiceName", this.AdapterField.GetEditor("InvoiceName").Value4DB.ToString() });
                ((IPageApp)objGP_BillPage).PreShowPage();
                // The dialog is modal; the requery and the changed flag run after it closes,
                // whether or not the user saved.
                RequestPage.ShowDialogPage((IPageApp)objGP_BillPage);
                PresentationChildren[0].PerformQuery();
                SetBillChanged(true);
            }
            catch (Exception objEx)
            {
                // Any failure while building or showing the page skips the requery and the changed
                // flag.
                ExceptionSupport(objEx);
            }

        }
        private DataView GetDataViewByParmCode(string strParmCode)
        {
            string sql;
            int lngCount;
            CYSAREX.Data.Contants.enDataProxyError proxyErrID;
            string sMessage;
            // strParmCode is inserted verbatim into the filter, so a text code must arrive already
            // quoted.
            sql = "IsDisplay=1 and ParmCodeContent = " + strParmCode;
            lngCount = 0;
            proxyErrID = CYSAREX.Data.Contants.enDataProxyError.None;
            sMessage = "";
            // Reads the first page of source 1003301; lngCount, proxyErrID and sMessage are filled
            // by reference.
            DataView dataViewTmp = WSSynCaller.GetOnePage(false, 1003301, sql, ref lngCount, ref proxyErrID, ref sMessage);
            // Errors are only reported here; the view is still returned to the caller.
            NoNetShowError(lngCount, proxyErrID, sMessage);
            return dataViewTmp;
        }

        /// <summary>
        /// 当报表预览后,重新配置再初始化.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            // Without child presentations there is no detail view to rebuild, so nothing is
            // refreshed.
            if (PresentationChildren != null)
            {
                this.OnShowPage("DetailView");
                this.PageNavigatorRefresh();
            }
        }
    }
}
