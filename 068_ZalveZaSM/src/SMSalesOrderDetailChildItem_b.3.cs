/*
 * Saves one sales order detail from this dialog and handles several of its controls. niw takes
 * pricing values from ngq, door parameters from nen and ids from nep, and packs them into a
 * one-row DataTable. It sends that table to one procedure when nep["_PKeyValue"] is empty and to
 * another when it is not, then copies the returned ids, quantities and prices back into nep and
 * ngq. After that it refreshes nfu, saves the images and their link record, and sends any pending
 * price adjustments in nfi, all keyed by the detail id held in nep. The other handlers add a
 * parameter row, set the standard-door flag, and pass drawing and door-location requests to ngc.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 销售订单明细子表【上访】【Dialog】
    /// </summary>
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        /// <summary>
        /// 保存明细
        /// </summary>
        private void niw()
        {
            string parmCode = "";
            string parmValue = "";
            string parmIsVerify = "";
            DataTable parmTable;
            DataView dv = null;
            DataSet ds = null;

            // A zero price needs the user to answer Yes before saving, unless nfh equals 4, in
            // which case no question is asked. Any other answer returns before anything is
            // written.
            if (ngq.OriginalBillPrice == decimal.Zero && nfh != 4)
            {
                if (TSMessageBox.ShowQuestion("<销售价格>为0，是否继续保存？") != DialogResult.Yes)
                {
                    return;
                }
            }

            // The parameter table is read first because nkw checks it for a new detail and
            // SaveBOMDoorParm stores it against door header neq.
            nen.GetParmValueTable(out parmTable);
            if (nep["_PKeyValue"] == "")
            {
                string message;
                // Because of short-circuit evaluation, the question is shown only when nkw returns
                // true. The save stops if the user then answers anything but Yes.
                if (nkw(parmTable, out message) && TSMessageBox.ShowQuestion(message) != DialogResult.Yes)
                {
                    return;
                }
            }

            ZalveZa.PageCommon.PageCommonHelper.SaveBOMDoorParm(neq, parmTable);
            // Produces the code, value and verify strings that go into the BOMParmCode,
            // BOMDoorParmValue and BOMDoorParmIsVerifyStr columns.
            nen.GetParmValuesStr(out parmCode, out parmValue, out parmIsVerify);

            // Each value below is set by column name, so every name used must be added here.
            // SessionID, LoginName, FactDoorComputePriceQty, RepairInvoiceDetailID,
            // RepairDetailCoding and InvoiceSNCode are never set and stay DBNull.
            DataTable saveTable = new DataTable();
            saveTable.Columns.Add("SessionID", typeof(long));
            saveTable.Columns.Add("LoginName", typeof(string));
            saveTable.Columns.Add("InvoiceNo", typeof(long));
            saveTable.Columns.Add("CustomBrand", typeof(string));
            saveTable.Columns.Add("InvoiceDetailID", typeof(long));
            saveTable.Columns.Add("BOMHeaderID", typeof(long));
            saveTable.Columns.Add("BOMDoorHeaderID", typeof(long));
            saveTable.Columns.Add("ItemNCodeID", typeof(long));
            saveTable.Columns.Add("InvoiceQty", typeof(decimal));
            saveTable.Columns.Add("DoorPricePolicy", typeof(decimal));
            saveTable.Columns.Add("DoorComputePriceQty", typeof(decimal));
            saveTable.Columns.Add("DoorPriceAddMinus", typeof(decimal));
            saveTable.Columns.Add("DiscountRate", typeof(decimal));
            saveTable.Columns.Add("OriginalBillPrice", typeof(decimal));
            saveTable.Columns.Add("OriginalTotalAmount", typeof(decimal));
            saveTable.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            saveTable.Columns.Add("Description", typeof(string));
            saveTable.Columns.Add("DoorPriceAddMinusDesc", typeof(string));
            saveTable.Columns.Add("BOMParmCode", typeof(string));
            saveTable.Columns.Add("BOMDoorParmValue", typeof(string));
            saveTable.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            saveTable.Columns.Add("IsNeedUpdateBOMDoor", typeof(bool));
            saveTable.Columns.Add("IsSpecial", typeof(bool));
            saveTable.Columns.Add("DoorPriceAdjust", typeof(decimal));
            saveTable.Columns.Add("FactDoorComputePriceQty", typeof(decimal));
            saveTable.Columns.Add("MeterialDiscountRate", typeof(float));
            saveTable.Columns.Add("IsIngoreModify", typeof(bool));
            saveTable.Columns.Add("UOM", typeof(string));
            saveTable.Columns.Add("RoundAmount", typeof(decimal));
            saveTable.Columns.Add("RoundPrice", typeof(decimal));
            saveTable.Columns.Add("RepairResion", typeof(string));
            saveTable.Columns.Add("RepairPrincipal", typeof(int));
            saveTable.Columns.Add("RepairInvoiceDetailID", typeof(long));
            saveTable.Columns.Add("RepairDetailCoding", typeof(string));
            saveTable.Columns.Add("RepairPrice", typeof(decimal));
            saveTable.Columns.Add("IsCustomDoor", typeof(bool));
            saveTable.Columns.Add("InvoiceSNCode", typeof(string));
            saveTable.Columns.Add("FinishProductInvoiceDetailID", typeof(long));
            saveTable.Columns.Add("BOMDoorStructHeaderID", typeof(long));
            saveTable.Columns.Add("ParmValueList", typeof(object));
            saveTable.Columns.Add("DetailIndex", typeof(int));

            DataRow saveRow = saveTable.NewRow();
            saveRow["InvoiceNo"] = nep["_ParentPKeyValue"];
            // For a new detail InvoiceDetailID stays DBNull, because an empty key is not written
            // to the long column.
            if (nep["_PKeyValue"] != "")
            {
                saveRow["InvoiceDetailID"] = nep["_PKeyValue"];
            }
            if (nep["BOMHeaderID"] != "")
            {
                saveRow["BOMHeaderID"] = nep["BOMHeaderID"];
            }
            saveRow["BOMDoorHeaderID"] = neq;
            saveRow["ItemNCodeID"] = neo.ItemNCodeID;
            saveRow["InvoiceQty"] = ngq.InvoiceQty;
            saveRow["DoorPricePolicy"] = ngq.DoorPricePolicy;
            saveRow["DoorComputePriceQty"] = ngq.DoorComputePriceQty;
            saveRow["DoorPriceAddMinus"] = ngq.DoorPriceAddMinus;
            saveRow["DiscountRate"] = ngq.DiscountRate;
            saveRow["OriginalBillPrice"] = ngq.OriginalBillPrice;
            saveRow["OriginalTotalAmount"] = ngq.OriginalTotalAmount;
            // The discount amount is worked out here rather than read from ngq. For example, a
            // total of 1000 with a rate of 0.1 gives 100.
            saveRow["OriginalDiscountAmount"] = ngq.OriginalTotalAmount * ngq.DiscountRate;
            saveRow["Description"] = ngq.Description;
            saveRow["DoorPriceAddMinusDesc"] = ngq.DoorPriceAddMinusDesc;
            saveRow["BOMParmCode"] = parmCode;
            saveRow["BOMDoorParmValue"] = parmValue;
            saveRow["BOMDoorParmIsVerifyStr"] = parmIsVerify;
            saveRow["IsNeedUpdateBOMDoor"] = 1;
            saveRow["IsSpecial"] = ngq.IsSpecial;
            saveRow["DetailIndex"] = ngq.DetailIndex;
            saveRow["MeterialDiscountRate"] = ngq.MeterialDiscountRate;
            saveRow["DoorPriceAdjust"] = ngq.DoorPriceAdjust;
            saveRow["IsIngoreModify"] = net;
            saveRow["UOM"] = ngq.UOM;
            saveRow["CustomBrand"] = nhp.Text;
            saveRow["RoundAmount"] = ngq.RoundAmount;
            saveRow["RoundPrice"] = ngq.RoundPrice;
            saveRow["RepairResion"] = ngq.RepairResion;
            saveRow["RepairPrice"] = ngq.RepairPrice;
            saveRow["IsCustomDoor"] = nhw.Checked;
            saveRow["FinishProductInvoiceDetailID"] = nfg;
            saveRow["BOMDoorStructHeaderID"] = ngc.BOMDoorStructHeaderID;
            saveRow["ParmValueList"] = nen.ParmValueList;
            // RepairPrincipal goes into an int column, so an empty string is skipped and the cell
            // stays DBNull. Any other text must convert to an int when it is assigned.
            if (ngq.RepairPrincipal != "")
            {
                saveRow["RepairPrincipal"] = ngq.RepairPrincipal;
            }
            saveTable.Rows.Add(saveRow);
            // AcceptChanges marks the single row as Unchanged before the table is passed to
            // ExecuteSP.
            saveTable.AcceptChanges();

            if (nep["_PKeyValue"] == "")
            {
                // New-detail branch. The first result row supplies the new InvoiceDetailID and
                // BOMHeaderID, which are stored in nep. Because _PKeyValue is then no longer
                // empty, the next save takes the else branch.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000104, saveTable, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow resultRow = ds.Tables[0].Rows[0];
                    nep["_PKeyValue"] = resultRow["@InvoiceDetailID"].ToString();
                    nep["BOMHeaderID"] = resultRow["@BOMHeaderID"].ToString();
                    nep["BOMDoorHeaderID"] = neq.ToString();
                    nep["ItemNCodeID"] = neo.ItemNCodeID.ToString();
                    nep["_PageStatus"] = "_Edit";
                    ngq.DoorComputePriceQty = Convert.ToDecimal(resultRow["@DoorComputePriceQty"]);
                    ngq.OriginalTotalAmount = Convert.ToDecimal(resultRow["@OriginalTotalAmount"]);
                    ngq.OriginalBillPrice = Convert.ToDecimal(resultRow["@OriginalBillPrice"]);
                    // The insert branch fills FactDoorComputePriceQty from @DoorComputePriceQty,
                    // while the update branch reads @FactDoorComputePriceQty.
                    ngq.FactDoorComputePriceQty = Convert.ToDecimal(resultRow["@DoorComputePriceQty"]);
                    nhp.Text = resultRow["@CustomBrand"].ToString();
                    ngq.DetailIndex = Convert.ToInt32(resultRow["@DetailIndex"]);
                    // The brand returned by the save is shown, and the field is locked once the
                    // detail exists.
                    nhp.ReadOnly = true;
                }
            }
            else
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000105, saveTable, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow resultRow = ds.Tables[0].Rows[0];
                    // The ids in nep are replaced only when the update returns a BOMHeaderID.
                    // Otherwise the existing ids are kept, while the quantities and prices below
                    // are still refreshed.
                    if (resultRow["@BOMHeaderID"] != DBNull.Value)
                    {
                        nep["BOMHeaderID"] = resultRow["@BOMHeaderID"].ToString();
                        nep["BOMDoorHeaderID"] = neq.ToString();
                        nep["ItemNCodeID"] = neo.ItemNCodeID.ToString();
                    }
                    ngq.DoorComputePriceQty = Convert.ToDecimal(resultRow["@DoorComputePriceQty"]);
                    ngq.OriginalTotalAmount = Convert.ToDecimal(resultRow["@OriginalTotalAmount"]);
                    ngq.OriginalBillPrice = Convert.ToDecimal(resultRow["@OriginalBillPrice"]);
                    ngq.FactDoorComputePriceQty = Convert.ToDecimal(resultRow["@FactDoorComputePriceQty"]);
                }
            }

            if (nfu != null)
            {
                // Requires nep["BOMHeaderID"] to hold a number by now, which it does when a branch
                // above returned a row or the detail already had one. Then nfu's save button is
                // clicked and its data reloaded.
                nfu.LoadBOMData(long.Parse(nep["BOMHeaderID"]));
                nfu.PerformButtonClick("btnSave");
                nfu.RefreshData();
            }

            // Images are saved only when a detail id exists. If the insert returned no row,
            // _PKeyValue is still empty and this block is skipped.
            if (nep["_PKeyValue"] != "")
            {
                if (ngc != null)
                {
                    // The drawing image is taken from ngc, so it is saved only when ngc is set.
                    // The other two images come from the ImageLocation of ngn and nhd.
                    nil(Convert.ToInt64(nep["_PKeyValue"]), (Image)ngc.DrawImage);
                }
                nik(Convert.ToInt64(nep["_PKeyValue"]), ngn.ImageLocation);
                nin(Convert.ToInt64(nep["_PKeyValue"]), nhd.ImageLocation);

                // Any exception from building or sending the picture record is caught and ignored,
                // so the adjustment step below still runs.
                try
                {
                    DataTable pictureTable = new DataTable();
                    pictureTable.Columns.Add("InvoiceDetailID", typeof(long));
                    pictureTable.Columns.Add("InvoiceNo", typeof(long));
                    pictureTable.Columns.Add("BOMHeaderID", typeof(long));
                    pictureTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                    DataRow pictureRow = pictureTable.NewRow();
                    pictureRow["InvoiceNo"] = nep["_ParentPKeyValue"];
                    pictureRow["InvoiceDetailID"] = nep["_PKeyValue"];
                    pictureRow["BOMHeaderID"] = nep["BOMHeaderID"];
                    pictureRow["BOMDoorHeaderID"] = nep["BOMDoorHeaderID"];
                    pictureTable.Rows.Add(pictureRow);
                    pictureTable.AcceptChanges();
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271509, pictureTable, ref dv, ref ds);
                }
                catch (Exception)
                {
                }
            }

            // nfi holds pending price adjustment rows and is sent as a DataTable nested inside a
            // cell. It is set to null after sending so the same rows are not sent again on the
            // next save.
            if (nfi != null)
            {
                DataTable adjustTable = new DataTable();
                adjustTable.Columns.Add("InvoiceDetailID", typeof(long));
                adjustTable.Columns.Add("AdjustPriceItem", typeof(DataTable));
                DataRow adjustRow = adjustTable.NewRow();
                // Convert.ToInt64 needs a non-empty detail id here.
                adjustRow["InvoiceDetailID"] = Convert.ToInt64(nep["_PKeyValue"]);
                adjustRow["AdjustPriceItem"] = nfi;
                adjustTable.Rows.Add(adjustRow);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1107103, adjustTable, ref dv, ref ds);
                nfi = null;
            }
        }

        /// <summary>
        /// 取明细数据
        /// </summary>
        private DataView nix(string e)
        {
            // Fetches the detail columns listed in the string from data source 80400, using the
            // caller's argument e as the third parameter.
            return ZalveZa.PageCommon.PageCommonHelper.GetDataView(80400, "InvoiceDetailID,ItemNCodeID,BOMHeaderID,BOMDoorHeaderID", e);
        }

        /// <summary>
        /// 参数数据源
        /// </summary>
        private void niy(object e, TSParmDataSourceArgs o)
        {
            try
            {
                DataTable parmSource = o.DTParmSource;
                // Adds an extra parameter row with code "TSPFS" whose value is the current
                // DoorComputePriceQty, so the parameter source also carries that quantity. Errors
                // are shown in a message box and not rethrown.
                DataRow parmRow = parmSource.NewRow();
                parmRow["BOMParmCode"] = "TSPFS";
                parmRow["BOMParmValue"] = ngq.DoorComputePriceQty;
                parmRow["DoorParmUseType"] = 2;
                parmRow["ParmCodeContent"] = 0;
                parmRow["DoorParmDBType"] = 3;
                parmSource.Rows.Add(parmRow);
                parmSource.AcceptChanges();
            }
            catch (Exception ex)
            {
                TSMessageBox.ShowError(ex);
            }
        }

        /// <summary>
        /// 是否定制门
        /// </summary>
        private void niz(object e, EventArgs o)
        {
            try
            {
                // The checkbox state is always copied to ngq.IsStandardDoor, but nen reloads its
                // parameters only when the box is checked. Unchecking it does not trigger a
                // refresh.
                ngq.IsStandardDoor = nhx.Checked;
                if (nhx.Checked)
                {
                    nen.RefreshParm();
                }
            }
            catch (Exception ex)
            {
                TSMessageBox.ShowError(ex);
            }
        }

        /// <summary>
        /// 查看绘图
        /// </summary>
        private void nja(object e, LinkLabelLinkClickedEventArgs o)
        {
            try
            {
                // Does nothing when no drawing object is present.
                if (ngc != null)
                {
                    ngc.ShowDetail();
                }
            }
            catch (Exception ex)
            {
                TSMessageBox.ShowError(ex);
            }
        }

        /// <summary>
        /// 参数值改变时定位门的位置
        /// </summary>
        private void njb(object e, TSSLDoorStructHeaderParamValueArgs o)
        {
            try
            {
                if (ngc != null)
                {
                    // Passes the changed parameter code, all current parameter values, the frame
                    // color and the glass style to ngc so it can move focus to the matching door
                    // position.
                    ngc.FocusDoorLocation(o.CurrentParamCode, o.DictParmValue, o.FrameColor, o.GlassStyle);
                }
            }
            catch (Exception ex)
            {
                TSMessageBox.ShowError(ex);
            }
        }
    }
}
