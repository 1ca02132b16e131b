/*
 * Extends the bill-detail result grid of an item-with-batch page in three ways. After columns are
 * built, it resets CommonQty precision and can hide the two cost columns. On each data load it
 * makes sure the result table and grid carry a fixed set of hidden string and decimal columns.
 * When the DownCreateStockBill page parameter asks for it and the result is empty, it fills the
 * table with rows copied from query 60101. The order within OnGridSetDataSource is add columns,
 * fill rows, bind through the base class, then optionally recalculate CostPrice.
 * SetCustomerItemName is called separately to sync each line's CustomerItemNCode with a customer's
 * mapping.
 */
using System.Windows.Forms;
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using CYSAREX.Data.Contants;
using ZalveZa.PageCommon.Page.Define;
using ZalveZa.Data;
using ZalveZa.PERef;
using CYSAREX.Common.Collections;
using TS.Helper;
using ZalveZa.StyleResource;
using TS.DWPUB.Contants;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        #region 常用流程按键事件
        /// <summary>
        /// Runs the base build first so the grid's columns exist before CommonQty and the two cost
        /// columns are adjusted.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (grdMain.Columns.Contains("CommonQty"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = grdMain.Columns["CommonQty"] as TSDataGridViewTextBoxColumn;
                //事实证明常用数量精度要重新赋值
                FillItemQtyDataGridViewColumn(dgvColumn);
            }
            // The cost columns can only be hidden here, never shown: a visible MateriaPrice or
            // MateriaAmount stays visible only when the user has A7300_QueryCostPrice, while one
            // already hidden stays hidden even with the permission.
            bool bQueryCostPrice = UserOp.QueryPermission("A7300_QueryCostPrice");
            if (grdMain.Columns.Contains("MateriaPrice") && grdMain.Columns["MateriaPrice"].Visible)
            {
                grdMain.Columns["MateriaPrice"].Visible = bQueryCostPrice;
            }

            if (grdMain.Columns.Contains("MateriaAmount") && grdMain.Columns["MateriaAmount"].Visible)
            {
                grdMain.Columns["MateriaAmount"].Visible = bQueryCostPrice;
            }
        }

        /// <summary>
        /// Each block below pairs a hidden grid column with a table column of the same name, added
        /// before rows are filled and bound. The grid column is added only when the grid lacks it,
        /// while the table column is added whenever the table lacks it. All get width 100 and
        /// DisplayIndex 100.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            //检查单据查询界面是否增加了序列号列(标准中应该没有，自定义了序列号的企业才有)
            if (!dvResult.Table.Columns.Contains("SNIDStr"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SNIDStr";
                dgvColumn.TSValueType = enTSTextBoxValueType.String;
                dgvColumn.HeaderText = "序列号ID串";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                if (!grdMain.Columns.Contains("SNIDStr"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                // Table column types follow the grid's value type: string for these text columns,
                // decimal for the split quantity columns below.
                dvResult.Table.Columns.Add("SNIDStr", typeof(string));
            }

            if (!dvResult.Table.Columns.Contains("SNCodeStr"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SNCodeStr";
                dgvColumn.TSValueType = enTSTextBoxValueType.String;
                dgvColumn.HeaderText = "序列号串";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                if (!grdMain.Columns.Contains("SNCodeStr"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SNCodeStr", typeof(string));
            }

            if (!dvResult.Table.Columns.Contains("SNStatusStr"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SNStatusStr";
                dgvColumn.TSValueType = enTSTextBoxValueType.String;
                dgvColumn.HeaderText = "状态串";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                if (!grdMain.Columns.Contains("SNStatusStr"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SNStatusStr", typeof(string));
            }

            if (!dvResult.Table.Columns.Contains("SNQtyStr"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SNQtyStr";
                dgvColumn.TSValueType = enTSTextBoxValueType.String;
                dgvColumn.HeaderText = "";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                if (!grdMain.Columns.Contains("SNQtyStr"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SNQtyStr", typeof(string));
            }


            if (!dvResult.Table.Columns.Contains("SndSNQtyStr"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SndSNQtyStr";
                dgvColumn.TSValueType = enTSTextBoxValueType.String;
                dgvColumn.HeaderText = "";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                if (!grdMain.Columns.Contains("SndSNQtyStr"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SndSNQtyStr", typeof(string));
            }

            // The three split columns are decimal and marked CanBeEmpty, so their cells may stay
            // empty (DBNull), which is the default for a newly added decimal column.
            if (!dvResult.Table.Columns.Contains("SplitQty"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SplitQty";
                dgvColumn.TSValueType = enTSTextBoxValueType.UFTQty;
                dgvColumn.HeaderText = "拆分数量";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                dgvColumn.CanBeEmpty = true;
                if (!grdMain.Columns.Contains("SplitQty"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SplitQty", typeof(decimal));
            }

            if (!dvResult.Table.Columns.Contains("SplitCommQty"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SplitCommQty";
                dgvColumn.TSValueType = enTSTextBoxValueType.UFTQty;
                dgvColumn.HeaderText = "拆分数量(常用单位)";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                dgvColumn.CanBeEmpty = true;
                if (!grdMain.Columns.Contains("SplitCommQty"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SplitCommQty", typeof(decimal));
            }

            if (!dvResult.Table.Columns.Contains("SndSplitQty"))
            {
                TSDataGridViewTextBoxColumn dgvColumn = new TSDataGridViewTextBoxColumn();
                dgvColumn.Name = dgvColumn.DataPropertyName = "SndSplitQty";
                dgvColumn.TSValueType = enTSTextBoxValueType.UFTQty;
                dgvColumn.HeaderText = "拆分辅助数量";
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = 100;
                dgvColumn.Visible = false;
                dgvColumn.CanBeEmpty = true;
                if (!grdMain.Columns.Contains("SndSplitQty"))
                {
                    grdMain.Columns.Add(dgvColumn);
                }
                dvResult.Table.Columns.Add("SndSplitQty", typeof(decimal));
            }

            // Filling runs after the columns are added, so copied and mapped rows can set them,
            // and before the base call binds the view to the grid.
            SetDownLoadDataSourceData(ref dvResult);
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The parameter's first and last characters act as separate switches: "1" both fills
            // and recalculates, "10" only fills, "01" only recalculates. The recalculation comes
            // after binding because OnCalSetFieldValue checks row indices against the bound grid.
            if (PageParms.ContainsKey("DownCreateStockBill") && PageParms["DownCreateStockBill"].EndsWith("1"))
            {
                this.CalColumnExpressionAllRows("CostPrice");
            }
        }

        /// <summary>
        /// 计算值写入行: the run over all the lines (CalColumnExpressionAllRows) goes on to the row after the last one, a new
        /// row, which the bill's line grid (its rows the table's, no new row) does not have; no value is written there.
        /// </summary>
        protected override void OnCalSetFieldValue(ZalveZa.Presentation.CalSetFieldValueEventArgs e)
        {
            // Data2 is taken as the row index: in a five-row grid, index 5 is dropped while 0 to 4
            // pass to the base.
            if (Convert.ToInt32(e.Data2) < grdMain.Rows.Count)
            {
                base.OnCalSetFieldValue(e);
            }
        }

        /// <summary>
        /// 下垂生成单据处理
        /// </summary>
        /// <param name="e">DataView</param>
        private void SetDownLoadDataSourceData(ref DataView e)
        {
            string strPODetailIDNew;
            string strPurchaseOrderNoStr;
            string strBillFilter;
            // A result that already has rows is left as is; only an empty one is filled.
            if (e.Count != 0)
            {
                return;
            }
            if (PageParms.ContainsKey("DownCreateStockBill") && PageParms["DownCreateStockBill"].StartsWith("1"))
            {
                strPurchaseOrderNoStr = PageParms["PurchaseOrderNoStr"];
                strPODetailIDNew = "";
                // The optional detail-ID list narrows the lines: "5,7" becomes " and
                // PurchaseOrderDetailID in (5,7)", while an empty or absent value adds nothing.
                if (PageParms.ContainsKey("PurchaseOrderDetailIDStr"))
                {
                    strPODetailIDNew = PageParms["PurchaseOrderDetailIDStr"];
                    if (strPODetailIDNew != "")
                    {
                        strPODetailIDNew = " and PurchaseOrderDetailID in (" + strPODetailIDNew + ")";
                    }
                }

                strBillFilter = "";
                // The source filter is the trimmed SourceBillFilter of the first row query 18200
                // returns for BillRelationID=1; with no row it stays empty.
                DataView dv = GetResult(18200, "BillRelationID=1");
                if (dv.Count > 0)
                {
                    strBillFilter = dv[0]["SourceBillFilter"].ToString().Trim();
                }

                // The final filter is that text, then the purchase order list, then the optional
                // detail clause, joined exactly as written.
                DataView dvSrc = GetResult(60101, strBillFilter + " and PurchaseOrderNo in (" + strPurchaseOrderNoStr + ")" + strPODetailIDNew);
                // Field mapping rows for the same BillRelationID, each naming a SourceFieldName
                // and a TargetFieldName.
                DataView dvBillStatus = GetResult(18000, "BillRelationID=1");

                DataTable dt = e.Table;
                foreach (DataRowView drv in dvSrc)
                {
                    DataRow dr = dt.NewRow();
                    // First copies every column the target table and the source share by name;
                    // other target columns keep their defaults.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dt.Columns.Contains(dc.ColumnName) && dvSrc.Table.Columns.Contains(dc.ColumnName))
                        {
                            dr[dc.ColumnName] = drv[dc.ColumnName];
                        }
                    }

                    // Then applies the mapping. Because it runs after the name copy, it overwrites
                    // a copied value when a target name is also mapped. Pairs whose target or
                    // source column is missing are skipped.
                    foreach (DataRowView drvRelation in dvBillStatus)
                    {
                        string strColumnAdd = drvRelation["TargetFieldName"].ToString();
                        string strColumnSrc = drvRelation["SourceFieldName"].ToString();
                        if (dt.Columns.Contains(strColumnAdd) && dvSrc.Table.Columns.Contains(strColumnSrc))
                        {
                            dr[strColumnAdd] = drv[strColumnSrc];
                        }
                    }
                    dt.Rows.Add(dr);
                }
                // AcceptChanges sets the added rows' RowState to Unchanged, so the table's changes
                // no longer list them as Added.
                dt.AcceptChanges();
            }
        }

        public void SetSupplierItemName(long lngSupplierNCodeID)
        {
        }

        /// <summary>
        /// Sets each line's CustomerItemNCode from the rows query 211400 returns for the given
        /// customer. It does nothing when that grid column is absent or hidden, or when the ID is
        /// 0.
        /// </summary>
        public void SetCustomerItemName(long lngCustomerNCodeID)
        {
            int iRecordCount;
            enDataProxyError enError;
            string strError;
            DataView dv;
            if (!grdMain.Columns.Contains("CustomerItemNCode") || !grdMain.Columns["CustomerItemNCode"].Visible)
            {
                return;
            }
            if (lngCustomerNCodeID == 0)
            {
                return;
            }
            iRecordCount = 0;
            enError = default(enDataProxyError);
            strError = "";
            // The filter is " CustomerNCodeID= " followed by the ID, so 42 gives "
            // CustomerNCodeID= 42"; only the first page of results is read.
            dv = WSSynCaller.GetOnePage(false, 211400, " " + "CustomerNCodeID= " + lngCustomerNCodeID, ref iRecordCount, ref enError, ref strError);
            if (dv != null && dv.Count > 0)
            {
                foreach (DataGridViewRow dgvr in grdMain.Rows)
                {
                    // In this branch, rows whose ItemNCode cell is blank are left untouched.
                    if (Convert.ToString(dgvr.Cells["ItemNCode"].Value).Trim() != "")
                    {
                        string strValue = "";
                        string strItemNCodeID = "";
                        DataRowView drv = dgvr.DataBoundItem as DataRowView;
                        strItemNCodeID = drv["ItemNCodeID"].ToString().Trim();
                        // The same view is refiltered for each line by its ItemNCodeID. The first
                        // match supplies the trimmed code, and no match clears it. A value is
                        // written only when it differs from the trimmed current one, so lines
                        // already correct get no edit.
                        dv.RowFilter = "ItemNCodeID=" + strItemNCodeID;
                        if (dv.Count > 0)
                        {
                            strValue = dv[0]["CustomerItemNCode"].ToString().Trim();
                            if (strValue != drv["CustomerItemNCode"].ToString().Trim())
                            {
                                drv["CustomerItemNCode"] = strValue;
                            }
                        }
                        else
                        {
                            if (drv["CustomerItemNCode"].ToString().Trim() != "")
                            {
                                drv["CustomerItemNCode"] = "";
                            }
                        }
                        // Resetting the filter after each line leaves the view unfiltered once the
                        // loop ends.
                        dv.RowFilter = "";
                    }
                }
            }
            else
            {
                // With no mapping rows at all, every line's code is cleared, including lines whose
                // ItemNCode is blank.
                foreach (DataGridViewRow dgvr in grdMain.Rows)
                {

                    DataRowView drv = dgvr.DataBoundItem as DataRowView;
                    if (Convert.ToString(drv["CustomerItemNCode"]).Trim() != "")
                    {
                        drv["CustomerItemNCode"] = "";
                    }
                }
            }
        }
        #endregion
    }
}
