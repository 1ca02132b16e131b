#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.Presentation {
    
    
    /// <summary>
    /// SMInvoiceHeader4PriceApprove_Query 的扩展实现
    /// </summary>
    public partial class SMInvoiceHeader4PriceApprove_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        public SMInvoiceHeader4PriceApprove_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region Properties

        /// <summary>
        /// 客户过滤条件
        /// </summary>
        public string CustomerCriterial
        {
            set
            {
                _customerCriterial = value;
            }
        }

        #endregion Properties

        #region Methods


        /// <summary>
        /// 执行查询前附加客户过滤条件
        /// </summary>
        /// <param name="e">包含事件数据的对象。</param>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string strFieldsCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;
            int nToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            if (_adapterResult == null)
            {
                _adapterResult = this.AdapterResult as SMInvoiceHeader4PriceApprove_Result;
            }
            if (_adapterCriteria == null)
            {
                _adapterCriteria = this.AdapterCriteria as SMInvoiceHeader4PriceApprove_Criteria;
            }

            string strCustomerFilter = _adapterResult.CustomerListViewCriteria;
            if (strCustomerFilter == null || strCustomerFilter == "")
            {
                strCustomerFilter = Controls.CustomerListViewModel.QueryFilterString.Filter4PriceApprove;
            }
            if (strCustomerFilter != "")
            {
                if (strGridCriteria != "")
                {
                    strGridCriteria += " And ";
                }
                strGridCriteria += strCustomerFilter;
            }

            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, nToPageIndex, bToFirstPage, bToLastPage));
        }

        /// <summary>
        /// 自定义功能执行
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            if (strAction == "btnAppUnApprove0")
            {
                this.PerformUpdate4Invoice(1, true, true, false);
            }
            else if (strAction == "btnAppUnApprove1")
            {
                this.PerformUpdate4Invoice(1, false, true, false);
            }
        }
        protected override void OnEndPrint(object sender, System.EventArgs e)
        {
            base.OnEndPrint(sender, e);
        }
        /// <summary>
        /// 在UICreateEdit处理前发生
        /// </summary>
        /// <param name="args">包含事件数据的 UICreateEditEventArgs。</param>
        protected override void OnUICreateEdit(ZalveZa.Presentation.UICreateEditEventArgs args)
        {
            if (args.PageParms.ContainsKey("_BizObjID"))
            {
                args.PageParms["_BizObjID"] = "10000";
            }
            base.OnUICreateEdit(args);
        }
        /// <summary>
        /// 自定义报表参数
        /// </summary>
        /// <param name="args">包含事件数据的 RequestReportArgs</param>
        protected override void OnRequestReportArgsReady(ZalveZa.BaseType.RequestReportArgs args)
        {
            if (args.DataSource != null)
            {
                DataTable dtTeminalMaster = args.DataSource.Tables[0];
                string strInvoiceName;
                int nRawCount;

                // 报表展示选中的行
                var drvSelected = new System.Data.DataView(dtTeminalMaster);
                drvSelected.RowFilter = "Z_Select = 1";
                var dtApprove = args.DataSource.Tables[0].Clone();
                foreach (System.Data.DataRowView drv in drvSelected)
                {
                    dtApprove.ImportRow(drv.Row);
                }
                if (dtApprove.Rows.Count == 0)
                {
                    dtTeminalMaster = args.DataSource.Tables[0];
                }
                else
                {
                    dtTeminalMaster.Clear();
                    foreach (System.Data.DataRow drApprove in dtApprove.Rows)
                    {
                        dtTeminalMaster.ImportRow(drApprove);
                    }
                }

                if (!dtTeminalMaster.Columns.Contains("DetailDescription_PageTotal"))
                {
                    dtTeminalMaster.Columns.Add("DetailDescription_PageTotal", typeof(System.String));
                }
                if (!dtTeminalMaster.Columns.Contains("isDisplayInReport"))
                {
                    dtTeminalMaster.Columns.Add("isDisplayInReport", typeof(System.Byte));
                }

                // 报表模板的描述为每页行数
                DataRow drReportTemCode = args.ReportTemplateConfig;
                if (drReportTemCode != null && drReportTemCode.Table.Columns.Contains("Description"))
                {
                    int nPageRows = 23;
                    try
                    {
                        nPageRows = Convert.ToInt32(drReportTemCode["Description"].ToString().TrimEnd(new char[0]));
                        // 补足空行至整页
                        int nBlankRows = (nPageRows - dtTeminalMaster.Rows.Count % nPageRows) % nPageRows;
                        for (int j = 0; j < nBlankRows; j++)
                        {
                            DataRow drBlank = dtTeminalMaster.NewRow();
                            dtTeminalMaster.Rows.Add(drBlank);
                        }
                    }
                    catch
                    {
                        nPageRows = 23;
                    }

                    strInvoiceName = "";
                    nRawCount = dtTeminalMaster.Rows.Count;
                    for (int i = 0; i < nRawCount; i++)
                    {
                        DataRow drInvocice = dtTeminalMaster.Rows[i];
                        {
                            string strDescription = drInvocice["DetailDescription"].ToString().TrimEnd(new char[0]);
                            if (strDescription != "")
                            {
                                if (strInvoiceName != "")
                                {
                                    strInvoiceName += "；";
                                }
                                strInvoiceName += (i + 1).ToString() + "、 " + strDescription + " ";
                            }
                        }
                        if ((i + 1) % nPageRows == 0)
                        {
                            // 每页最后一行显示本页合计描述
                            drInvocice["DetailDescription_PageTotal"] = strInvoiceName;
                            drInvocice["isDisplayInReport"] = 1;
                            strInvoiceName = "";
                        }

                        if (i == nRawCount - 1 && strInvoiceName != "")
                        {
                            drInvocice["DetailDescription_PageTotal"] = strInvoiceName;
                            drInvocice["isDisplayInReport"] = 1;
                            strInvoiceName = "";
                        }
                    }
                }
            }

            base.OnRequestReportArgsReady(args);
        }

        /// <summary>
        /// 审核/反审核选中的单据并记录日志
        /// </summary>
        private void PerformUpdate4Invoice(int nMode, bool bApprove1, bool bApprove2, bool bFinalApprove)
        {
            int nActionID = 0;
            if (nMode == 0)
            {
                nActionID = 1000021;
            }
            else
            {
                nActionID = 1000022;
            }

            if (_adapterResult == null)
            {
                _adapterResult = this.AdapterResult as SMInvoiceHeader4PriceApprove_Result;
            }
            List<DataRow> lstSelected = _adapterResult.ReadSelectedCheckBox();
            if (lstSelected.Count <= 0)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            DataTable dtUpdate = new DataTable();
            dtUpdate.Columns.Add("InvoiceNo", typeof(long));
            dtUpdate.Columns.Add("InvoiceName", typeof(string));
            dtUpdate.Columns.Add("IsApprove1", typeof(bool));
            dtUpdate.Columns.Add("IsApprove2", typeof(bool));
            dtUpdate.Columns.Add("IsFinalApprove", typeof(bool));
            dtUpdate.Columns.Add("CustomerNCodeName", typeof(string));
            dtUpdate.Columns.Add("BillDate", typeof(DateTime));

            List<long> lstInvoiceNo = new List<long>();
            foreach (DataRow drSelected in lstSelected)
            {
                long nInvoiceNo = Convert.ToInt64(drSelected["InvoiceNo"]);
                if (lstInvoiceNo.Contains(nInvoiceNo))
                {
                    continue;
                }
                lstInvoiceNo.Add(nInvoiceNo);

                DataRow drUpdate = dtUpdate.NewRow();
                drUpdate["InvoiceNo"] = drSelected["InvoiceNo"];
                drUpdate["InvoiceName"] = drSelected["InvoiceName"];
                drUpdate["IsApprove1"] = bApprove1;
                drUpdate["IsApprove2"] = bApprove2;
                drUpdate["IsFinalApprove"] = bFinalApprove;
                drUpdate["CustomerNCodeName"] = drSelected["CustomerNCodeName"];
                drUpdate["BillDate"] = drSelected["BillDate"];
                dtUpdate.Rows.Add(drUpdate);
            }
            dtUpdate.AcceptChanges();

            string strLogTitle = this.PageTitle + "_财务反审";
            string strModuleLog;
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                strModuleLog = this.PageParms["_ModuleLog"];
            }
            else
            {
                strModuleLog = "订单流程_财务审核";
            }

            DataSet dsResult = null;
            DataView dvResult = null;
            ExecuteProgress.ExecuteNewLog(this.BizObjID, nActionID, dtUpdate, "", "", strModuleLog, strLogTitle, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dsResult, out dvResult);
        }

        /// <summary>
        /// 获取查询结果配置数据
        /// </summary>
        /// <param name="args">包含事件数据的 GetResultConfigDataArgs。</param>
        protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }
        /// <summary>
        /// 获取查询条件配置数据
        /// </summary>
        /// <param name="args">包含事件数据的 GetCriteriaConfigDataArgs。</param>
        protected override void OnGetCriteriaConfigData(ZalveZa.Presentation.GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        /// <summary>
        /// 获取扩展查询条件数据
        /// </summary>
        /// <param name="args">包含事件数据的 GetCriteriaProjectDataEventArgs。</param>
        protected override void OnGetCriteriaProjectData(ZalveZa.Plugin.GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        /// <summary>
        /// 单据首页字段获取。
        /// </summary>
        /// <param name="e">包含OnGetOverviewFields事件的数据</param>
        protected override void OnGetOverviewFields(ZalveZa.Presentation.GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);

            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }

        #endregion Methods 
    }
}
