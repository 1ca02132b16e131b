/*
 * Saves one sales-order detail line for a glass/door item, validating the page first and then
 * sending one parameter row to a stored procedure. It checks the product series, a zero price and
 * the verify status, then the required order parameters, before anything is written. Default
 * parameter values are written into the editors, the editor values are saved against the door BOM
 * header, and the editors' values are packed into strings for the detail row. New lines take the
 * insert branch, which writes the returned keys back into the shared page parameters so that the
 * next save takes the update branch. Price adjustments and the draw-window calculator's IDs are
 * updated last, and then the page is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.DrawWindow;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// 明细保存
        /// </summary>
        private void SaveDetailData()
        {
            // pageParms refers to the same dictionary as htitemParms, so the keys written after
            // the insert change the page's state as well.
            Dictionary<string, string> pageParms = htitemParms;

            // A DBNull in the series box means no product series was picked, and later lines
            // convert this value to the item ID.
            if (txtMaterCategory.BaseTextEx == DBNull.Value)
            {
                ms.ShowWarningDialog("请选择产品系列");
                return;
            }

            // A zero price only stops the save if the user answers anything other than Yes.
            if (moDoorInfo.Price == 0)
            {
                if (ms.ShowQuestionDialog("<销售价格>为0，是否继续保存？") != DialogResult.Yes)
                {
                    return;
                }
            }

            // If CheckVerifyStatus returns false, the save stops before any editor value is
            // changed.
            if (CheckVerifyStatus() == false)
            {
                return;
            }

            for (int i = 0; i < 999999999; i++)
            {
            }

            List<ITSEditor> editors = plBOMDoorParmValues.ParmEditorCollection;

            string ret = "";
            // Collects the captions of editable text-box parameters that are required but empty.
            // For example, empty required editors captioned Width and Height give
            // "[Width][Height]", and the save stops. Controls without a Tag are skipped, because
            // their Tag holds the parameter's DataRow.
            foreach (Control c in editors)
            {
                if (!(c is TSTextBox) || c.Tag == null)
                {
                    continue;
                }

                TSEditor editor = c as TSEditor;
                if (editor.ReadOnly)
                {
                    continue;
                }

                if (!editor.AllowEmpty && editor.BaseTextEx.ToString() == string.Empty)
                {
                    ret = ret + "[" + editor.Caption + "]";
                }
            }

            // Any missing caption aborts the save here, before defaults are written or anything is
            // sent to the database.
            if (ret != "")
            {
                ms.ShowWarningDialog("下单参数：" + ret + " 为必填项！");
                return;
            }

            DataTable dtDoorInfo = DTWPDoorInfo();  //特殊参数
            string strSQLID = "";
            string strSQLValue = "";
            string strIsVerify = "";

            decimal value1, value2;
            string value3, value71, value72, value53, value45, value46, value73, value74, value79, value78;
            // The defaults are computed after the required-field check, so that check saw the
            // user's own input and not these values.
            GetDefaultParmValues(out value1, out value2, out value3, out value71, out value72, out value53,
                                 out value45, out value46, out value73, out value74, out value79, out value78);

            // Writes each default into the editor whose row has a matching ParmCodeContent code.
            // Editors with any other code keep their value. This has to happen before
            // GetParmValueTable and GetParmValuesStr read the editors, so the saved values include
            // the defaults.
            foreach (Control c in editors)
            {
                if (!(c is TSTextBox) || c.Tag == null)
                {
                    continue;
                }

                TSTextBox txt = c as TSTextBox;
                DataRow dr1 = txt.Tag as DataRow;
                string strParmCodeContent = dr1["ParmCodeContent"].ToString().Trim();
                switch (strParmCodeContent)
                {
                    case "1":
                        txt.BaseTextEx = value1;
                        break;
                    case "2":
                        txt.BaseTextEx = value2;
                        break;
                    case "3":
                        txt.BaseTextEx = value3;
                        break;
                    case "53":
                        txt.BaseTextEx = value53;
                        break;
                    case "45":
                        txt.BaseTextEx = value45;
                        break;
                    case "46":
                        txt.BaseTextEx = value46;
                        break;
                    case "71":
                        txt.BaseTextEx = value71;
                        break;
                    case "72":
                        txt.BaseTextEx = value72;
                        break;
                    case "73":
                        txt.BaseTextEx = value73;
                        break;
                    case "74":
                        txt.BaseTextEx = value74;
                        break;
                    case "78":
                        // Code 78 is overwritten only when mDoorOpenType is 1. Otherwise the
                        // editor keeps its current value.
                        if (mDoorOpenType == 1L)
                        {
                            txt.BaseTextEx = value78;
                        }
                        break;
                    case "79":
                        txt.BaseTextEx = value79;
                        break;
                    default:
                        break;
                }
            }

            DataTable tbl;
            // The full parameter table is saved against mBOMDoorHeaderID. The three strings fill
            // BOMParmCode, BOMDoorParmValue and BOMDoorParmIsVerifyStr below.
            plBOMDoorParmValues.GetParmValueTable(out tbl);
            SaveDoorParmValueTable(mBOMDoorHeaderID, tbl);
            plBOMDoorParmValues.GetParmValuesStr(out strSQLID, out strSQLValue, out strIsVerify);

            // One-row table passed as the stored procedure's input. Columns never assigned below
            // (SessionID, LoginName, FactDoorComputePriceQty, the repair principal/detail columns,
            // InvoiceSNCode) stay DBNull in the new row.
            DataTable dt = new DataTable();
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("InvoiceNo", typeof(long));
            dt.Columns.Add("CustomBrand", typeof(string));
            dt.Columns.Add("InvoiceDetailID", typeof(long));
            dt.Columns.Add("BOMHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            dt.Columns.Add("ItemNCodeID", typeof(long));
            dt.Columns.Add("InvoiceQty", typeof(decimal));
            dt.Columns.Add("DoorPricePolicy", typeof(decimal));
            dt.Columns.Add("DoorComputePriceQty", typeof(decimal));
            dt.Columns.Add("DoorPriceAddMinus", typeof(decimal));
            dt.Columns.Add("DiscountRate", typeof(decimal));
            dt.Columns.Add("OriginalBillPrice", typeof(decimal));
            dt.Columns.Add("OriginalTotalAmount", typeof(decimal));
            dt.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("DoorPriceAddMinusDesc", typeof(string));
            dt.Columns.Add("BOMParmCode", typeof(string));
            dt.Columns.Add("BOMDoorParmValue", typeof(string));
            dt.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dt.Columns.Add("IsNeedUpdateBOMDoor", typeof(bool));
            dt.Columns.Add("IsSpecial", typeof(bool));
            dt.Columns.Add("DoorPriceAdjust", typeof(decimal));
            dt.Columns.Add("FactDoorComputePriceQty", typeof(decimal));
            dt.Columns.Add("MeterialDiscountRate", typeof(float));
            dt.Columns.Add("IsIngoreModify", typeof(bool));
            dt.Columns.Add("UOM", typeof(string));
            dt.Columns.Add("RoundAmount", typeof(decimal));
            dt.Columns.Add("RoundPrice", typeof(decimal));
            dt.Columns.Add("RepairResion", typeof(string));
            dt.Columns.Add("RepairPrincipal", typeof(int));
            dt.Columns.Add("RepairInvoiceDetailID", typeof(long));
            dt.Columns.Add("RepairDetailCoding", typeof(string));
            dt.Columns.Add("RepairPrice", typeof(decimal));
            dt.Columns.Add("IsCustomDoor", typeof(bool));
            dt.Columns.Add("InvoiceSNCode", typeof(string));
            dt.Columns.Add("FinishProductInvoiceDetailID", typeof(long));
            dt.Columns.Add("DTWPDoorInfo", typeof(DataTable));
            dt.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            dt.Columns.Add("ParmValueList", typeof(object));
            dt.Columns.Add("DetailIndex", typeof(int));

            DataRow dr = dt.NewRow();
            dr["InvoiceNo"] = pageParms["_ParentPKeyValue"];
            // An empty _PKeyValue marks a line not yet saved, so InvoiceDetailID stays DBNull.
            // BOMHeaderID is handled the same way.
            if (pageParms["_PKeyValue"] != "")
            {
                dr["InvoiceDetailID"] = pageParms["_PKeyValue"];
            }
            if (pageParms["BOMHeaderID"] != "")
            {
                dr["BOMHeaderID"] = pageParms["BOMHeaderID"];
            }
            dr["BOMDoorHeaderID"] = mBOMDoorHeaderID;
            dr["ItemNCodeID"] = Convert.ToInt64(txtMaterCategory.BaseTextEx);  //物料编码
            dr["InvoiceQty"] = moDoorInfo.InvoiceQty;
            dr["DoorPricePolicy"] = moDoorInfo.PricePolicy; //定价政策
            dr["DoorComputePriceQty"] = moDoorInfo.Qty;
            dr["DoorPriceAddMinus"] = moDoorInfo.PriceAddMinus;
            dr["DiscountRate"] = moDoorInfo.Discount;
            dr["OriginalBillPrice"] = moDoorInfo.Price;
            dr["OriginalTotalAmount"] = moDoorInfo.Amount;
            // Computed here rather than read from the door info. For example, Amount 100 and
            // Discount 0.9 give 90.
            dr["OriginalDiscountAmount"] = moDoorInfo.Amount * moDoorInfo.Discount;
            dr["Description"] = moDoorInfo.Remark;
            dr["DoorPriceAddMinusDesc"] = moDoorInfo.PriceAddMinusDesc;
            dr["BOMParmCode"] = strSQLID;
            dr["BOMDoorParmValue"] = strSQLValue;
            dr["BOMDoorParmIsVerifyStr"] = strIsVerify;
            dr["IsNeedUpdateBOMDoor"] = 1;
            dr["IsSpecial"] = moDoorInfo.IsSpecial;
            dr["DetailIndex"] = moDoorInfo.DetailIndex;//明细顺序
            dr["MeterialDiscountRate"] = moDoorInfo.Rate;
            dr["DoorPriceAdjust"] = moDoorInfo.PriceMargin;
            dr["IsIngoreModify"] = mIsIngoreModify;
            dr["UOM"] = moDoorInfo.Unit;
            dr["CustomBrand"] = txtCustomBrand.BaseTextEx;
            dr["RoundAmount"] = moDoorInfo.AmountRound;
            dr["RoundPrice"] = moDoorInfo.PriceRound;
            dr["RepairResion"] = moDoorInfo.RepairReason;
            dr["RepairPrice"] = moDoorInfo.RepairPrice;
            dr["IsCustomDoor"] = 0;
            dr["DTWPDoorInfo"] = dtDoorInfo;
            dr["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID;
            dr["ParmValueList"] = plBOMDoorParmValues.ParmValueList;
            dr["FinishProductInvoiceDetailID"] = mFinishProductInvoiceDetailID;
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;

            // The empty key chooses between the insert call and the update call. Both read their
            // results from the first row of the first returned table. If no row comes back, the
            // page state is left as it was, yet the completion message is still shown.
            if (pageParms["_PKeyValue"] == "")
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000104, dt, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow drResult = ds.Tables[0].Rows[0];
                    // The returned columns carry an "@" prefix. mInvoiceDetailID is assigned only
                    // on this branch, and SaveAdjustPriceItem below uses it.
                    mInvoiceDetailID = Convert.ToInt64(drResult["@InvoiceDetailID"]);
                    mBOMHeaderID = Convert.ToInt64(drResult["@BOMHeaderID"]);
                    mInvoiceDetailWPDoorInfoID = Convert.ToInt64(drResult["@InvoiceDetailWPDoorInfoID"]);
                    // Writing the new key and setting _PageStatus to _Edit sends the next save
                    // through the update branch.
                    pageParms["_PKeyValue"] = drResult["@InvoiceDetailID"].ToString();
                    pageParms["BOMHeaderID"] = drResult["@BOMHeaderID"].ToString();
                    pageParms["BOMDoorHeaderID"] = mBOMDoorHeaderID.ToString();
                    pageParms["ItemNCodeID"] = Convert.ToInt64(txtMaterCategory.BaseTextEx).ToString();
                    pageParms["_PageStatus"] = "_Edit";

                    moDoorInfo.Qty = Convert.ToDecimal(drResult["@DoorComputePriceQty"]);
                    moDoorInfo.Amount = Convert.ToDecimal(drResult["@OriginalTotalAmount"]);
                    moDoorInfo.Price = Convert.ToDecimal(drResult["@OriginalBillPrice"]);
                    // On insert, FactQty takes the computed-price quantity. On update it is read
                    // from the separate @FactDoorComputePriceQty column.
                    moDoorInfo.FactQty = Convert.ToDecimal(drResult["@DoorComputePriceQty"]);
                    txtCustomBrand.BaseTextEx = drResult["@CustomBrand"].ToString();
                    moDoorInfo.DetailIndex = Convert.ToInt32(drResult["@DetailIndex"]);
                    txtCustomBrand.Enabled = true;
                }
            }
            else
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000105, dt, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow drResult = ds.Tables[0].Rows[0];
                    // The BOM keys in pageParms are refreshed only when the update returns a
                    // BOMHeaderID. The price figures are copied back either way.
                    if (drResult["@BOMHeaderID"] != DBNull.Value)
                    {
                        pageParms["BOMHeaderID"] = drResult["@BOMHeaderID"].ToString();
                        pageParms["BOMDoorHeaderID"] = mBOMDoorHeaderID.ToString();
                        pageParms["ItemNCodeID"] = Convert.ToInt64(txtMaterCategory.BaseTextEx).ToString();
                    }

                    moDoorInfo.Qty = Convert.ToDecimal(drResult["@DoorComputePriceQty"]);
                    moDoorInfo.Amount = Convert.ToDecimal(drResult["@OriginalTotalAmount"]);
                    moDoorInfo.Price = Convert.ToDecimal(drResult["@OriginalBillPrice"]);
                    moDoorInfo.FactQty = Convert.ToDecimal(drResult["@FactDoorComputePriceQty"]);
                }
            }

            // Runs after both branches with the current mInvoiceDetailID, passing adjust type
            // mAdjustPriceTypeID, the code "2" and true.
            SaveAdjustPriceItem(mInvoiceDetailID, mAdjustPriceTypeID, "2", true);

            // Pending adjustment items are sent once the line has a key and then cleared, so a
            // later save does not send them again.
            if (mAdjustPriceItems != null && pageParms["_PKeyValue"] != "")
            {
                // One-row table that carries the line key together with the whole pending
                // adjustment table as a nested DataTable value.
                DataTable dtAdjust = new DataTable();
                dtAdjust.Columns.Add("InvoiceDetailID", typeof(long));
                dtAdjust.Columns.Add("AdjustPriceItem", typeof(DataTable));

                DataRow drAdjust = dtAdjust.NewRow();
                drAdjust["InvoiceDetailID"] = Convert.ToInt64(pageParms["_PKeyValue"]);
                drAdjust["AdjustPriceItem"] = mAdjustPriceItems;
                dtAdjust.Rows.Add(drAdjust);

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1107103, dtAdjust, ref dv, ref ds);
                mAdjustPriceItems = null;
            }

            // A null entry clears the calculator's customer ID instead of carrying over an earlier
            // one.
            if (pageParms["CustomerNCodeID"] == null)
            {
                solreLiaDrawWindowCal.CustomerNCodeID = null;
            }
            else
            {
                solreLiaDrawWindowCal.CustomerNCodeID = pageParms["CustomerNCodeID"].ToString();
            }

            // The empty check comes first, so Convert.ToInt64 runs only on a non-empty key.
            if (pageParms["_PKeyValue"] != "" && Convert.ToInt64(pageParms["_PKeyValue"]) != 0L)
            {
                // The detail ID is set on TSDrawWindowCal itself rather than on the
                // solreLiaDrawWindowCal instance, and only when the key is non-zero.
                TSDrawWindowCal.TSInvoiceDetailID = pageParms["_PKeyValue"].ToString();
            }

            // ItemNCodeID is set on the calculator only when the dictionary holds a non-null value
            // for it. After an insert, or after an update that returned a BOMHeaderID, that value
            // is the series just saved.
            if (pageParms["ItemNCodeID"] != null)
            {
                solreLiaDrawWindowCal.ItemNCodeID = pageParms["ItemNCodeID"].ToString();
            }

            // The message asks the user to recalculate materials, and RefreshAfterSave then
            // reloads the page with the saved state.
            ms.ShowInformationDialog("保存完成，请重新算料");
            RefreshAfterSave();
        }
    }
}
