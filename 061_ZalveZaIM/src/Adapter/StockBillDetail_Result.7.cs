/*
 * Looks up supplier item details and sale prices for the rows of the grdMain bill grid and writes
 * them back into the rows' bound data. ResetDRItemInfo and GetPrice each build a one-row "IN"
 * DataTable from a row's item fields and send it through WSSynCaller.Execute with a numeric
 * service ID. They then read the first returned row. RereadPrice runs GetPrice over every grid
 * row. DeleteRowsBySalesID and DefaultwLocationNCodeIDOfcmbLocation walk the same grid by index,
 * and ResetLineNoCol passes grdMain to the base renumbering routine.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.Data;
using CYSAREX.ClientServiceProxy;
using ZalveZa.PageCommon.Adapter;
using CYSAREX.DWPUB.Contants;
using System.Collections;
using ZalveZa.Data;
using ZalveZa.AppShop.Win.Forms;
using System.Runtime.CompilerServices;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Sends the row's item, attribute and unit values, together with the given supplier, to
        /// service 36400. If a supplier item name comes back, it copies the supplier item name and
        /// code onto the bound row. Any failure leaves the row unchanged without a message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetDRItemInfo(DataGridViewRow drv, long supplierCode)
        {
            DataRowView ltDataRowView = drv.DataBoundItem as DataRowView;
            int iErrCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iRetCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string sMsg = "";
            int iDBInfo = 0;
            DataTable farstIn = new DataTable("IN");
            DataView farstOut = null;
            DataSet aiResult = null;
            DataRow newRow = null;
            object ItemNCodeID = ltDataRowView["ItemNCodeID"];
            object ccItemCode = ltDataRowView["ItemAttrib1"];
            object ccItemName = ltDataRowView["ItemAttrib2"];
            object ccSchoolStyle = ltDataRowView["ItemAttrib3"];
            object ccLevel = ltDataRowView["ItemAttrib4"];
            object ccSizeColor = ltDataRowView["ItemAttrib5"];
            object ccPS = ltDataRowView["ItemAttrib6"];
            object ccUOM = ltDataRowView["UOMID"];
            // Only supplier, item, attribute and UOM columns are filled below, so SessionID,
            // LoginName and RaiseError go out as DBNull in the single request row.
            farstIn.Columns.Add("SessionID", typeof(long));
            farstIn.Columns.Add("LoginName", typeof(string));
            farstIn.Columns.Add("SupplierNCodeID", typeof(long));
            farstIn.Columns.Add("ItemNCodeID", typeof(long));
            farstIn.Columns.Add("ItemAttrib1", typeof(long));
            farstIn.Columns.Add("ItemAttrib2", typeof(long));
            farstIn.Columns.Add("ItemAttrib3", typeof(long));
            farstIn.Columns.Add("ItemAttrib4", typeof(string));
            farstIn.Columns.Add("ItemAttrib5", typeof(string));
            farstIn.Columns.Add("ItemAttrib6", typeof(string));
            farstIn.Columns.Add("UOMID", typeof(long));
            farstIn.Columns.Add("RaiseError", typeof(long));
            farstIn.Columns.Add("SupplierItemCode", typeof(string));
            farstIn.Columns.Add("SupplierItemName", typeof(string));

            newRow = (DataRow)farstIn.NewRow();
            newRow["SupplierNCodeID"] = supplierCode;
            newRow["SupplierItemCode"] = null;
            newRow["SupplierItemName"] = null;
            newRow["ItemAttrib3"] = ccSchoolStyle;
            newRow["ItemAttrib4"] = ccLevel;
            newRow["ItemAttrib5"] = ccSizeColor;
            newRow["ItemAttrib1"] = ccItemCode;
            newRow["ItemAttrib6"] = ccPS;
            newRow["ItemNCodeID"] = ItemNCodeID;
            newRow["ItemAttrib2"] = ccItemName;
            newRow["UOMID"] = ccUOM;

            farstIn.Rows.Add(newRow);
            farstIn.AcceptChanges();
            // The reply for this call is read from the aiResult data set's "OUT" table, not from
            // the farstOut view that GetPrice uses.
            ZalveZa.Data.WSSynCaller.Execute(36400, farstIn, "", ref farstOut, ref aiResult, ref iErrCode, ref iRetCode
                , ref sMsg, ref iDBInfo);

            // Unlike GetPrice, this path shows nothing to the user: a non-zero error code, a proxy
            // error or a missing data set all end the method quietly.
            if (iErrCode != 0 || iRetCode != CYSAREX.Data.Contants.enDataProxyError.None || aiResult == null)
                return;

            DataTable dtFarstOut = (DataTable)aiResult.Tables["OUT"];
            if (dtFarstOut == null)
                return;
            // Only the first returned row counts. The name and code are copied together, but only
            // the name is tested, so a non-null name with a DBNull code writes DBNull into
            // SupplierItemCode.
            if (dtFarstOut.Rows.Count > 0)
            {
                // SKUが登録場合には、商品情報を戻す
                if (dtFarstOut.Rows[0]["@SupplierItemName"] != System.DBNull.Value)
                {
                    ltDataRowView["SupplierItemName"] = dtFarstOut.Rows[0]["@SupplierItemName"];
                    ltDataRowView["SupplierItemCode"] = dtFarstOut.Rows[0]["@SupplierItemCode"];
                }
            }
        }

        /// <summary>
        /// 商品が削除した場合、その商品のレコード自動的に削除する
        /// </summary>
        /// <param name="lstSalesID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteRowsBySalesID(System.Collections.Generic.List<string> lstSalesID)
        {
            // Removes every grid row whose SalesOrderDetailID text is in lstSalesID, scanning by
            // index so that removals can be accounted for.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                DataGridViewRow ltDataGridViewRow = grdMain.Rows[i];
                int indexRow = ltDataGridViewRow.Index;
                // Trailing spaces are trimmed from the cell text only, so a cell "A01  " matches
                // list entry "A01", but list entry "A01 " never matches.
                if (lstSalesID.Contains(ltDataGridViewRow.Cells["SalesOrderDetailID"].Value.ToString().TrimEnd()))
                {
                    // indexRow equals i here, so the row that followed the removed one moves into
                    // position i.
                    grdMain.Rows.RemoveAt(indexRow);
                    i--;//如果不进行操作包含该删除商品的下一行数据无法被移除。将上一行数据再查找。
                }
            }
        }

        /// <summary>
        /// Fetches a fresh price for every grid row that has an item code and writes it into the
        /// SalePrice cell, plus PriceSourceType when the grid has that column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RereadPrice()
        {
            DataRowView drv;
            decimal decRealQuotePrice = 0;
            int intPriceSourceType = 0;
            foreach (DataGridViewRow drv1 in ((IEnumerable)grdMain.Rows))
            {
                drv = drv1.DataBoundItem as DataRowView;

                // Rows with no ItemNCode are skipped without a service call.
                if (drv["ItemNCode"] == System.DBNull.Value)
                    continue;

                GetPrice(drv, out decRealQuotePrice, out intPriceSourceType);

                // A returned price of 0, which is also what GetPrice yields on any failure, leaves
                // the existing SalePrice and PriceSourceType untouched.
                if (decRealQuotePrice != 0)
                {
                    drv1.Cells["SalePrice"].Value = decRealQuotePrice;
                    if (drv1.DataGridView.Columns.Contains("PriceSourceType"))
                    {
                        drv1.Cells["PriceSourceType"].Value = intPriceSourceType;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void GetPrice(DataRowView drv, out decimal decRealQuotePrice, out int intPriceSourceType)
        {
            decRealQuotePrice = 0;
            intPriceSourceType = 0;

            int iErrCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iRetCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string sMsg = "";
            int iDBInfo = 0;

            DataTable farstIn = new DataTable("IN");
            DataView farstOut = null;
            DataSet aiResult = null;
            DataRow newRow = null;
            // The customer comes from the parent edit presentation's CustomerNCodeID editor. An
            // empty value turns into customer 0 further down.
            string strDefaultCustomerNCodeID = Convert.ToString(((ZalveZa.IAdapter.IAdapterField)((ZalveZa.Presentation.PresentationEdit)((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation).AdapterField).GetEditorValue("CustomerNCodeID"));

            farstIn.Columns.Add("SessionID", typeof(long));
            farstIn.Columns.Add("LoginName", typeof(string));
            farstIn.Columns.Add("CustomerNCodeID", typeof(long));
            farstIn.Columns.Add("MemberID", typeof(int));
            farstIn.Columns.Add("ItemNCodeID", typeof(long));
            farstIn.Columns.Add("ItemAttrib1", typeof(decimal));
            farstIn.Columns.Add("ItemAttrib2", typeof(decimal));
            farstIn.Columns.Add("ItemAttrib3", typeof(decimal));
            farstIn.Columns.Add("ItemAttrib4", typeof(string));
            farstIn.Columns.Add("ItemAttrib5", typeof(string));
            farstIn.Columns.Add("ItemAttrib6", typeof(string));
            farstIn.Columns.Add("Quantity", typeof(decimal));
            farstIn.Columns.Add("Validate", typeof(int));
            farstIn.Columns.Add("RealQuotePrice", typeof(decimal));
            farstIn.Columns.Add("RealLimitPrice", typeof(decimal));
            farstIn.Columns.Add("RealMinQty", typeof(decimal));
            farstIn.Columns.Add("RealMinAmount", typeof(decimal));
            farstIn.Columns.Add("PriceSourceType", typeof(int));
            farstIn.Columns.Add("ItemNCode", typeof(string));
            farstIn.Columns.Add("BillDate", typeof(DateTime));

            newRow = (DataRow)farstIn.NewRow();

            // A missing item ID or PureQty is sent as 0 rather than DBNull. For example, a row
            // with DBNull PureQty requests a price for quantity 0.
            if (drv["ItemNCodeID"] != System.DBNull.Value)
                newRow["ItemNCodeID"] = Convert.ToInt64(drv["ItemNCodeID"]);
            else
                newRow["ItemNCodeID"] = 0;

            newRow["BillDate"] = BillDate;
            newRow["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;

            if (drv["PureQty"] != System.DBNull.Value)
                newRow["Quantity"] = Convert.ToDecimal(drv["PureQty"]);
            else
                newRow["Quantity"] = 0;

            // Attributes 1–3 are sent as decimals, and 4–6 as trimmed strings. An attribute that
            // is DBNull, or a string attribute that is blank after trimming, stays DBNull in the
            // request.
            if (drv["ItemAttrib3"] != System.DBNull.Value)
                newRow["ItemAttrib3"] = Convert.ToDecimal(drv["ItemAttrib3"]);

            if (drv["ItemAttrib6"] != System.DBNull.Value && drv["ItemAttrib6"].ToString().TrimEnd() != "")
                newRow["ItemAttrib6"] = drv["ItemAttrib6"].ToString().TrimEnd();

            if (drv["ItemAttrib2"] != System.DBNull.Value)
                newRow["ItemAttrib2"] = Convert.ToDecimal(drv["ItemAttrib2"]);

            if (drv["ItemAttrib1"] != System.DBNull.Value)
                newRow["ItemAttrib1"] = Convert.ToDecimal(drv["ItemAttrib1"]);

            if (drv["ItemAttrib4"] != System.DBNull.Value && drv["ItemAttrib4"].ToString().TrimEnd() != "")
                newRow["ItemAttrib4"] = drv["ItemAttrib4"].ToString().TrimEnd();

            if (drv["ItemAttrib5"] != System.DBNull.Value && drv["ItemAttrib5"].ToString().TrimEnd() != "")
                newRow["ItemAttrib5"] = drv["ItemAttrib5"].ToString().TrimEnd();

            if (drv["ItemNCode"] != System.DBNull.Value && drv["ItemNCode"].ToString().TrimEnd() != "")
                newRow["ItemNCode"] = drv["ItemNCode"].ToString().TrimEnd();

            if (strDefaultCustomerNCodeID != "")
                newRow["CustomerNCodeID"] = Convert.ToInt64(strDefaultCustomerNCodeID);
            else
                newRow["CustomerNCodeID"] = 0;

            // MemberID is always 0 and Validate always 1 for this lookup.
            newRow["MemberID"] = 0;
            newRow["Validate"] = 1;

            farstIn.Rows.Add(newRow);
            farstIn.AcceptChanges();

            ZalveZa.Data.WSSynCaller.Execute(52403, farstIn, "", ref farstOut, ref aiResult, ref iErrCode,
                ref iRetCode, ref sMsg, ref iDBInfo);

            // A non-empty sMsg counts as a failure even when both codes are clean. The message is
            // shown once per failing row, so RereadPrice over many rows can raise several message
            // boxes.
            if (iErrCode != 0 || iRetCode != CYSAREX.Data.Contants.enDataProxyError.None || sMsg != "")
            {
                MessageBox.Show(sMsg);
                return;
            }

            // When farstOut is null or empty, both outputs stay at the 0 set at the start.
            if (farstOut != null)
            {
                if (farstOut.Count > 0)
                {
                    decRealQuotePrice = farstOut[0]["@RealQuotePrice"] != System.DBNull.Value ? Convert.ToDecimal(farstOut[0]["@RealQuotePrice"]) : 0;
                    intPriceSourceType = farstOut[0]["@PriceSourceType"] != System.DBNull.Value ? Convert.ToInt32(farstOut[0]["@PriceSourceType"]) : 0;
                }
            }
        }

        /// <summary>
        /// Renumbers the line-number column strColumnName of grdMain from iStartIndex through the
        /// base class routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetLineNoCol(string strColumnName, int iStartIndex)
        {
            base.ResetLineNoCol(grdMain, strColumnName, iStartIndex);
        }

        /// <summary>
        /// すべての明細にロケーションを設定してデフォルトにする - ナレッジ 175
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DefaultwLocationNCodeIDOfcmbLocation()
        {
            int i = 0;
            int iRows;
            DataRowView drv;

            iRows = grdMain.Rows.Count;

            while (i < iRows)
            {
                drv = grdMain.Rows[i].DataBoundItem as DataRowView;

                // The walk stops at the first row that is unbound or has no item ID, so rows after
                // that row are never defaulted, even if they hold items.
                if (drv == null || drv["ItemNCodeID"] == System.DBNull.Value)
                    return;

                this.SetDefaultLocationNCodeID(drv);
                i += 1;
            }
        }

        /// <summary>
        /// Returns at once when the row's table has no LocationNCodeID column. Otherwise it runs
        /// delegate d, using grdMain.Invoke when called off the grid's thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultLocationNCodeID(DataRowView drv)
        {
            if (!drv.Row.Table.Columns.Contains("LocationNCodeID"))
            {
                return;
            }

            MethodInvoker d = () =>
            {
                if (drv.Row.Table.Columns.Contains("LocationNCodeID"))
                {
                    return;
                }
            };

            // Invoke blocks until the delegate has run on the grid's owning thread, so the method
            // returns only after d completes.
            if (grdMain.InvokeRequired)
            {
                grdMain.Invoke(d);
            }
            else
            {
                d();
            }
        }
    }
}
