/*
 * Prepares the print report for outbound-stock invoices and handles the page's other print, edit
 * and overview hooks. When a report is requested, the report table is cut down to the rows checked
 * in the grid of the selected tab. For every tab except the first, the fields the report template
 * prints are fetched again for the checked InvoiceDetailIDs and merged into that table by detail
 * ID. The main, plan, fact and entirety results are looked up once and kept in fields for later
 * calls. Separately, each print is logged, config and criteria hooks go to the bill helpers, and
 * CustomerNCodeID is added to the overview fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Data;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.WP;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Plugin;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4OutStock_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Hands the page parameters and control collection to the base query page unchanged.
        /// </summary>
        public SMInvoiceHeader4OutStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 逐行提交数据
        /// </summary>
        private void ExecuteEachRow(DataTable dtSource, int iBizObjID)
        {
            // Sends the table one row at a time. Each row is copied into its own one-row table
            // with the same schema, then passed to WSSynCaller.Execute with the given business
            // object ID.
            int iRowCount = dtSource.Rows.Count;

            for (int i = 0; i < iRowCount; i++)
            {
                DataRow drSource = dtSource.Rows[i];
                // Clone copies only the columns, so the new table holds just the row added below.
                DataTable dtSingle = dtSource.Clone();
                DataRow drNew = dtSingle.NewRow();
                drNew.ItemArray = drSource.ItemArray;
                dtSingle.Rows.Add(drNew);
                // AcceptChanges leaves the copied row marked Unchanged instead of Added before it
                // is sent.
                dtSingle.AcceptChanges();

                int iRecordCount = 0;
                enDataProxyError iErrorCode = default(enDataProxyError);
                string strMsgText = "";
                int TotalCount = 0;
                DataView dv = null;
                DataSet ds = null;

                WSSynCaller.Execute(iBizObjID, dtSingle, "", ref dv, ref ds, ref iRecordCount, ref iErrorCode, ref strMsgText, ref TotalCount);
                // The result of each row is reported before the next row is sent.
                ShowDataProxyError(iRecordCount, iErrorCode, strMsgText);
            }
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // The main result and its tab control are resolved on the first call and reused after
            // that.
            if (mMainResult == null)
            {
                mMainResult = AdapterResult as SMInvoiceHeader4OutStock_Result;
            }
            if (mTabControl == null)
            {
                mTabControl = mMainResult.AppTabControl;
            }

            if (mTabControl != null)
            {
                List<DataRow> listReport = new List<DataRow>();
                // The selected tab decides which grid's checked rows feed the report: 0 is the
                // main grid, 1 plan, 2 fact and 3 entirety. Any other index, or a tab whose query
                // is null, leaves the list empty.
                int iTabIndex = mTabControl.SelectedIndex;

                switch (iTabIndex)
                {
                    case 0:
                        listReport = (mMainResult as AdapterResultGrid).ReadSelectedCheckBox();
                        break;
                    case 1:
                        if (mPlanQuery != null)
                        {
                            if (mPlanResult == null)
                            {
                                mPlanResult = mPlanQuery.AdapterResult as SMInvoiceHeader4OutStockPlan_Result;
                            }
                            listReport = (mPlanResult as AdapterResultGrid).ReadSelectedCheckBox();
                        }
                        break;
                    case 2:
                        if (mFactQuery != null)
                        {
                            if (mFactResult == null)
                            {
                                mFactResult = mFactQuery.AdapterResult as SMInvoiceHeader4OutStockFact_Result;
                            }
                            listReport = (mFactResult as AdapterResultGrid).ReadSelectedCheckBox();
                        }
                        break;
                    case 3:
                        if (mEntiretyQuery != null)
                        {
                            if (mEntiretyResult == null)
                            {
                                mEntiretyResult = mEntiretyQuery.AdapterResult as SMInvoiceHeader4OutStockEntirety_Result;
                            }
                            listReport = (mEntiretyResult as AdapterResultGrid).ReadSelectedCheckBox();
                        }
                        break;
                }

                // With nothing checked or no criteria, the report keeps the data it already has.
                if (listReport.Count > 0 && args.Criteria != null)
                {
                    // Assumes the first result config is a PrintBillIDResultConfigData whose
                    // ResultData is a DataTable. That table is emptied and refilled in place.
                    DataTable dt = (args.ResultConfigDatas[0] as PrintBillIDResultConfigData).ResultData as DataTable;

                    //报表数据只保留勾选的记录
                    dt.Clear();
                    foreach (DataRow dr in listReport)
                    {
                        // ImportRow copies each checked row into the report table and matches its
                        // columns by name.
                        dt.ImportRow(dr);
                    }

                    // Rows from the non-main tabs do not yet hold every printed field, so those
                    // fields are fetched by detail ID and merged in.
                    if (iTabIndex != 0)
                    {
                        #region 拼接检索条件

                        string detailIDs = "";

                        foreach (DataRow dr in listReport)
                        {
                            string detailID = dr["InvoiceDetailID"].ToString().Trim();
                            if (detailID == "") continue;
                            if (detailIDs != "")
                            {
                                detailIDs += ",";
                            }
                            detailIDs += detailID;
                        }

                        // Blank IDs are skipped. For example, IDs 12 and 15 give "InvoiceDetailID
                        // in (12,15)", and if no ID is left the list becomes "(0)", so the IN
                        // clause is never empty.
                        detailIDs = string.Format("InvoiceDetailID in ({0})", detailIDs == "" ? "0" : detailIDs);

                        #endregion

                        int ReportTemplateID = Convert.ToInt32(args.Criteria["ReportTemplateID"]);
                        bool bNeedUpdate = false;
                        var strFields = GetReportTemplateField(ReportTemplateID, BizObjID, out bNeedUpdate);

                        #region 处理数据部分

                        int TotalCount = 0;
                        enDataProxyError iErrorCode = default(enDataProxyError);
                        string WSErStr = "";

                        // CombinDataTable matches rows on InvoiceDetailID, so that field is always
                        // requested. For example, "Qty,Price" becomes "Qty,Price,InvoiceDetailID",
                        // and an empty list becomes just "InvoiceDetailID".
                        strFields = strFields.IndexOf("InvoiceDetailID") >= 0 ? strFields : (strFields == "" ? "InvoiceDetailID" : strFields + ",InvoiceDetailID");
                        // Asks for a single page sized 1000000 with the detail-ID filter as the
                        // condition.
                        DataView dv = WSSynCaller.GetOnePage(false, 1000000, strFields, detailIDs, ref TotalCount, ref iErrorCode, ref WSErStr);
                        ShowDataProxyError(TotalCount, iErrorCode, WSErStr);

                        CombinDataTable(dt, dv.Table);

                        #endregion
                    }
                }
            }

            // The base handler and ApplyReportArgs run after the report table has been filtered
            // and merged.
            base.OnRequestReportArgsReady(args);
            ApplyReportArgs(args, 1);
        }
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);

            // The print log entry is written after the base end-of-print handling, using this
            // bill's data source, document date and bill code.
            PrintLog.InsertPrintLog(ResultDataSource, DocumentDate, BillCode);//插入本单打印日志
        }

        #region 增加页面传出检索条件、增加页面传入检索条件、按钮

        protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);

            // The bill result config is applied on top of what the base class has set.
            SetBillConfigData(args, true);
        }
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);//销售出库

            // The bill criteria config is added after the base config.
            GetBillConfigData(args);
        }
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);

            // The bill project data is added after the base project data.
            GetBillProjectData(args);
        }

        #endregion

        #region 模板字段

        /// <summary>
        /// 返回模板中勾选的字段
        /// </summary>
        /// <returns></returns>
        public string GetReportTemplateField(int iReportTemplateID, int iBizObjID, out bool bNeedUpdateSelectField)
        {
            // Builds the comma-separated list of fields the template prints. It checks the
            // template's NeedUpdateSelectField flag first, and only reads the field list when that
            // flag is off.
            int iRecordCount = 0;
            enDataProxyError iErrorCode = default(enDataProxyError);
            string strMsgText = "";

            int TotalCount = 0;

            bNeedUpdateSelectField = false;

            string str = "";

            string sql = string.Format("select NeedUpdateSelectField from dbo.BDReportTemplate where ReportTemplateID={0}", iReportTemplateID);
            DataView dv = WSSynCaller.DirectQuery(sql, "", ref iRecordCount, ref iErrorCode, ref strMsgText, ref TotalCount);
            ShowDataProxyError(iRecordCount, iErrorCode, strMsgText);

            if (dv != null && dv.Count > 0)
            {
                // The flag is read as an integer and any nonzero value counts as true. With no
                // template row, it stays false.
                bNeedUpdateSelectField = Convert.ToBoolean(Convert.ToInt32(dv[0]["NeedUpdateSelectField"]));
            }

            if (bNeedUpdateSelectField)
            {
                // An empty result here makes the caller request only InvoiceDetailID.
                return "";
            }

            // Only fields with PrintDisplay other than 0 are taken. For example, rows Qty and
            // Price give "Qty,Price".
            sql = string.Format("select FieldName from dbo.BDReportTemplateField where ReportTemplateID={0} and PrintDisplay<>0", iReportTemplateID);

            dv = WSSynCaller.DirectQuery(sql, "", ref iRecordCount, ref iErrorCode, ref strMsgText, ref TotalCount);
            ShowDataProxyError(iRecordCount, iErrorCode, strMsgText);

            // No matching fields, or no view at all, also returns an empty string.
            if (dv == null || dv.Count <= 0)
            {
                return "";
            }

            foreach (DataRowView drv in dv)
            {
                var key = drv["FieldName"].ToString().Trim();

                str += ((str.Equals("")) ? "" : ",") + key;
            }

            return str;
        }
        #endregion

        #region 处理返回的数据源，把检索后的数据写入到报表的原始数据中

        /// <summary>
        /// 按InvoiceDetailID把检索后的数据写入报表原有的数据源
        /// </summary>
        /// <param name="dtOld"></param>
        /// <param name="dtNew"></param>
        private void CombinDataTable(DataTable dtOld, DataTable dtNew)
        {
            //补充报表数据中缺少的列
            int iColumnCount = dtNew.Columns.Count;
            // Columns from the fetched table that the report table lacks are added with the same
            // type, so the values copied below have a column to go into.
            for (int i = 0; i < iColumnCount; i++)
            {
                DataColumn dc = dtNew.Columns[i];
                string columnName = dc.ColumnName;

                if (!dtOld.Columns.Contains(columnName))
                {
                    dtOld.Columns.Add(columnName, dc.DataType);
                }
            }

            int iNewCount = dtNew.Rows.Count;
            // Fetched rows are indexed by their trimmed InvoiceDetailID. Dictionary.Add throws if
            // the fetched data holds the same ID twice.
            Dictionary<string, DataRow> dic_new = new Dictionary<string, DataRow>(iNewCount);

            for (int i = 0; i < iNewCount; i++)
            {
                DataRow drNew = dtNew.Rows[i];
                string s_detailId = drNew["InvoiceDetailID"].ToString().Trim();

                dic_new.Add(s_detailId, drNew);
            }

            int iOldCount = dtOld.Rows.Count;
            for (int ix = 0; ix < iOldCount; ix++)
            {
                DataRow drv = dtOld.Rows[ix];
                string strKey = drv["InvoiceDetailID"].ToString().Trim();

                // Report rows with no fetched match keep their current values.
                if (!dic_new.ContainsKey(strKey))
                {
                    continue;
                }

                try
                {
                    drv.BeginEdit();
                    for (int i = 0, iCount = dtOld.Columns.Count; i < iCount; i++)
                    {
                        string key = dtOld.Columns[i].ColumnName;
                        if (dtNew.Columns.Contains(key))
                        {
                            // Every column present in both tables is overwritten with the fetched
                            // value, including columns the report row already held.
                            drv[i] = dic_new[strKey][key];
                        }
                    }
                }
                finally
                {
                    // Any exception from EndEdit is caught and ignored, and merging goes on with
                    // the next row.
                    try
                    {
                        drv.EndEdit();
                    }
                    catch
                    {
                    }
                }

                // The key is removed after use, so a later report row with the same detail ID
                // finds no match and stays unchanged.
                dic_new.Remove(strKey);
            }
        }

        #endregion

        #region 页面编辑显示
        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // ReadOnly is set before the base handler runs, so the base handler sees it when
            // CanShowEdit returns false.
            if (!CanShowEdit())
            {
                args.ReadOnly = true;
            }
            base.OnUIShowEdit(args);
        }
        #endregion

        #region 重写，概览性质

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);

            // A comma is added only when fields already exist. For example, "" becomes
            // "CustomerNCodeID" and "A" becomes "A,CustomerNCodeID".
            e.Fields += e.Fields == "" ? "" : ",";
            e.Fields += "CustomerNCodeID";
        } 
        #endregion
    }
}
