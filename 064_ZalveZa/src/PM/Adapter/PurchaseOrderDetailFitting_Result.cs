/*
 * When the purchase order detail query returns no rows, this builds detail rows from an item list
 * passed in the page parameter "ImportItemInfo". OnGridSetDataSource runs FillImportItems before
 * the base binding. FillImportItems parses the text into ItemRecord objects, loads the matching
 * items with one view query, and aligns that view's columns with the result schema. It then copies
 * the values into a new table whose DefaultView replaces the empty view. The grid handlers shade
 * item attribute cells by a matching "Use" flag and, in the product edition, narrow the ItemNCode
 * lookup to exclude warehouses whose name contains 备料.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ItemData;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace ZalveZa.PM.Adapter
{
    /***********************************************************************
    ** 【查询适配器】基础的查询适配器，也可以直接使用
    ** 适配器名称：PurchaseOrderDetailFitting_Result
    ***********************************************************************/
    public partial class PurchaseOrderDetailFitting_Result : PurchaseOrderDetail_Result
    {
        #region 事件
        /// <summary>
        /// 行Cell准备格式化事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellFormatting(object e, DataGridViewCellFormattingEventArgs o)
        {

            string dataPropertyName;
            try
            {
                // Header cells arrive with a row or column index of -1, so they are skipped.
                if (o.ColumnIndex >= 0 && o.RowIndex >= 0)
                {
                    //物料属性才设置颜色
                    dataPropertyName = grdMain.Columns[o.ColumnIndex].DataPropertyName;
                    // Only a column named "ItemAttrib" plus exactly one character, e.g.
                    // "ItemAttrib3", is shaded, and only when the grid also has a "UseItemAttrib3"
                    // column.
                    if (dataPropertyName.StartsWith("ItemAttrib") && dataPropertyName.Length == 11 && grdMain.Columns.Contains("Use" + dataPropertyName))
                    {
                        //先判断属性是否启用
                        bool ret = (grdMain["Use" + dataPropertyName, o.RowIndex].Value != DBNull.Value) ? Convert.ToBoolean(grdMain["Use" + dataPropertyName, o.RowIndex].Value) : false;
                        // A DBNull flag counts as false, so such a row gets a white cell.
                        if (ret)
                        {
                            o.CellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            o.CellStyle.BackColor = Color.White;
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                // Errors are passed to WinFunction.DealWithError rather than thrown out of the
                // formatting event.
                WinFunction.DealWithError(exp);
            }
        }


        /// <summary>
        /// Grid准备模糊查询事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellPromptParmsNeed(object e, CellPromptParmsNeedArgs o)
        {
            try
            {
                string strFilter;
                // Only the ItemNCode column in the product edition gets the extra warehouse
                // filter.
                if (grdMain.Columns[o.ColumnIndex].DataPropertyName == "ItemNCode" && isProductEdition)//物料编码需要设置查询条件
                {
                    strFilter = " WarehouseNCodeName not like '%备料%'";

                    // With no CustomCriteria yet, the filter is added as is; otherwise it is
                    // wrapped in parentheses and joined with " and ", e.g. "A=1" becomes "A=1 and
                    // (  WarehouseNCodeName not like ... )".
                    if (((Dictionary<string, string>)o.PageParms).ContainsKey("CustomCriteria") == false)
                    {
                        //插入自定义查询条件
                        ((Dictionary<string, string>)o.PageParms).Add("CustomCriteria", strFilter);
                    }
                    else
                    {
                        string curfilter = ((Dictionary<string, string>)o.PageParms)["CustomCriteria"];

                        // An empty existing criteria gets no " and ", so the result is just the
                        // parenthesised filter.
                        if (curfilter != "")
                        {
                            curfilter = curfilter + " and ";
                        }
                        curfilter = curfilter + "( " + strFilter + " )";

                        ((Dictionary<string, string>)o.PageParms)["CustomCriteria"] = curfilter;
                    }
                }

            }
            catch (System.Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }


        /// <summary>
        /// 表格数据集编辑事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellPromptBizObjCreated(object e, CellPromptBizObjCreatedArgs o)
        {
            try
            {
                if (grdMain.Columns[o.ColumnIndex].DataPropertyName == "ItemNCode")//物料编码需要设置查询条件
                {
                    // This assignment replaces any criteria already on the args rather than
                    // appending to it.
                    o.CriteriaCustomer = "ItemType=3";
                    if (isProductEdition)
                    {

                        // In the product edition the result reads "ItemType=3 and
                        // WarehouseNCodeName not like '%备料%'".
                        o.CriteriaCustomer = o.CriteriaCustomer + " and " + "WarehouseNCodeName not like '%备料%'";

                    }
                }

            }
            catch (System.Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 结果为空时，按导入的物料信息生成明细行
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // FillImportItems takes the view by ref so it can swap in the generated view, and it
            // must run before the base call so the grid binds to those rows.
            FillImportItems(ref dvResult);
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            TSDataGridViewTextBoxColumn grdColumn;
            // The base call must first create an ItemNCode column of type
            // TSDataGridViewTextBoxColumn; its lookup list columns are then replaced.
            base.CreateGridColumn(args);

            grdColumn = grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            grdColumn.ListColumns.Clear();

            grdColumn.ListColumns.Add("NCode");
            grdColumn.ListColumns.Add("NCodeName");
            grdColumn.ListColumns.Add("ItemModel");//型号
            // The product edition shows two more columns in the ItemNCode lookup list.
            if (isProductEdition)
            {
                grdColumn.ListColumns.Add("PureQtyBal");//物料净余量
                grdColumn.ListColumns.Add("ItemInTransitQty");
            }
        }

        /// <summary>
        /// 按导入的物料信息生成明细行
        /// </summary>
        /// <param name="dvResult"></param>
        private void FillImportItems(ref DataView dvResult)
        {
            // Rows returned by the query are never replaced; generation happens only on an empty
            // result.
            if (dvResult.Count != 0)
            {
                return;
            }

            // A missing key or, below, an empty string leaves the view unchanged.
            if (!((Dictionary<string, string>)PageParms).ContainsKey("ImportItemInfo"))
            {
                return;
            }

            #region 解析导入的物料信息
            List<ItemRecord> infos = new List<ItemRecord>();

            ItemRecord info = null;

            string importItemInfos = ((Dictionary<string, string>)PageParms)["ImportItemInfo"];
            if (importItemInfos == "")
            {
                return;
            }

            // Records are split on character 13 and fields on character 9. Each record needs at
            // least seven fields, with the first parsed as a long. Fewer fields throw here, and
            // this method has no catch.
            string[] Items = importItemInfos.Split(new char[] { (char)13 });
            for (int j = 0; j < Items.Length; j++)
            {
                string[] customerItems = Items[j].Split(new char[] { (char)9 });

                info = new ItemRecord(Convert.ToInt64(customerItems[0]), customerItems[1],
                                    customerItems[2], customerItems[3], customerItems[4], customerItems[5], customerItems[6]);

                // Fields from the eighth on are read only when present, e.g. a ten-field record
                // sets the code, InvoiceName and CustomBrand but not BOMCustomerAutoID.
                if (customerItems.Length > 7)//采购数量
                {
                    info.SetCode(customerItems[7]);
                }
                if (customerItems.Length > 8)//订单编号
                {
                    info.InvoiceName = customerItems[8];
                }
                if (customerItems.Length > 9)//品牌
                {
                    info.CustomBrand = customerItems[9];
                }
                if (customerItems.Length > 10)
                {
                    info.BOMCustomerAutoID = Convert.ToInt64(customerItems[10]);
                }
                if (customerItems.Length > 11)//物料类别
                {
                    // An empty class becomes -1, which the row-building loop treats as not
                    // supplied, so the value looked up for the item stays.
                    info.MaterialClassType = Convert.ToInt32(customerItems[11] == "" ? "-1" : customerItems[11]);
                }
                if (customerItems.Length > 12)//门墙编号
                {
                    info.BOMDoorStructNCodeName = customerItems[12];
                }
                if (customerItems.Length > 13)//订单备注
                {
                    info.Description = customerItems[13];
                }
                if (customerItems.Length > 14)
                {
                    info.ItemDescription = customerItems[14];
                }
                if (customerItems.Length > 15)//供应商
                {
                    info.CustomerNCodeName = customerItems[15];
                }
                // An empty price field is skipped, so SetAmount is not called for it.
                if (customerItems.Length > 16 && customerItems[16] != "")//单价
                {
                    info.SetAmount(Convert.ToDecimal(customerItems[16]));
                }

                infos.Add(info);
            }
            #endregion

            #region 查询导入的物料
            DataView dvItem = null;

            string ItemId = "";
            // The IDs are joined with commas, e.g. 5 and 8 give "5,8" and the filter "NCodeItemID
            // in (5,8)", so one query covers every record.
            for (int i = 0; i < infos.Count; i++)
            {
                info = infos[i];

                if (ItemId == "")
                {
                    ItemId = ItemId + info.ItemNCodeID.ToString();
                }
                else
                {
                    ItemId = ItemId + "," + info.ItemNCodeID.ToString();
                }
            }

            dvItem = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID in (" + ItemId + ")");

            // Item columns are renamed to the names the result table uses. Each rename happens
            // only if that name is not already taken, because a DataTable rejects duplicate column
            // names.
            foreach (DataColumn col in dvItem.Table.Columns)
            {
                if (col.ColumnName == "NCodeItemID" && !dvItem.Table.Columns.Contains("ItemNCodeID"))
                {
                    col.ColumnName = "ItemNCodeID";
                }
                if (col.ColumnName == "NCode" && !dvItem.Table.Columns.Contains("ItemNCode"))
                {
                    col.ColumnName = "ItemNCode";
                }
                if (col.ColumnName == "NCodeName" && !dvItem.Table.Columns.Contains("ItemNCodeName"))
                {
                    col.ColumnName = "ItemNCodeName";
                }
                if (col.ColumnName == "UOMGroupBaseUOMID" && !dvItem.Table.Columns.Contains("UOMID"))
                {
                    col.ColumnName = "UOMID";
                }
            }

            if (!dvItem.Table.Columns.Contains("IsLockRate"))
            {
                dvItem.Table.Columns.Add("IsLockRate", typeof(bool));
            }

            // Any result column the item view lacks is added, so the clone below carries the whole
            // result schema plus the item columns.
            foreach (DataColumn col in dvResult.Table.Columns)
            {
                if (!dvItem.Table.Columns.Contains(col.ColumnName))
                {
                    dvItem.Table.Columns.Add(col.ColumnName, col.DataType);
                }
            }
            #endregion

            DataTable dtItem = dvItem.Table.Clone();
            dtItem.Rows.Clear();

            if (!dtItem.Columns.Contains("OriginalBillPrice"))
            {
                dtItem.Columns.Add("OriginalBillPrice", typeof(decimal)); // 保存原币受订单价
            }

            // The flag starts false before the configuration read.
            bool readCurrentPrice = false;
            AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref readCurrentPrice);

            foreach (ItemRecord itemInfo in infos)
            {
                // Records whose ID the query did not return are skipped. Duplicate records each
                // yield their own row, because the loop runs over the records.
                dvItem.RowFilter = "ItemNCodeID=" + itemInfo.ItemNCodeID;
                if (dvItem.Count <= 0)
                {
                    continue;
                }

                // ImportRow copies the item row's values, and the copy is the table's last row.
                dtItem.ImportRow(dvItem[0].Row);
                DataRow drNew = dtItem.Rows[dtItem.Rows.Count - 1];

                drNew["ItemNCodeID"] = itemInfo.ItemNCodeID;
                // The value stored with SetCode fills both PurchaseQty and CommonQty.
                drNew["PurchaseQty"] = itemInfo.GetCode();
                drNew["CommonQty"] = itemInfo.GetCode();

                if (itemInfo.MaterialClassType != -1)
                {
                    drNew["MaterialClassType"] = itemInfo.MaterialClassType;
                }
                drNew["BOMDoorStructNCodeName"] = itemInfo.BOMDoorStructNCodeName;
                drNew["Description"] = itemInfo.Description;
                drNew["ItemDescription"] = itemInfo.ItemDescription;

                drNew["CustomerNCodeName"] = itemInfo.CustomerNCodeName;
                drNew["OriginalBillPrice"] = itemInfo.GetAmount();

                // Tags are appended comma-separated, e.g. description "X", InvoiceName "A1" and
                // CustomBrand "B2" give "X,订单编号:A1,生产单号:B2".
                if (!string.IsNullOrEmpty(itemInfo.InvoiceName))
                {
                    if (drNew["Description"].ToString() != "")
                    {
                        drNew["Description"] = drNew["Description"].ToString() + ",";
                    }
                    drNew["Description"] = drNew["Description"].ToString() + "订单编号:" + itemInfo.InvoiceName;
                }

                if (!string.IsNullOrEmpty(itemInfo.CustomBrand))
                {
                    if (drNew["Description"].ToString() != "")
                    {
                        drNew["Description"] = drNew["Description"].ToString() + ",";
                    }
                    drNew["Description"] = drNew["Description"].ToString() + "生产单号:" + itemInfo.CustomBrand;
                }

                drNew["InvoiceName"] = itemInfo.InvoiceName;
                drNew["CustomBrand"] = itemInfo.CustomBrand;

                // With TSStockReadCurrentPrice on, the imported price is overwritten by
                // CommonHelper.GetLastFittingPrice for the item.
                if (readCurrentPrice)
                {
                    drNew["OriginalBillPrice"] = CommonHelper.GetLastFittingPrice(Convert.ToInt64(drNew["ItemNCodeID"]));
                }
            }

            DataTable dtResult = dvResult.Table.Clone();
            dtResult.Rows.Clear();

            foreach (DataRow rowItem in dtItem.Rows)
            {
                DataRow drResult = dtResult.NewRow();
                // Only columns present in both tables are copied, so result-only columns stay
                // DBNull unless set below.
                foreach (DataColumn col in dvResult.Table.Columns)
                {
                    if (dtItem.Columns.Contains(col.ColumnName))
                    {
                        drResult[col.ColumnName] = rowItem[col.ColumnName];
                    }
                }

                drResult["ItemBatch"] = "";
                // This relies on the item query returning an ItemSndUOMRate column.
                drResult["SndUOMRate"] = rowItem["ItemSndUOMRate"];
                // DBNull quantity or price counts as zero, e.g. quantity 4 at price 2.50 gives
                // 10.00.
                drResult["OriginalTotalAmount"] = drResult["CommonQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(drResult["CommonQty"]) * (drResult["OriginalBillPrice"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(drResult["OriginalBillPrice"]));
                dtResult.Rows.Add(drResult);
            }

            // Because of ref, the caller now binds the new view; if no record matched, that view
            // is empty.
            dvResult = dtResult.DefaultView;
        }
    }
    #endregion
}
