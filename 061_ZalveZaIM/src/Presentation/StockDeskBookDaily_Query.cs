/*
 * Builds a daily stock ledger for one item over a date range, with an opening balance row, running
 * in, out and balance quantities per transaction, and a closing summary row. OnPerformQuery first
 * builds the SQL-style criteria for the transaction query, then calls CalculateReportData to get
 * the opening balance through a remote service call. It stores that balance in _balancePureQty and
 * _balanceSndPureQty, and only then lets the base class run the query. OnHandleQueryResult later
 * reads those two fields. It places them in a row dated one day before BeginDate, sorts the
 * transactions after it, and walks them in order to carry the balance forward.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;

namespace ZalveZa.IM.Presentation
{
    public partial class StockDeskBookDaily_Query : PresentationQuery
    {
        public StockDeskBookDaily_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Single quotes are doubled so the item code can sit inside a quoted literal, and a
            // null code stays null.
            string strItemNCode = this.ItemNCode == null ? null : this.ItemNCode.Replace("'", "''");

            e.FieldsCriteria = string.Empty;
            e.GridCriteria = string.Empty;
            string strFilter = string.Empty;

            e.FieldsCriteria = e.FieldsCriteria + "ItemNCode = '" + strItemNCode + "'";
            // The upper bound is the day after EndDate with a strict less-than, so every time on
            // EndDate is included; an EndDate of the 5th gives BillDate < the 6th.
            e.FieldsCriteria = e.FieldsCriteria + " and BillDate >= '" + this.BeginDate + "' and BillDate<'" + this.EndDate.AddDays(1) + "'";
            // Rows whose mode is null or 0 are excluded here, which lets the ledger loop convert
            // StockInOutMode without a DBNull check.
            e.FieldsCriteria = e.FieldsCriteria + " and isnull(StockInOutMode,0) <> 0";
            // strFilter carries only the item, attribute and batch parts, because it is applied as
            // a RowFilter to the balance result rather than to the transaction query.
            strFilter = strFilter + "ItemNCode = '" + strItemNCode + "'";

            if (_divideByAttribute && !string.IsNullOrEmpty(_divideAttributeCriteria))
            {
                e.FieldsCriteria = e.FieldsCriteria + " and " + _divideAttributeCriteria;
                strFilter = strFilter + " and " + _divideAttributeCriteria;
            }

            if (_divideByBatch && !string.IsNullOrEmpty(_divideBatchCriteria))
            {
                e.FieldsCriteria = e.FieldsCriteria + " and " + _divideBatchCriteria;
                strFilter = strFilter + " and " + _divideBatchCriteria;
            }

            // The unapproved setting is not added to strFilter; it is passed to the balance
            // service as its own parameter instead.
            if (!_containUnApprove)
                e.FieldsCriteria = e.FieldsCriteria + " and IsTakeEffect <> 0";

            if (!string.IsNullOrEmpty(_itemAttriCriteria))
            {
                e.FieldsCriteria = e.FieldsCriteria + " and " + _itemAttriCriteria;
                strFilter = strFilter + " and " + _itemAttriCriteria;
            }
            else if (txtItemAttri != null)
            {
                txtItemAttri.Text = "";
            }

            if (!string.IsNullOrEmpty(_itemBatchCriteria))
            {
                e.FieldsCriteria = e.FieldsCriteria + " and " + _itemBatchCriteria;
                strFilter = strFilter + " and " + _itemBatchCriteria;
            }
            else if (txtItemBatch != null)
            {
                txtItemBatch.Text = "";
            }

            // Each divide flag is true when the option is on or when an explicit criterion was
            // given, so the balance is split the same way the transactions are filtered.
            CalculateReportData(this.ItemNCode,
                                _divideByAttribute || !string.IsNullOrEmpty(_itemAttriCriteria),
                                _divideByBatch || !string.IsNullOrEmpty(_itemBatchCriteria),
                                _itemType,
                                _containUnApprove,
                                strFilter,
                                ref _balancePureQty,
                                ref _balanceSndPureQty);

            // The base query runs only after the balance fields are filled, because
            // OnHandleQueryResult reads them.
            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            DataView dvSource = (DataView)args.ResultData;
            DataTable dt = dvSource.Table;

            // The attribute and batch lookup tables are built only on the first result and reused
            // after that.
            if (_getItemAttriTable == null || _getItemBatchTable == null)
            {
                _getItemAttriTable = new DataTable();
                _getItemAttriTable.Columns.Add("Name", typeof(string));
                _getItemBatchTable = new DataTable();
                _getItemBatchTable.Columns.Add("Name", typeof(string));

                // ToTable with distinct set to true yields one row per unique combination of the
                // six attributes.
                foreach (DataRow row in dvSource.ToTable(true, new string[] { "ItemAttrib1", "ItemAttrib2", "ItemAttrib3", "ItemAttrib4", "ItemAttrib5", "ItemAttrib6" }).Rows)
                {
                    DataRow itemAttriRow = _getItemAttriTable.NewRow();
                    // Attributes 1 to 3 are formatted as decimals with two places, and attributes
                    // 4 to 6 are used as they are; values 1.5, null, 2, A, B, C give
                    // "1.50,,2.00,A,B,C".
                    itemAttriRow["Name"] = string.Format("{0},{1},{2},{3},{4},{5}",
                        row["ItemAttrib1"] != System.DBNull.Value ? Convert.ToDecimal(row["ItemAttrib1"]).ToString("0.00") : string.Empty,
                        row["ItemAttrib2"] != System.DBNull.Value ? Convert.ToDecimal(row["ItemAttrib2"]).ToString("0.00") : string.Empty,
                        row["ItemAttrib3"] != System.DBNull.Value ? Convert.ToDecimal(row["ItemAttrib3"]).ToString("0.00") : string.Empty,
                        row["ItemAttrib4"],
                        row["ItemAttrib5"],
                        row["ItemAttrib6"]);
                    _getItemAttriTable.Rows.Add(itemAttriRow);
                }

                foreach (DataRow row in dvSource.ToTable(true, new string[] { "ItemBatch" }).Rows)
                {
                    DataRow itemBatchRow = _getItemBatchTable.NewRow();
                    itemBatchRow["Name"] = row["ItemBatch"].ToString();
                    _getItemBatchTable.Rows.Add(itemBatchRow);
                }
            }

            // These columns are filled by the ledger loop below and by the opening and closing
            // rows.
            dt.Columns.Add("TransactionType", typeof(string));
            dt.Columns.Add("InPureQty", typeof(decimal));
            dt.Columns.Add("InSndPureQty", typeof(decimal));
            dt.Columns.Add("OutPureQty", typeof(decimal));
            dt.Columns.Add("OutSndPureQty", typeof(decimal));
            dt.Columns.Add("BalPureQty", typeof(decimal));
            dt.Columns.Add("BalSndPureQty", typeof(decimal));

            // The opening row is dated the day before BeginDate and has no StockBillNo, so after
            // sorting it comes before every transaction and becomes row 0.
            DataRow clilldateRow = dt.NewRow();
            clilldateRow["ItemNCode"] = this.ItemNCode;
            clilldateRow["TransactionType"] = "上日结余";
            clilldateRow["BillDate"] = this.BeginDate.AddDays(-1);
            clilldateRow["BalPureQty"] = _balancePureQty;
            clilldateRow["BalSndPureQty"] = _balanceSndPureQty;
            dt.Rows.Add(clilldateRow);
            dt.AcceptChanges();

            dvSource = dt.DefaultView;
            // The sort defines the order in which the running balance is carried, so changing it
            // changes every balance.
            dvSource.Sort = "BillDate, StockBillNo";

            decimal sumInPureQty = 0;
            decimal sumInSndPureQty = 0;
            decimal sumOutPureQty = 0;
            decimal sumOutSndPureQty = 0;

            // The loop starts at 1 because row 0 is the opening row, and each row builds on the
            // balance of the row before it.
            for (int rowCount = 1; rowCount < dvSource.Count; rowCount++)
            {
                DataRow tempDraw = dvSource[rowCount].Row;

                // Fiscal year and period are cleared on each transaction row and left as they are
                // on the opening row.
                tempDraw["FiscalYear"] = System.DBNull.Value;
                tempDraw["FiscalPeriod"] = System.DBNull.Value;

                decimal pureQty = 0;
                if (tempDraw["PureQty"] != System.DBNull.Value)
                {
                    pureQty = Convert.ToDecimal(tempDraw["PureQty"]);
                }
                decimal sndPureQty = 0;
                if (tempDraw["SndPureQty"] != System.DBNull.Value)
                {
                    sndPureQty = Convert.ToDecimal(tempDraw["SndPureQty"]);
                }
                decimal costPrice = 0;
                if (tempDraw["CostPrice"] != System.DBNull.Value)
                {
                    costPrice = Convert.ToDecimal(tempDraw["CostPrice"]);
                }
                decimal amount = 0;
                if (tempDraw["TotalAmount"] != System.DBNull.Value)
                {
                    amount = Convert.ToDecimal(tempDraw["TotalAmount"]);
                }
                string displayTr = Convert.ToString(tempDraw["BDBillClassName"]).TrimEnd();

                int nBDBillClassID = 0;
                if (tempDraw["BDBillClassID"] != System.DBNull.Value)
                {
                    nBDBillClassID = Convert.ToInt32(tempDraw["BDBillClassID"]);
                }
                int nStockInOutMode = Convert.ToInt32(tempDraw["StockInOutMode"]);

                // A negative quantity on these two bill classes is flipped to positive and given a
                // fixed mode, so it shows as an inward or outward movement instead of a negative
                // one. For class 121 a pureQty of -4 becomes 4 in, and for class 102 it becomes 4
                // out.
                if (nBDBillClassID == 121 && pureQty < 0)
                {
                    tempDraw["TransactionType"] = "生产退料";
                    pureQty = -pureQty;
                    sndPureQty = -sndPureQty;
                    amount = -amount;
                    nStockInOutMode = 1;
                }
                else if (nBDBillClassID == 102 && pureQty < 0)
                {
                    tempDraw["TransactionType"] = "采购退货";
                    pureQty = -pureQty;
                    sndPureQty = -sndPureQty;
                    amount = -amount;
                    nStockInOutMode = 2;
                }
                else
                {
                    tempDraw["TransactionType"] = displayTr;
                }

                // A previous balance of DBNull counts as zero.
                decimal prevBalPureQty = 0;
                if (dvSource[rowCount - 1]["BalPureQty"] != System.DBNull.Value)
                {
                    prevBalPureQty = Convert.ToDecimal(dvSource[rowCount - 1]["BalPureQty"]);
                }
                decimal prevBalSndPureQty = 0;
                if (dvSource[rowCount - 1]["BalSndPureQty"] != System.DBNull.Value)
                {
                    prevBalSndPureQty = Convert.ToDecimal(dvSource[rowCount - 1]["BalSndPureQty"]);
                }

                // Modes 1 and 4 add to the balance and the in totals. Modes 2 and 5 subtract from
                // it and add to the out totals. Other modes get no in, out or balance values.
                if (nStockInOutMode == 1 || nStockInOutMode == 4)
                {
                    tempDraw["InPureQty"] = pureQty;
                    tempDraw["InSndPureQty"] = sndPureQty;
                    // With an opening balance of 10, an inward row of 5 gives 15, and a following
                    // outward row of 3 gives 12.
                    tempDraw["BalPureQty"] = prevBalPureQty + pureQty;
                    tempDraw["BalSndPureQty"] = prevBalSndPureQty + sndPureQty;
                    sumInPureQty += pureQty;
                    sumInSndPureQty += sndPureQty;
                }
                else if (nStockInOutMode == 2 || nStockInOutMode == 5)
                {
                    tempDraw["OutPureQty"] = pureQty;
                    tempDraw["OutSndPureQty"] = sndPureQty;
                    tempDraw["BalPureQty"] = prevBalPureQty - pureQty;
                    tempDraw["BalSndPureQty"] = prevBalSndPureQty - sndPureQty;
                    sumOutPureQty += pureQty;
                    sumOutSndPureQty += sndPureQty;
                }
            }

            dt.AcceptChanges();
            // ToTable on the sorted view copies rows in sort order, so the last row in dt holds
            // the latest running balance.
            dt = dvSource.ToTable();

            // The closing row holds the summed in and out quantities of the period, dated EndDate.
            DataRow todayRow = dt.NewRow();
            todayRow["ItemNCode"] = this.ItemNCode;
            todayRow["BillDate"] = this.EndDate;
            todayRow["TransactionType"] = "今日结余";
            todayRow["InPureQty"] = sumInPureQty;
            todayRow["InSndPureQty"] = sumInSndPureQty;
            todayRow["OutPureQty"] = sumOutPureQty;
            todayRow["OutSndPureQty"] = sumOutSndPureQty;
            // If there are no transactions, the last row is the opening row, so the closing
            // balance equals the opening balance.
            todayRow["BalPureQty"] = dt.Rows[dt.Rows.Count - 1]["BalPureQty"];
            todayRow["BalSndPureQty"] = dt.Rows[dt.Rows.Count - 1]["BalSndPureQty"];
            dt.Rows.Add(todayRow);
            dt.AcceptChanges();

            dvSource = dt.DefaultView;
            args.ResultData = dvSource;
        }

        #region DeskBookCalculate

        /// <summary>
        /// Sends one parameter row to a remote service and adds that service's balance quantities
        /// into the two ref arguments. It covers the single item given, starting at BeginDate, with
        /// the divide, item type and unapproved options. Only rows that match strRowFilter are
        /// counted. Values are added to whatever the arguments already hold.
        /// </summary>
        private void CalculateReportData(string strItemNCode, bool divideAttribute, bool divideBatch, int itemType, bool containUnApprove, string strRowFilter, ref decimal balancePureQty, ref decimal balanceSndPureQty)
        {
            DataTable dataList = new DataTable("IN");
            dataList.Columns.Add("SessionID", typeof(long));
            dataList.Columns.Add("LoginName", typeof(string));
            dataList.Columns.Add("StartDate", typeof(DateTime));
            dataList.Columns.Add("ItemNCodeFrom", typeof(string));
            dataList.Columns.Add("ItemNCodeTo", typeof(string));
            dataList.Columns.Add("IMBookDivideAttribute", typeof(bool));
            dataList.Columns.Add("IMBookDivideBatch", typeof(bool));
            dataList.Columns.Add("ItemType", typeof(int));
            dataList.Columns.Add("ContainUnApprove", typeof(bool));

            DataRow addNewRow = dataList.NewRow();
            addNewRow["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
            addNewRow["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            addNewRow["StartDate"] = this.BeginDate;
            // From and To are both set to the same code, so the range covers just this one item.
            addNewRow["ItemNCodeFrom"] = strItemNCode;
            addNewRow["ItemNCodeTo"] = strItemNCode;
            addNewRow["IMBookDivideAttribute"] = divideAttribute;
            addNewRow["IMBookDivideBatch"] = divideBatch;
            addNewRow["ItemType"] = itemType;
            addNewRow["ContainUnApprove"] = containUnApprove;
            dataList.Rows.Add(addNewRow);
            dataList.AcceptChanges();

            int nReturn = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string strMessage = "";
            int nRecordCount = 0;
            DataView dvOut = null;
            DataSet dsOut = null;

            DataView dvResult = WSSynCaller.Execute(42300, dataList, "", ref dvOut, ref dsOut, ref nReturn, ref proxyError, ref strMessage, ref nRecordCount);
            // A return code, proxy error or message is treated as failure. The method then shows
            // the message and returns, leaving the balance arguments unchanged.
            WinFunction.ParseDBReturn(nReturn, proxyError, strMessage);

            if (nReturn != 0 || proxyError != default(enDataProxyError) || strMessage != "")
            {
                WinFunction.ShowErrorMessage(strMessage);
                return;
            }

            // The full unfiltered table is kept in _dtFinalResult before the view is narrowed by
            // the filter.
            _dtFinalResult = dvResult.Table;
            dvResult.RowFilter = strRowFilter;

            // Each filtered row is one balance portion, such as one attribute or batch split.
            // Their sum is the opening balance, and DBNull values are skipped.
            for (int i = 0; i < dvResult.Count; i++)
            {
                if (dvResult[i]["BalancePureQty"] != System.DBNull.Value)
                    balancePureQty += Convert.ToDecimal(dvResult[i]["BalancePureQty"]);
                if (dvResult[i]["BalanceSndPureQty"] != System.DBNull.Value)
                    balanceSndPureQty += Convert.ToDecimal(dvResult[i]["BalanceSndPureQty"]);
            }
        }

        #endregion
    }
}
