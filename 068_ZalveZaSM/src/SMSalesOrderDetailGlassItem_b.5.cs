/*
 * Saves one glass product line of a sales invoice and keeps the page's state in step with what the
 * server returns. PerformSave checks the product selection and the price, then builds the spec
 * parameter strings, adding H and W sizes from the size grid. It packs everything into a one-row
 * DataTable and runs stored procedure 1000104 when gtw["_PKeyValue"] is empty, or 1000105 when it
 * is not. The returned keys and prices are written back into gtw and guv. It then saves structure
 * info, the product image, the drawing file and any pending price adjustments. The OK button only
 * enables guc, and timerSave_Tick disables it before calling PerformSave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.SM.SLDraw;
using ZalveZa.PageCommon;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItem_b : UIPageBase
    {
        #region 方法
        /// <summary>
        /// 产品信息保存
        /// </summary>
        void PerformSave()
        {
            // Both are passed by ref to every ExecuteSP call below and reused. Afterwards dt holds
            // the result set, whose output values sit in columns prefixed with "@".
            DataView dataView = null;
            DataSet dt = null;

            // gvb.Value is later converted to Int64 for ItemNCodeID, so a DBNull selection must
            // stop the save here, before anything is sent.
            if (gvb.Value == DBNull.Value)
            {
                MessageBoxEx.ShowWarning("请选择产品系列");
                return;
            }
            // Because of short-circuit evaluation, the question is asked only when the price is
            // zero, and any answer other than Yes cancels the save.
            if (guv.OriginalBillPrice == decimal.Zero && MessageBoxEx.ShowQuestion("<销售价格>为0，是否继续保存？") != DialogResult.Yes)
            {
                return;
            }

            #region 规格参数
            string parmCode = "";
            string parmValue = "";
            string parmVerifyStr = "";
            // Committing pending cell edits first makes the grid values read below include
            // anything the user is still typing.
            gvi.EndEdit();
            gvk.EndEdit();
            // gvl supplies the base code, value and verify strings, and the loop below appends to
            // the code and value strings.
            gvl.GetParmValuesStr(out parmCode, out parmValue, out parmVerifyStr);
            int anInt;
            // Only rows whose size object is H or W are appended. Each code and its value are
            // added at the same position, so the two strings stay paired. Example: base code "A"
            // and value "x" with rows H=1200 and W=800 give "A\rH\rW" and "x\r1200\r800".
            foreach (DataGridViewRow dataGridViewRow in gvi.Rows)
            {
                string sizeObject = dataGridViewRow.Cells["尺寸对象"].Value.ToString().Trim();
                string sizeValue = dataGridViewRow.Cells["尺寸值"].Value.ToString().Trim();
                int.TryParse(sizeValue, out anInt);
                if (sizeObject == "H" || sizeObject == "W")
                {
                    parmCode = parmCode + "\r" + sizeObject;
                    parmValue = parmValue + "\r" + sizeValue;
                }
            }
            #endregion

            #region T_SM_InvoiceDetail表
            //建立一个Table表
            DataTable dataTable = new DataTable();
            //添加字段列
            dataTable.Columns.Add("SessionID", typeof(Int64));
            dataTable.Columns.Add("LoginName", typeof(string));
            dataTable.Columns.Add("InvoiceNo", typeof(Int64));
            dataTable.Columns.Add("CustomBrand", typeof(string));
            // 销售明细内码
            dataTable.Columns.Add("InvoiceDetailID", typeof(Int64));
            dataTable.Columns.Add("BOMHeaderID", typeof(Int64));
            // BOM 表头内码
            dataTable.Columns.Add("BOMDoorHeaderID", typeof(Int64));
            // 材料物料内码
            dataTable.Columns.Add("ItemNCodeID", typeof(Int64));
            // 销售数量
            dataTable.Columns.Add("InvoiceQty", typeof(decimal));
            dataTable.Columns.Add("DoorPricePolicy", typeof(decimal));
            dataTable.Columns.Add("DoorComputePriceQty", typeof(decimal));
            dataTable.Columns.Add("DoorPriceAddMinus", typeof(decimal));
            dataTable.Columns.Add("DiscountRate", typeof(decimal));
            dataTable.Columns.Add("OriginalBillPrice", typeof(decimal));
            dataTable.Columns.Add("OriginalTotalAmount", typeof(decimal));
            dataTable.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dataTable.Columns.Add("Description", typeof(string));
            dataTable.Columns.Add("DoorPriceAddMinusDesc", typeof(string));
            dataTable.Columns.Add("BOMParmCode", typeof(string));
            // 公式BOM规则标识码
            dataTable.Columns.Add("BOMDoorParmValue", typeof(string));
            // BOM 认证标识码
            dataTable.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dataTable.Columns.Add("IsNeedUpdateBOMDoor", typeof(bool));
            dataTable.Columns.Add("IsSpecial", typeof(bool));
            dataTable.Columns.Add("DoorPriceAdjust", typeof(decimal));
            dataTable.Columns.Add("FactDoorComputePriceQty", typeof(decimal));
            dataTable.Columns.Add("MeterialDiscountRate", typeof(float));
            // 忽略修改的标记
            dataTable.Columns.Add("IsIngoreModify", typeof(bool));
            dataTable.Columns.Add("UOM", typeof(string));
            dataTable.Columns.Add("RoundAmount", typeof(decimal));
            dataTable.Columns.Add("RoundPrice", typeof(decimal));
            dataTable.Columns.Add("RepairResion", typeof(string));
            dataTable.Columns.Add("RepairPrincipal", typeof(int));
            dataTable.Columns.Add("RepairInvoiceDetailID", typeof(Int64));
            dataTable.Columns.Add("RepairDetailCoding", typeof(string));
            dataTable.Columns.Add("RepairPrice", typeof(decimal));
            dataTable.Columns.Add("IsCustomDoor", typeof(bool));
            dataTable.Columns.Add("InvoiceSNCode", typeof(string));
            dataTable.Columns.Add("DetailIndex", typeof(int));

            #region 赋值
            // The table holds a single row. Columns not assigned below, such as SessionID,
            // LoginName and FactDoorComputePriceQty, stay DBNull.
            DataRow dataTableDr = dataTable.NewRow();
            dataTableDr["InvoiceNo"] = gtw["_ParentPKeyValue"];
            // An empty "_PKeyValue" means the detail row does not exist yet, so InvoiceDetailID
            // stays DBNull for the insert path.
            if (gtw["_PKeyValue"] != "")
            {
                dataTableDr["InvoiceDetailID"] = gtw["_PKeyValue"];
            }
            if (gtw["BOMHeaderID"] != "")
            {
                dataTableDr["BOMHeaderID"] = gtw["BOMHeaderID"];
            }
            dataTableDr["BOMDoorHeaderID"] = gtu;
            dataTableDr["ItemNCodeID"] = Convert.ToInt64(gvb.Value);
            dataTableDr["InvoiceQty"] = guv.InvoiceQty;
            dataTableDr["DoorPricePolicy"] = guv.DoorPricePolicy;
            dataTableDr["DoorComputePriceQty"] = guv.DoorComputePriceQty;
            dataTableDr["DoorPriceAddMinus"] = guv.DoorPriceAddMinus;
            dataTableDr["DiscountRate"] = guv.DiscountRate;
            dataTableDr["OriginalBillPrice"] = guv.OriginalBillPrice;
            dataTableDr["OriginalTotalAmount"] = guv.OriginalTotalAmount;
            // The discount amount is computed locally as total times rate. For example, 1000 with
            // a rate of 0.9 gives 900.
            dataTableDr["OriginalDiscountAmount"] = guv.OriginalTotalAmount * guv.DiscountRate;
            dataTableDr["Description"] = guv.Description;
            dataTableDr["DoorPriceAddMinusDesc"] = guv.DoorPriceAddMinusDesc;
            dataTableDr["BOMParmCode"] = parmCode;
            dataTableDr["BOMDoorParmValue"] = parmValue;
            dataTableDr["BOMDoorParmIsVerifyStr"] = parmVerifyStr;
            // This page always sends IsNeedUpdateBOMDoor as 1, and IsIngoreModify and IsCustomDoor
            // as 0.
            dataTableDr["IsNeedUpdateBOMDoor"] = 1;
            dataTableDr["IsSpecial"] = guv.IsSpecial;
            dataTableDr["DetailIndex"] = guv.DetailIndex;
            dataTableDr["MeterialDiscountRate"] = guv.MeterialDiscountRate;
            dataTableDr["DoorPriceAdjust"] = guv.DoorPriceAdjust;
            dataTableDr["IsIngoreModify"] = 0;
            dataTableDr["UOM"] = guv.UOM;
            dataTableDr["CustomBrand"] = gux.Value;
            dataTableDr["RoundAmount"] = guv.RoundAmount;
            dataTableDr["RoundPrice"] = guv.RoundPrice;
            dataTableDr["RepairResion"] = guv.RepairResion;
            dataTableDr["RepairPrice"] = guv.RepairPrice;
            dataTableDr["IsCustomDoor"] = 0;
            // RepairPrincipal is an int column, so it is assigned only when the text is non-empty.
            // An empty value leaves the column DBNull.
            if (guv.RepairPrincipal != "")
            {
                dataTableDr["RepairPrincipal"] = guv.RepairPrincipal;
            }
            dataTable.Rows.Add(dataTableDr);
            dataTable.AcceptChanges();
            #endregion
            #endregion

            // The same key test as above selects insert (1000104) or update (1000105).
            if (gtw["_PKeyValue"] == "")
            {
                // 新增
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000104, dataTable, ref dataView, ref dt);
                // If no result row comes back, the page state is left unchanged and the save flow
                // still continues.
                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                {
                    // gtx receives the new detail key, which the structure, image and drawing
                    // saves below use. On the update path gtx is not changed here, so those saves
                    // use its existing value.
                    gtx = Convert.ToInt64(dt.Tables[0].Rows[0]["@InvoiceDetailID"]);
                    gtw["_PKeyValue"] = dt.Tables[0].Rows[0]["@InvoiceDetailID"].ToString();
                    gtw["BOMHeaderID"] = dt.Tables[0].Rows[0]["@BOMHeaderID"].ToString();
                    gtw["BOMDoorHeaderID"] = gtu.ToString();
                    gtw["ItemNCodeID"] = Convert.ToInt64(gvb.Value).ToString();
                    // Storing the key and setting "_Edit" makes the next save on this page take
                    // the update branch.
                    gtw["_PageStatus"] = "_Edit";
                    this.guv.DoorComputePriceQty = Convert.ToDecimal(dt.Tables[0].Rows[0]["@DoorComputePriceQty"]);
                    this.guv.OriginalTotalAmount = Convert.ToDecimal(dt.Tables[0].Rows[0]["@OriginalTotalAmount"]);
                    this.guv.OriginalBillPrice = Convert.ToDecimal(dt.Tables[0].Rows[0]["@OriginalBillPrice"]);
                    this.guv.FactDoorComputePriceQty = Convert.ToDecimal(dt.Tables[0].Rows[0]["@DoorComputePriceQty"]);
                    this.gux.Text = dt.Tables[0].Rows[0]["@CustomBrand"].ToString();
                    this.guv.DetailIndex = Convert.ToInt32(dt.Tables[0].Rows[0]["@DetailIndex"]);
                    // Once the row is inserted, the brand returned by the server is shown and can
                    // no longer be edited.
                    this.gux.ReadOnly = true;
                }
            }
            else
            {
                // 修改
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000105, dataTable, ref dataView, ref dt);
                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                {
                    // On update, the keys in gtw are refreshed only when the server returns a
                    // BOMHeaderID. The price fields below are refreshed either way.
                    if (dt.Tables[0].Rows[0]["@BOMHeaderID"] != DBNull.Value)
                    {
                        gtw["BOMHeaderID"] = dt.Tables[0].Rows[0]["@BOMHeaderID"].ToString();
                        gtw["BOMDoorHeaderID"] = gtu.ToString();
                        gtw["ItemNCodeID"] = Convert.ToInt64(gvb.Value).ToString();
                    }
                    this.guv.DoorComputePriceQty = Convert.ToDecimal(dt.Tables[0].Rows[0]["@DoorComputePriceQty"]);
                    this.guv.OriginalTotalAmount = Convert.ToDecimal(dt.Tables[0].Rows[0]["@OriginalTotalAmount"]);
                    this.guv.OriginalBillPrice = Convert.ToDecimal(dt.Tables[0].Rows[0]["@OriginalBillPrice"]);
                    this.guv.FactDoorComputePriceQty = Convert.ToDecimal(dt.Tables[0].Rows[0]["@FactDoorComputePriceQty"]);
                }
            }

            // This runs after both branches, so on insert it receives the key that was just
            // assigned.
            PerformStructInfoSave(gtx);

            #region 保存产品图片
            // The image is sent only when gve shows an image, gtg exists and gts is positive.
            // Otherwise a warning is shown. A null ProductImage produces a different warning.
            if (gve.Image != null && gtg != null && gts > 0)
            {
                Image image = gtg.ProductImage;
                if (image != null)
                {
                    byte[] imageBytes = ImageHelper.ImageToBytes(image);
                    ImageHelper.SaveInvoiceImage(gtx, imageBytes, "4", true);
                }
                else
                {
                    MessageBoxEx.ShowWarning("保存产品图片(画图出公式)不成功");
                }
            }
            else
            {
                MessageBoxEx.ShowWarning("保存产品图片(画图出公式)失败");
            }
            // The drawing file is saved whatever the outcome of the image step.
            SaveDrawFile(gtx, gvr.FileName);
            #endregion

            #region T_SM_AdjustPriceItem表
            // gui holds pending adjustment rows and is sent as a nested DataTable in one row keyed
            // by gue["_PKeyValue"]. It is cleared afterwards, so the same adjustments are not sent
            // again on the next save.
            if (gui != null)
            {
                DataTable dataTable1 = new DataTable();
                // 销售明细内码
                dataTable1.Columns.Add("InvoiceDetailID", typeof(Int64));
                dataTable1.Columns.Add("AdjustPriceItem", typeof(DataTable));
                DataRow dataTable1Dr = dataTable1.NewRow();
                dataTable1Dr["InvoiceDetailID"] = Convert.ToInt64(gue["_PKeyValue"]);
                dataTable1Dr["AdjustPriceItem"] = gui;
                dataTable1.Rows.Add(dataTable1Dr);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1107103, dataTable1, ref dataView, ref dt);
                gui = null;
            }
            #endregion

            // This message appears whenever no exception escaped, even after an empty result set
            // or an image warning.
            MessageBoxEx.Show("保存完成");
        }
        #endregion

        #region 事件
        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            // The click does no saving itself. Enabling guc defers the save to timerSave_Tick, and
            // any error is logged rather than rethrown.
            try
            {
                guc.Enabled = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Write(ex);
            }
        }

        private void timerSave_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabling first means each enable leads to a single PerformSave. If the save
                // throws, guc stays disabled and the exception is logged.
                guc.Enabled = false;
                PerformSave();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Write(ex);
            }
        }

        private void btBOM_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataRow> tempdr = new List<DataRow>();
                // gtu is the value stored as BOMDoorHeaderID, and zero stops the dialog from
                // opening and shows a notice instead.
                if (gtu == 0)
                {
                    MessageBoxEx.Show("该物料还没有设置公式BOM!");
                    return;
                }
                // The dialog receives the same gtw store that PerformSave updates, together with
                // an empty row list.
                new SMBOMDoorDetailCustomer(gtw, tempdr).ShowDialog();
            }
            catch (Exception exception)
            {
                ExceptionHandler.Write(exception);
            }
        }
        #endregion
    }
}
