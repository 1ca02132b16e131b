/*
 * Runs a paged query over invoice header rows and handles actions on the rows the user selects.
 * Before each query it adds a customer filter and an optional overdue filter to the grid criteria,
 * then passes the result to the base query. ResultTable and QueryCriteria are cast from the page's
 * adapters the first time they are needed. Selection reads checked rows first and falls back to
 * highlighted lines. The delete action sends rows that are unique by invoice number to a
 * progress-driven batch, and the view action opens the first selected invoice for editing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4Recycle_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        public SMInvoiceHeader4Recycle_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }


        #region public propertys
        /// <summary>
        /// Write-only: assigning stores the value in CustCriteria, and the property has no getter.
        /// </summary>
        public string CustomerCriterial
        {
            set { CustCriteria = value; }
        }
        #endregion



         #region Protected implement override
        /// <summary>
        /// Builds the final WHERE text in steps, adding " And " only when text already exists, then
        /// raises the base query with the original paging arguments.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldCriteria;

            fieldCriteria = (string)e.FieldsCriteria;
            string strCriteria = null;
            string _strOvertime = null;
            strCriteria = (string)e.GridCriteria;

            // The cast happens on first use, and the cached value is reused on later queries.
            if (ResultTable == null)
            {
                ResultTable = this.AdapterResult as SMInvoiceHeader4Recycle_Result;
            }

            if (QueryCriteria == null)
            {
                QueryCriteria = this.AdapterCriteria as SMInvoiceHeaderDoor_Criteria;
            }

            string strCustomerCriteria = ResultTable.CustomerListViewCriteria;
            // Example: grid criteria "A=1" and customer criteria "B=2" give "A=1 And B=2", while
            // an empty grid criteria gives just "B=2".
            if (!string.Equals(strCustomerCriteria, ""))
            {
                if (!string.Equals(strCriteria, ""))
                {
                    strCriteria = strCriteria + " And ";
                }

                strCriteria = strCriteria + strCustomerCriteria;
            }

            // The overdue filter applies only when the IsOvertime editor holds a value: 0 selects
            // orders within their limit, 1 selects overdue orders, and any other number adds
            // nothing that narrows the rows.
            if (AdapterCriteria.GetEditorValue("IsOvertime") != System.DBNull.Value)
            {
                int intOvertime = Convert.ToInt32(AdapterCriteria.GetEditorValue("IsOvertime"));

                // Orders already in stock (InStockStatus=2) measure days up to the in-stock time,
                // others up to now; a null LimitTime counts as 0. An order whose day count
                // equals the limit counts as not overdue, e.g. limit 5 and 5
                // days.
                if (intOvertime == 0)//显示非超期订单
                {
                    _strOvertime = "( \r\n" +
                                    "(InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n" +
                                    "or \r\n" +
                                    "(InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n" +
                                    "    )";
                }
                else if (intOvertime == 1)//显示超期订单
                {
                    _strOvertime = "(\r\n" +
                                    "(InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n" +
                                    "or \r\n" +
                                    "(InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n" +
                                    "    )";
                }
                else
                {
                    // "1=1" keeps the appended " And" clause valid while leaving every row in.
                    _strOvertime = "1=1";
                }

                if (!string.Equals(strCriteria, ""))
                {
                    strCriteria = strCriteria + " And " + _strOvertime;
                }
                else 
                {
                    strCriteria = strCriteria + _strOvertime;   
                }
            }

            // Only the criteria text changes, so page index and first/last page navigation behave
            // as they did in the incoming request.
            PerformQueryEventArgs e1 = new PerformQueryEventArgs(
                fieldCriteria, strCriteria, e.ToPageIndex, e.ToFirstPage, e.ToLastPage);
            base.OnPerformQuery(e1);

            // Records when the query finished as local time in HH:mm:ss form, e.g. 14:05:09.
            strQueryTime = DateTime.Now.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Closing the page adds no behaviour of its own.
        /// </summary>
        protected override void OnUIClose()
        {
        
        }

        protected override void OnUIPrintContinuouslyMsg(ZalveZa.Presentation.UIPrintContinuouslyMsgEventArgs e)
        {
            base.OnUIPrintContinuouslyMsg(e);
        }

        /// <summary>
        /// The base fills the list first; each checked row's InvoiceNo text is then appended unless
        /// it is already present, so keys never repeat.
        /// </summary>
        protected override void OnGetSelectedPKey(ref List<string> lstPKey)
        {
            base.OnGetSelectedPKey(ref lstPKey);

            if (ResultTable == null)
            {
                ResultTable = this.AdapterResult as SMInvoiceHeader4Recycle_Result;
            }

            foreach (DataRow dr in ResultTable.ReadSelectedCheckBox())
            {
                //取得选择行的编号
                string pkey = dr["InvoiceNo"].ToString();
                if (!lstPKey.Contains(pkey))
                {
                    lstPKey.Add(pkey);
                }
            }
        }

        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
        }

        /// <summary>
        /// Checked rows take precedence, and the highlighted lines are used only when nothing is
        /// checked.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            List<DataRow> arrDr;
            base.CustomAction(strAction);

            if (this.ResultTable == null)
                this.ResultTable = this.AdapterResult as SMInvoiceHeader4Recycle_Result;

            arrDr = this.ResultTable.ReadSelectedCheckBox();
            if (arrDr.Count <= 0)
            {
                arrDr = this.ResultTable.ReadSelectedLine();
            }

            switch (strAction)
            {
                case "btnDelete":
                    {
                        if (arrDr.Count == 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        else
                        {
                            // Any answer other than Yes returns without deleting anything.
                            DialogResult dresult = WinFunction.ShowConfirmMessage("是否确认【彻底删除】选中订单？");

                            if (dresult == DialogResult.Yes)
                            {
                                //先获取table的克隆结构
                                DataTable _deleteTable = arrDr[0].Table.Clone();
                                // Clone copies only the schema, so rows are imported one by one,
                                // skipping duplicates: two selected rows with InvoiceNo 1001 put
                                // one row into _deleteTable.
                                List<long> lstInvoiceNo = new List<long>();
                                foreach (DataRow item in arrDr)
                                {
                                    long invoiceNo = Convert.ToInt64(item["InvoiceNo"]);
                                    if (lstInvoiceNo.Contains(invoiceNo))
                                    {
                                        continue;
                                    }

                                    lstInvoiceNo.Add(invoiceNo);
                                    _deleteTable.ImportRow(item);
                                }

                                //弹出删除进度条提示框
                                DataSet outDsResult = null;
                                DataView outDvResult = null;
                                int _batch = 1000002;//批次删除的批次号
                                string _invoiceName = "InvoiceName";//订单号字段

                                // Hands the batch number, the deduplicated table and the field
                                // name to the progress runner, which performs the deletion while
                                // showing progress.
                                ExecuteProgress.Execute(_batch, _deleteTable, _invoiceName, "", out outDsResult, out outDvResult);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    break;
                case "OpenView":
                    {
                        if (arrDr.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        else
                        {

                            // TrimEnd with an empty char array strips trailing whitespace, and
                            // only the first selected row is opened even when several are
                            // selected.
                            string strDoorStyleCode = arrDr[0]["InvoiceNo"].ToString().TrimEnd(new char[] { });

                            // A DBNull or blank InvoiceNo ends up as an empty string here and is
                            // rejected.
                            if (string.Equals(strDoorStyleCode, ""))
                            {
                                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                                return;
                            }
                            
                            // The invoice number goes into the page URL as the key value, e.g.
                            // InvoiceNo 1001 gives
                            // "30002?_BizObjID=10000&_PKeyValue=1001&_PageStatus=_Edit".
                            string _strUrl = "30002?_BizObjID=10000&_PKeyValue=" + strDoorStyleCode + "&_PageStatus=_Edit";

                            // The page opens as a dialog in edit status for that single invoice.
                            ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURL(_strUrl));

                        }
                    }
                    break;
            }
        }
        #endregion
    }

}
