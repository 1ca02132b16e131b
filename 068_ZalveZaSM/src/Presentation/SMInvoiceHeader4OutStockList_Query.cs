/*
 * Drives a query list of outbound stock notice records on top of the permission-aware query base.
 * Each grid query gets the customer filter from the result view merged into it, and checked rows'
 * scanned serial-number additions and deletions can be saved through a remote call. Print data is
 * cut down to the listed header numbers, and edit pages open with a fixed business object id. The
 * result view is read from AdapterResult and cached in m_UIProxy for queries, while other handlers
 * cast AdapterResult directly. Closing an edit page whose data is dirty re-runs the query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;

using ZalveZa.Base;
using ZalveZa.Helper;
using ZalveZa.Config;
using CYSAREX.Data;
using CYSAREX.Config;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.Plugin;
using ZalveZa.PERef;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.WP;
using ZalveZa.ConfigData;
using ZalveZa.UIControl;
using ZalveZa.AppShop;
using ZalveZa.UIBase;
using ZalveZa.DoorDesign;
using ZalveZa.BLSteel;

namespace ZalveZa.SM.Presentation
{
    #region     SMInvoiceHeader4OutStockList_Query
    /// <summary>
    /// 出库通知单配比查询
    /// </summary>
    public class SMInvoiceHeader4OutStockList_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Passes the page parameters and control collection to the base unchanged.
        /// </summary>
        public SMInvoiceHeader4OutStockList_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Set on the first query from AdapterResult and reused afterwards; only OnPerformQuery
        /// reads it.
        /// </summary>
        private SMInvoiceHeader4OutStockList_Result m_UIProxy;

        /// <summary>
        /// 查询按钮按下处理方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            //根据业务情况把查询条件拼接好，然后传给下一层
            string Stritems = e.FieldsCriteria;
            string strCriteria = e.GridCriteria;
            int iPageIndex = e.ToPageIndex;
            bool IsToFirstPage = e.ToFirstPage;
            bool IsToLastPage = e.ToLastPage;

            // Lazy fetch, so the cast happens once, at the first query rather than at
            // construction.
            if (m_UIProxy == null)
            {
                m_UIProxy = this.AdapterResult as SMInvoiceHeader4OutStockList_Result;
            }
            // Joins the customer filter to the grid filter with " And ": grid "A=1" plus customer
            // "B=2" gives "A=1 And B=2"; an empty grid filter gives just "B=2"; an empty customer
            // filter leaves the grid filter as it was.
            string strCusitems = m_UIProxy.CustomerListViewCriteria;
            if (strCusitems != "")
            {
                if (strCriteria != "")
                {
                    strCriteria = strCriteria + " And ";
                }
                strCriteria = strCriteria + strCusitems;
            }
            // New args are built because the incoming ones hold only the grid criteria; the field
            // criteria, target page index and first/last page flags pass through as received.
            base.OnPerformQuery(new PerformQueryEventArgs(Stritems, strCriteria,
                 iPageIndex, IsToFirstPage, IsToLastPage));//对当前类的父类的OnPerformQuery方法的引用

        }

        /// <summary>
        /// 列表按钮动作处理【查看、修改、删除】
        /// </summary>
        /// <param name="strAction"></param>
        public override void PerformAction(string strAction)
        {
            base.PerformAction(strAction);
        }

        /// <summary>
        /// 列表按钮动作执行前处理
        /// </summary>
        /// <param name="strAction"></param>
        /// <param name="IsCancel"></param>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // IsCancel is whatever the base sets; nothing here cancels an action.
            base.BeforePerformAction(strAction, out IsCancel);
        }

        /// <summary>
        /// 自定义按钮操作【Custom】
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base runs first for every action; of the custom actions, this override handles
            // only "btnSaveSN".
            base.CustomAction(strAction);

            // These locals receive the outputs of WSSynCaller.Execute by ref; their starting
            // values hold only until that call.
            DataView dvSNUpdate = null;
            DataSet dsSNUpdate = null;
            int iAffected = 0;
            CYSAREX.Data.Contants.enDataProxyError de = CYSAREX.Data.Contants.enDataProxyError.UnKnownError;
            string strErrInfo = "";
            int iRowCount = 0;

            if (strAction == "btnSaveSN")
            {
                //获取本地内存对象UI_Proxy的引用
                SMInvoiceHeader4OutStockList_Result srUIP = this.AdapterResult as SMInvoiceHeader4OutStockList_Result;

                List<DataRow> lstSelected = new List<DataRow>();
                // The empty list created above is replaced by the checked rows read from the
                // result view.
                lstSelected = srUIP.ReadSelectedCheckBox();

                // With nothing checked, the user is told to pick rows and no call is made.
                if (lstSelected.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择需要保存标签数的行");
                    return;
                }

                // Per-detail serial selection state, looked up by OutStockDetailID; it supplies
                // SelectSNQty and the lstAdd and lstDelete code lists.
                DataTable dtSNSelect = srUIP.DVSNSelect.Table;

                // Parameter table for the save call: one row per checked line that has both IDs,
                // carrying the stock counts and two quoted code lists. Column names must match the
                // checked rows' names, because values are copied by name.
                DataTable dt = new System.Data.DataTable("IN");
                dt.Columns.Add("OutStockDetailID", typeof(long));
                dt.Columns.Add("OutStockHeaderNo", typeof(long));
                dt.Columns.Add("OutStcokFrame", typeof(int));
                dt.Columns.Add("OutStcokFan", typeof(int));
                dt.Columns.Add("OutStcokGlass", typeof(int));
                dt.Columns.Add("OutStcokWaist", typeof(int));
                dt.Columns.Add("OutStcokBoard", typeof(int));
                dt.Columns.Add("OutStcokFitting", typeof(int));
                dt.Columns.Add("OutStcokOther", typeof(int));
                dt.Columns.Add("AddSNCodeStr", typeof(string));
                dt.Columns.Add("DeleteSNCodeStr", typeof(string));

                foreach (DataRow drv in lstSelected)
                {
                    // Rows whose header number or detail ID is null or blank are skipped without a
                    // message and are not sent.
                    if (drv["OutStockHeaderNo"] != DBNull.Value && drv["OutStockHeaderNo"].ToString().Trim() != "" && drv["OutStockDetailID"] != DBNull.Value && drv["OutStockDetailID"].ToString().Trim() != "")
                    {
                        long id = Convert.ToInt64(drv["OutStockHeaderNo"]);
                        long detialid = Convert.ToInt64(drv["OutStockDetailID"]);
                        // The detail ID is a long, so the filter needs no quoting, e.g.
                        // "OutStockDetailID = 42".
                        DataRow[] ctl = dtSNSelect.Select("OutStockDetailID = " + detialid);
                        DataRow r = dt.NewRow();
                        r["OutStockDetailID"] = drv["OutStockDetailID"];
                        r["OutStockHeaderNo"] = id;
                        r["OutStcokFrame"] = drv["OutStcokFrame"];
                        r["OutStcokFan"] = drv["OutStcokFan"];
                        r["OutStcokGlass"] = drv["OutStcokGlass"];
                        r["OutStcokWaist"] = drv["OutStcokWaist"];
                        r["OutStcokBoard"] = drv["OutStcokBoard"];
                        r["OutStcokFitting"] = drv["OutStcokFitting"];
                        r["OutStcokOther"] = drv["OutStcokOther"];

                        // Serial codes are checked and attached only when serial management is
                        // enabled; otherwise AddSNCodeStr and DeleteSNCodeStr stay null.
                        if (ApplicationPermission.App_SNManager)
                        {
                            // A single valid row with no selection entry, or with SelectSNQty "0",
                            // aborts the whole save before the remote call, so rows already built
                            // are discarded too.
                            if (ctl.Length == 0 || ctl[0]["SelectSNQty"].ToString().Trim() == "0")
                            {
                                WinFunction.ShowNormalMessage("存在明细行没有关联条码,保存失败");
                                return;
                            }
                            if (ctl.Length > 0)
                            {

                                //保存扫描增加、删除的条码
                                if (ctl[0]["lstAdd"] != DBNull.Value)
                                {

                                    // The code list is stored as an object in the DataRow column
                                    // and read back by cast.
                                    List<string> addSNCode = ctl[0]["lstAdd"] as List<string>;

                                    // Builds a comma-separated list of single-quoted codes,
                                    // skipping empty ones: ["A", "", "B"] gives "'A','B'". If
                                    // every code is empty, "" is stored.
                                    string AddSNCodeStr = "";
                                    foreach (string SNCode in addSNCode)
                                    {

                                        if (SNCode == "")
                                        {
                                            continue;
                                        }

                                        if (AddSNCodeStr != "")
                                        {
                                            AddSNCodeStr = AddSNCodeStr + ",";
                                        }
                                        AddSNCodeStr = AddSNCodeStr + string.Format("'{0}'", SNCode);

                                    }

                                    r["AddSNCodeStr"] = AddSNCodeStr;
                                }
                                if (ctl[0]["lstDelete"] != DBNull.Value)
                                {
                                    // Same quoting as the add list, applied to codes removed
                                    // during scanning.
                                    List<string> delSNCode = ctl[0]["lstDelete"] as List<string>;

                                    string DeleteSNCodeStr = "";
                                    foreach (string SNCode in delSNCode)
                                    {

                                        if (SNCode == "")
                                        {
                                            continue;
                                        }

                                        if (DeleteSNCodeStr != "")
                                        {
                                            DeleteSNCodeStr = DeleteSNCodeStr + ",";
                                        }
                                        DeleteSNCodeStr = DeleteSNCodeStr + string.Format("'{0}'", SNCode);

                                    }
                                    r["DeleteSNCodeStr"] = DeleteSNCodeStr;
                                }
                            }
                        }


                        // Added only inside the ID check, so skipped rows never reach the service.
                        dt.Rows.Add(r);
                    }
                }
                // Marks every row unchanged before the table is sent.
                dt.AcceptChanges();

                // Sends the parameter table with operation code 1022301; affected count, error
                // code and error text come back through the ref arguments.
                WSSynCaller.Execute(1022301, dt, "", ref dvSNUpdate, ref dsSNUpdate, ref iAffected, ref de, ref strErrInfo, ref iRowCount);
                // Reports the outcome from the affected count, error code and text returned above.
                WinFunction.ParseDBReturn(iAffected, de, strErrInfo);
                WinFunction.ShowNormalMessage("保存成功");
                return;
            }

        }


        #region 打印

        /// <summary>
        /// 请求打印数据
        /// </summary>
        /// <param name="args"></param>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // The base fills the report data source first; table 0 is then rebuilt from the result
            // view.
            base.OnRequestReportArgsReady(args);
            List<Int64> HeaderNos = new List<Int64>();
            string str = "";
            using (DataTable gp = args.DataSource.Tables[0])
            {
                foreach (DataRow row in gp.Rows)
                {
                    // Collects header numbers as a comma list for an IN filter; rows 5 and 7 give
                    // "5,7".
                    Int64 HeaderNo = Convert.ToInt64(row["OutStockHeaderNo"]);
                    HeaderNos.Add(HeaderNo);
                    if (!str.Equals(""))
                        str = str + ",";
                    str = str + HeaderNo;
                }
            }
            // With no rows, the data source is left as the base produced it.
            if (!str.Equals(""))
            {
                // ToTable copies the full result data, so filtering the view does not affect the
                // grid.
                using (DataView dv = (((SMInvoiceHeader4OutStockList_Result)this.AdapterResult).ReadDataSource()).ToTable().DefaultView)
                {
                    #region【1】 出库单头数据
                    // Keeps only rows whose header number was in the original report rows, e.g.
                    // "OutStockHeaderNo in (5,7)".
                    dv.RowFilter = "OutStockHeaderNo in (" + str + ")";
                    DataTable gp1 = args.DataSource.Tables[0];
                    // Table 0 is emptied and refilled; ImportRow copies values into columns
                    // matched by name.
                    gp1.Rows.Clear();
                    foreach (DataRowView row in dv)
                    {
                        gp1.ImportRow(row.Row);
                    }
                    #endregion

                    return;
                }
            }
        }


        /// <summary>
        /// 读取结果配置数据
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            //使用基类的方法初始化列数据
            base.OnGetResultConfigData(args);

            //使用帮助类的方法订制的列
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);

        }

        /// <summary>
        /// 查询条件初始化
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            // Base criteria fields come first, and the helper adds the door-parameter criteria on
            // top of them.
            base.OnGetCriteriaConfigData(args);//调用父类的初始化操作

            //使用帮助类的方法查询条件
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);

        }

        /// <summary>
        /// 客户选择页面的查询条件初始化
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            // Same order for the customer selection page: base setup, then the helper's criteria.
            base.OnGetCriteriaProjectData(args);//调用父类的初始化操作

            //使用帮助类的方法查询条件
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);

        }

        /// <summary>
        /// 初始化客户选择页面的显示列
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            //先加入基类的字段
            base.OnGetOverviewFields(e);

            //在加入编辑页面需要的字段
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
        #endregion

        #region 编辑页面

        /// <summary>
        /// 获取按钮UI信息
        /// </summary>
        /// <param name="args"></param>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // The id is replaced only when the key already exists; a missing key is not added.
            // This runs before the base creates the page so the page gets the new id.
            if (args.PageParms.ContainsKey("_BizObjID"))
            {
                //硬件入库单配比操作
                args.PageParms["_BizObjID"] = "10222";
            }
            base.OnUICreateEdit(args);//对当前类的父类的OnUICreateEdit方法的引用
        }

        /// <summary>
        /// Invokes the page object to display the edit page.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // Forces a dialog only when the tab application style is off; otherwise the base
            // decides.
            if (!PageCommon.SettingHelper.TSUseTabAppStyle)
            {
                args.ShowInDialog = true;
            }
            // The close handler is attached before the base shows the page, so it is in place once
            // the page is displayed.
            args.EditPage.SWClosePage += new EventHandler(this.savepage_FormClosing);
            base.OnUIShowEdit(args);//对当前类的父类的OnUIShowEdit方法的引用
        }
        #endregion

        #region 若窗体关闭执行方法
        /// <summary>
        /// Runs when an edit page closes: if it is an IPageApp with dirty data, the list is
        /// re-queried. Errors are passed to DealWithError instead of escaping the close event.
        /// </summary>
        private void savepage_FormClosing(object sender, EventArgs e)
        {
            try
            {
                if (sender is IPageApp)
                {
                    if (((IPageApp)sender).IsDataDirty)
                    {
                        this.PerformQuery4Refresh();
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        #endregion

    }
    #endregion

}
