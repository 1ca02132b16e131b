/*
 * Drives a sales-order detail child page. It copies the current detail row, saves edits, opens a
 * read-only structure drawing, sets which toolbar controls are enabled, and loads change data for
 * the row. The copy and change-data methods each build a one-row DataTable keyed by
 * nep["_PKeyValue"], pass it through nrz, run ExecuteSP and read @-prefixed columns from the first
 * result row. A successful copy points nep at the new row before the nfu refresh runs. The save
 * handler logs changes on a background thread and then calls nlm, niw and nqf.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SLDBAction.IArgs;


namespace ZalveZa.SM
{
    //产品明细子单
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        #region Script
        /// <summary>
        /// The copy runs only after nqv returns something other than DialogResult.No. Any exception
        /// in the handler goes to nne, as in the other handlers here.
        /// </summary>
        private void btnCopyBillRow_PopupClick(object e, EventArgs o)
        {
            try
            {
                if (nqv("是否确定复制该订单行？") == DialogResult.No)
                    return;

                // Only SourceInvoiceDetailIDStr gets a value. The other four columns share their
                // names with the @-prefixed fields read back from the first result row.
                DataTable dt = new DataTable();
                dt.Columns.Add("SourceInvoiceDetailIDStr", typeof(string));
                dt.Columns.Add("CustomBrand", typeof(string));
                dt.Columns.Add("InvoiceDetailIDStr", typeof(string));
                dt.Columns.Add("BOMHeaderIDStr", typeof(string));
                dt.Columns.Add("ItemNCodeIDStr", typeof(string));

                DataRow row = dt.NewRow();
                row["SourceInvoiceDetailIDStr"] = nep["_PKeyValue"];
                dt.Rows.Add(row);
                nrz(dt);

                DataView dv = null;
                DataSet dsReturn = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000136, dt, ref dv, ref dsReturn);

                string strCustomBrand = "";

                // A missing result set, table or row ends the handler with no message, and neither
                // nep nor nfu is touched.
                if (dsReturn == null)
                    return;
                if (dsReturn.Tables.Count <= 0)
                    return;
                if (dsReturn.Tables[0].Rows.Count <= 0)
                    return;

                strCustomBrand = dsReturn.Tables[0].Rows[0]["@CustomBrand"].ToString();
                string strInvoiceDetailID = dsReturn.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();

                // A non-empty CustomBrand is shown in place of the success message, but the page
                // is still moved to the returned detail, ItemNCode and BOM header IDs. If both
                // fields are empty, neither branch runs and nep keeps the source row's key.
                if (strCustomBrand != "")
                {
                    nqj("" + strCustomBrand);
                    nep["_PKeyValue"] = dsReturn.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();
                    nep["ItemNCodeID"] = dsReturn.Tables[0].Rows[0]["@ItemNCodeIDStr"].ToString();
                    nep["BOMHeaderID"] = dsReturn.Tables[0].Rows[0]["@BOMHeaderIDStr"].ToString();
                    nir();
                }
                else if (strInvoiceDetailID != "")
                {
                    nqj("成功复制订单明细行!");
                    nep["_PKeyValue"] = dsReturn.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();
                    nep["ItemNCodeID"] = dsReturn.Tables[0].Rows[0]["@ItemNCodeIDStr"].ToString();
                    nep["BOMHeaderID"] = dsReturn.Tables[0].Rows[0]["@BOMHeaderIDStr"].ToString();
                    nir();
                }

                // This block runs whether or not a branch above ran. nma therefore gets the new
                // BOM header ID after a copy, or the earlier value if no branch ran.
                if (nfu != null)
                {
                    nsj(nfu, nma(nep["BOMHeaderID"]));
                    nsk(nfu, "btnSave");
                    nsl(nfu);
                }
            }
            catch (Exception ex)
            { nne(ex); }
        }

        /// <summary>
        /// If niv sets bSave to false, the handler returns before logging and before nlm, niw and
        /// nqf. The changed rows come from ntm(nen) cast to a DataView, and a Count of zero skips
        /// the log.
        /// </summary>
        private void btnSave_PopupClick(object e, EventArgs o)
        {
            try
            {
                ntl("D10099_SaveModify");

                bool bSave;
                niv(out bSave);
                if (!bSave)
                    return;

                var isModify = (DataView)ntm(nen);

                if (isModify.Count != 0)
                {
                    string customBrand = nrp(nhp).ToString();
                    string invoiceName = string.Empty; //单据名称

                    if (nep.ContainsKey("InvoiceName"))
                        invoiceName = nep["InvoiceName"].ToString();

                    // When ntn(customBrand) is true, the page key is logged in place of the
                    // nrp(nhp) value.
                    if (ntn(customBrand))
                        customBrand = nep["_PKeyValue"];

                    // The log is written on a new thread that is never joined, so the save
                    // continues to nlm straight away. The thread holds the same DataView instance
                    // as isModify.
                    new Thread(
                        new CommonFunction.SMSaveLog
                        {
                            strCustomBrand = customBrand,
                            strInvoiceName = invoiceName,
                            dvParm = isModify,
                            strModule = "门明细行",
                            strLogDescription = "改单保存"
                        }.SaveLog4ParmInfo).Start();
                }

                // These three calls run in this order whether or not a log thread was started.
                nlm(nqi(neo));
                niw();
                nqf(nen);
            }
            catch (Exception ex)
            { nne(ex); }
        }

        /// <summary>
        /// CanEdit "false" and TSFromEditBill "true" are passed to the form through its StringDict.
        /// ntp registers frm_TSFormClosed on the form before ntc is called.
        /// </summary>
        private void btnEditStuctImage_PopupClick(object e, EventArgs o)
        {
            try
            {
                var iniAttribute = new StringDict();

                //是否可以修改编辑
                iniAttribute.Add("CanEdit", "false");

                //辨别是单据上的编辑
                iniAttribute.Add("TSFromEditBill", "true");

                SLDBAction.Controls.SLSeriesUnit.frmDrawStuctImage frm = new
                    SLDBAction.Controls.SLSeriesUnit.frmDrawStuctImage(iniAttribute);

                ntp(frm, new TSAfterCreateBOMDoorHandler(frm_TSFormClosed));
                ntc(frm);
            }
            catch (Exception ex)             { nne(ex); }
        }

        /// <summary>
        /// ntq converts the args from the drawing form, and ntr applies the result to neo.
        /// </summary>
        private void frm_TSFormClosed(object e, TSItemNCodeInfoArgs o)
        {
            try
            {
                ntr(neo, ntq(o));
            }
            catch (Exception ex)
            { nne(ex); }
        }

        #endregion   

        #region SubProcedures

        /// <summary>
        /// nkq runs first, and then net selects one of two branches. In each branch nms or nmw is
        /// given a control and an enabled flag. The nfh check at the end applies in both branches.
        /// </summary>
        private void UpdateToolButtonStatus()
        {
            nkq();

            if (net)
            {
                nms(ngt, false);
                nms(ngj, false);
                nms(nhq, false);
                nms(ngs, false);
                nmw(nge, false);
                nmw(ngz, false);
                nms(ngy, false);
                nms(nia, false);
                nms(nhb, false);
                nms(ngr, false);
                nms(ngi, false);
                nms(nhl, false);
                nms(nho, false);
                nms(nhz, false);

                // With the default ModifyStatus, nhh is the only one of nhh, nhf, nhi, nhj and nhk
                // that is enabled. A status that matches none of the three cases leaves only the
                // fixed disables above.
                if (nes == default(ModifyStatus))
                {
                    nms(nhh, true);
                    nms(nhf, false);
                    nms(nhi, false);
                    nms(nhj, false);
                    nms(nhk, false);
                }
                else if (nes == ModifyStatus.BeginModify)
                {
                    nms(nhh, false);
                    nms(nhi, true);
                    nms(nhj, true);
                    nms(nhk, false);

                    // When nfb is true, nho is the only control turned on in this branch.
                    // Otherwise ngy, nia, nhf and nhl are re-enabled and nho is turned off. nhz
                    // depends on the price permission flags.
                    if (nfb)
                    {
                        nms(nhf, false);
                        nms(nhl, false);
                        nms(nho, true);
                    }
                    else
                    {
                        nms(ngy, true);
                        nms(nia, true);
                        nms(nhf, true);
                        nms(nhl, true);
                        nms(nho, false);
                        nms(nhz, ZalveZa.AppShop.ApplicationPermission.App_AdjustPriceItem ||
                            ZalveZa.PageCommon.CommonHelper.App_DisplayWPPrice);
                    }
                }
                else if (nes == ModifyStatus.ApplyModify || nes == ModifyStatus.UnderModify)
                {
                    // Under ApplyModify or UnderModify, nhk is the only modify control enabled.
                    nms(nhh, false);
                    nms(nhf, false);
                    nms(nhi, false);
                    nms(nhj, false);
                    nms(nhk, true);
                    nms(nhl, false);
                    nms(nho, false);
                }
            }
            else
            {
                // All modify-related controls are switched off first, and _PageStatus then decides
                // the editing controls. For example, nib starts false here and is turned back on
                // under _Add only when App_SimpleBill is false.
                nms(nho, false);
                nms(nhl, false);
                nms(nhf, false);
                nms(nhh, false);
                nms(nhi, false);
                nms(nhj, false);
                nms(nhk, false);
                nms(nhz, false);
                nms(nib, false);

                if (nep["_PageStatus"] == "_Edit")
                {
                    nms(ngt, true);
                    nms(ngj, true);
                    nms(nhq, true);
                    nms(ngs, true);
                    nmw(nge, true);
                    nmw(ngz, true);
                    nms(ngy, true);
                    nms(nhb, true);
                    nms(nia, true);

                    // Any one of the three conditions enables nhz. If none holds, nhz stays off
                    // from the reset above.
                    if (ZalveZa.AppShop.ApplicationPermission.App_AdjustPriceItem ||
                        ZalveZa.PageCommon.CommonHelper.App_DisplayWPPrice ||
                        (ZalveZa.AppConfig.Settings.NeedWebRegister && ZalveZa.AppShop.ApplicationPermission.App_SimpleBill))
                        nms(nhz, true);
                }
                else if (nep["_PageStatus"] == "_Add")
                {
                    nms(nhq, false);
                    nms(ngt, false);
                    nms(ngs, false);
                    nmw(nge, false);
                    nms(ngy, false);
                    nms(nhb, false);

                    if (!ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
                        nms(nib, true);

                    if (ZalveZa.AppShop.ApplicationPermission.App_AdjustPriceItem ||
                        ZalveZa.PageCommon.CommonHelper.App_DisplayWPPrice ||
                        (ZalveZa.AppConfig.Settings.NeedWebRegister && ZalveZa.AppShop.ApplicationPermission.App_SimpleBill))
                        nms(nhz, true);
                }
                else if (ZalveZa.AppShop.ApplicationPermission.App_MultiApprove &&
                    nep["_PageStatus"] == "_VersionDone")
                {
                    // Under multi-approve with _VersionDone, ngt is the only control enabled.
                    nms(nhb, false);
                    nms(ngi, false);
                    nms(ngt, true);
                    nms(ngj, false);
                    nms(nhq, false);
                    nms(ngs, false);
                    nmw(nge, false);
                    nmw(ngz, false);
                    nms(ngy, false);
                    nms(nhz, false);
                    nms(nia, false);
                }
                else
                {
                    // For any other page status, ngt stays enabled and the editing controls are
                    // disabled.
                    nms(ngt, true);
                    nms(ngj, false);
                    nms(nhq, false);
                    nms(ngs, false);
                    nmw(nge, false);
                    nmw(ngz, false);
                    nms(ngy, false);
                    nms(nia, false);
                    nms(nhb, false);
                    nms(nhz, false);
                    nms(nia, false);
                }

                // This check runs after the status branches. PreferenceBill "2" therefore disables
                // nhq and nhb even in _Edit.
                if (nep.ContainsKey("PreferenceBill") && nep["PreferenceBill"] == "2")
                {
                    nms(nhq, false);
                    nms(nhb, false);
                }
            }

            // This check runs last, so nfh equal to 4 disables nib even after the _Add branch has
            // enabled it.
            if (nfh == 4)
            {
                nms(nib, false);
            }
        }


        /// <summary>
        /// 获取单据修改信息
        /// </summary>
        private void GetBillChangedInfo()
        {
            // The method does nothing when the key is an empty string. The key string is assigned
            // to a long column, so DataRow conversion has to parse it, and a non-numeric key
            // throws.
            if (nep["_PKeyValue"] != "")
            {
                DataSet dsGetBillStatus = null;
                DataView dvGetBillStatus = null;
                DataTable dtGetBillStatus = new DataTable();

                dtGetBillStatus.Columns.Add("InvoiceDetailID", typeof(long));
                dtGetBillStatus.Columns.Add("DTDiffParmValue", typeof(DataTable));
                dtGetBillStatus.Columns.Add("DTDetailInfo", typeof(DataTable));
                DataRow drGetBillStatus = dtGetBillStatus.NewRow();
                drGetBillStatus["InvoiceDetailID"] = nep["_PKeyValue"];
                dtGetBillStatus.Rows.Add(drGetBillStatus);
                nrz(dtGetBillStatus);

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009921, dtGetBillStatus, ref dvGetBillStatus,
                                                            ref dsGetBillStatus);

                // neu and nev are assigned only when a first row exists. Otherwise they keep their
                // earlier values. The as casts give null for any value that is not a DataTable.
                if (dsGetBillStatus.Tables.Count > 0 &&
                    dsGetBillStatus.Tables[0].Rows.Count > 0 &&
                    dsGetBillStatus.Tables[0].Rows[0]["@DTDetailInfo"] != null &&
                    dsGetBillStatus.Tables[0].Rows[0]["@DTDiffParmValue"] != null)
                {
                    this.neu = dsGetBillStatus.Tables[0].Rows[0]["@DTDetailInfo"] as DataTable;
                    this.nev = dsGetBillStatus.Tables[0].Rows[0]["@DTDiffParmValue"] as DataTable;
                }
            }
        }

        #endregion
    }
}
