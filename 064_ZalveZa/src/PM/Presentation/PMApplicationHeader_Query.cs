/*
 * Drives a query page over application headers: it forwards paging queries to the base class and
 * handles toolbar actions by name. Three add actions open a new bill page with a fixed business
 * object ID and ApplicationType. Each also subscribes to that page's dirty event, so this list
 * re-queries when the page changes data. The status actions (delete, approve, unapprove, complete,
 * uncomplete, cancel) copy the ApplicationNo of each selected grid row into a one-column table.
 * They send that table to ExecuteProgress.ExecuteNewLog with 20102 and a code specific to the
 * action, then re-run the query. Line close and reopen first group the selected detail rows per
 * ApplicationNo, then make the same call; LineClose reads the result adapter field that
 * CustomAction sets before calling it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Factory;
using ZalveZa.Adapter;
using ZalveZa.DictionaryHelper;
using ZalveZa.PageCommon;
using ZalveZa.Helper;

namespace ZalveZa.PM.Presentation
{
	/// <summary>
	/// Query page for application headers that takes its paging, PageParms, result adapter, PKey
	/// and log settings from PresentationQueryPerm.
	/// </summary>
	public class PMApplicationHeader_Query : PresentationQueryPerm
	{
	    /// <summary>
	    /// Adds no setup of its own, so the typed adapter field stays null until CustomAction first
	    /// runs.
	    /// </summary>
	    public PMApplicationHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

        /// <summary>
        /// Typed view of AdapterResult, set on the first CustomAction call and reused afterwards;
        /// LineClose depends on it, which holds because CustomAction is its only caller.
        /// </summary>
        private ZalveZa.PM.Adapter.PMApplicationHeader_Result ad4PMApplicationHeader_Result;

        /// <summary>
        /// Unpacks the criteria strings, target page index and first/last page flags from the
        /// incoming arguments, then builds a new argument object from them for the base query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            bool isFirstPage = false;
            bool isLastPage = false;

                string FieldsCriteria = (string)e.FieldsCriteria;
                string GridCriteria = (string)e.GridCriteria;

                int toPageIndex = e.ToPageIndex;
                isFirstPage = e.ToFirstPage;
                isLastPage = e.ToLastPage;
            // The values passed are the same five read from e, so paging behaves as in the base
            // class.
            base.OnPerformQuery(new PerformQueryEventArgs(FieldsCriteria, GridCriteria, toPageIndex, isFirstPage, isLastPage));
		}

        /// <summary>
        /// Dispatches on the action name; a name that matches no branch does nothing beyond the
        /// base call.
        /// </summary>
        protected override void CustomAction(string strAction)
		{
            // The base handler runs first for every action, including those handled below.
            base.CustomAction(strAction);
            // Cache the adapter once; later calls reuse the same instance.
            if (ad4PMApplicationHeader_Result == null)
            {
                ad4PMApplicationHeader_Result = this.AdapterResult as ZalveZa.PM.Adapter.PMApplicationHeader_Result;
            }
			// Shared target table for the status actions; only one branch runs per call, so its
			// ApplicationNo column is added once.
			DataTable dt = new DataTable();
            string ModuleLog=String.Empty;
            string BillName = String.Empty;
            // The module log name comes from the _ModuleLog page parameter when present, else from
            // a fixed default bill name; it goes to the opened bill pages and to every
            // ExecuteNewLog call.
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                BillName = this.PageParms["_ModuleLog"];
            }
            else
            {
                BillName = "供应链_采购申请单";
            }
            ModuleLog = BillName;
            // PKeyName stays empty and is passed as such to ExecuteNewLog; dSet and dView only
            // serve as its out targets.
            string PKeyName = String.Empty;
            System.Data.DataSet dSet = null;
            System.Data.DataView dView = null;
            if (strAction == "btnAddMeterial") //新增领料申请
            {
                // Key/value pairs in order: page type, add status, business object 20102,
                // ApplicationType 1 and the module log name; the glass and fitting branches differ
                // only in object ID (20106, 20108) and ApplicationType (2, 3).
                string[] openUrlParams = new string[] {
                    ((int)WebFormDic.type).ToString(),WebFormDic._PageStatus,WebFormDic._Add,
                    WebFormDic._BizObjID,"20102",
                    "ApplicationType","1",
                    "_ModuleLog",ModuleLog
                    };
                UIBill frm = (UIBill)RequestPage.GetPageByURLParams(openUrlParams);
                // Re-query this list whenever the opened bill reports changed data, so new
                // applications show up without a manual refresh.
                frm.PageDataDirty += new EventHandler(_PageDataDirty);
                SettingHelper.ShowPage4TabApp(frm);
            }
            else if (strAction == "btnAddGlass") //新增玻璃申请
            {
                string[] openUrlParams = new string[] {
                    ((int)WebFormDic.type).ToString(),WebFormDic._PageStatus,WebFormDic._Add,
                    WebFormDic._BizObjID,"20106",
                    "ApplicationType","2",
                    "_ModuleLog",ModuleLog
                    };
                UIBill frm = (UIBill)RequestPage.GetPageByURLParams(openUrlParams);
                frm.PageDataDirty += new EventHandler(_PageDataDirty);
                SettingHelper.ShowPage4TabApp(frm);
            }
            else if (strAction == "btnAddFitting") //新增配件申请
            {
                string[] openUrlParams = new string[] {
                    ((int)WebFormDic.type).ToString(),WebFormDic._PageStatus,WebFormDic._Add,
                    WebFormDic._BizObjID,"20108",
                    "ApplicationType","3",
                    "_ModuleLog",ModuleLog
                    };
                UIBill frm = (UIBill)RequestPage.GetPageByURLParams(openUrlParams);
                frm.PageDataDirty += new EventHandler(_PageDataDirty);
                SettingHelper.ShowPage4TabApp(frm);
            }
            else if (strAction == "btnDelete")  //删除数据行
            {
                // Only deletion asks for confirmation; any answer other than Yes ends the action
                // without a message.
                if (WinFunction.ShowConfirmMessage("确认删除该申请单，是否继续？") == DialogResult.Yes)
                {
                    // ReadMultiSelect gives the selected grid rows; a null result and an empty one
                    // both show the same error and send nothing.
                    DataTable dtSelected = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
                    if (dtSelected != null)
                    {
                        if (dtSelected.Rows.Count > 0)
                        {
                            // Only ApplicationNo is copied, so the call receives one long per
                            // selected row; for example, selecting applications 100 and 101 gives
                            // a two-row table.
                            dt.Columns.Add("ApplicationNo", typeof(long));

                                foreach (DataRow dr in dtSelected.Rows)
                                {
                                    DataRow row = dt.NewRow();
                                    row["ApplicationNo"] = dr["ApplicationNo"];
                                    dt.Rows.Add(row);
                                }
                                // AcceptChanges marks the built rows as Unchanged before the table
                                // is handed over.
                                dt.AcceptChanges();
                                // Sends the keys with object 20102 and code 2010202 for this
                                // branch; the other header branches differ only in this code,
                                // running 2010203 to 2010207.
                                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, 2010202, dt, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                                // Re-query so the grid shows the state after the call.
                                PerformQuery();
                        }
                        else
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                }
            }
            else if (strAction == "btnApprove")
            {
                // Approve repeats the delete steps without a confirmation prompt and with code
                // 2010203.
                DataTable DelApplicationTarget = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
                if (DelApplicationTarget != null)
                {
                    if (DelApplicationTarget.Rows.Count > 0)
                    {
                        dt.Columns.Add("ApplicationNo", typeof(long));

                            foreach (DataRow drrow in DelApplicationTarget.Rows)
                            {
                                DataRow row = dt.NewRow();
                                row["ApplicationNo"] = drrow["ApplicationNo"];
                                dt.Rows.Add(row);
                            }
                            dt.AcceptChanges();
                            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, 2010203, dt, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                            PerformQuery();
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
            }
            else if (strAction == "btnUnApprove")
            {
                // Unapprove follows the same steps with code 2010204.
                DataTable dt1 = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
                if (dt1 != null)
                {
                    if (dt1.Rows.Count > 0)
                    {
                        dt.Columns.Add("ApplicationNo", typeof(long));

                            foreach (DataRow drrow in dt1.Rows)
                            {
                                DataRow row = dt.NewRow();
                                row["ApplicationNo"] = drrow["ApplicationNo"];
                                dt.Rows.Add(row);
                            }
                            dt.AcceptChanges();
                            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, 2010204, dt, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                            PerformQuery();
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
            }
            else if (strAction == "btnComplete")
            {
                // Complete follows the same steps with code 2010205.
                DataTable dt2 = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
                if (dt2 != null)
                {
                    if (dt2.Rows.Count > 0)
                    {
                        dt.Columns.Add("ApplicationNo", typeof(long));

                            foreach (DataRow drrow in dt2.Rows)
                            {
                                DataRow row = dt.NewRow();
                                row["ApplicationNo"] = drrow["ApplicationNo"];
                                dt.Rows.Add(row);
                            }
                            dt.AcceptChanges();
                            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, 2010205, dt, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                            PerformQuery();
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
            }
            else if (strAction == "btnUnComplete")
            {
                // Uncomplete follows the same steps with code 2010206.
                DataTable dt3 = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
                if (dt3 != null)
                {
                    if (dt3.Rows.Count > 0)
                    {
                        dt.Columns.Add("ApplicationNo", typeof(long));

                            foreach (DataRow drrow in dt3.Rows)
                            {
                                DataRow row = dt.NewRow();
                                row["ApplicationNo"] = drrow["ApplicationNo"];
                                dt.Rows.Add(row);
                            }
                            dt.AcceptChanges();
                            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, 2010206, dt, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                            PerformQuery();
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
            }
            else if (strAction == "btnCancel")
            {
                // Cancel follows the same steps with code 2010207.
                DataTable dt4 = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
                if (dt4 != null)
                {
                    if (dt4.Rows.Count > 0)
                    {
                        dt.Columns.Add("ApplicationNo", typeof(long));

                            foreach (DataRow drrow in dt4.Rows)
                            {
                                DataRow row = dt.NewRow();
                                row["ApplicationNo"] = drrow["ApplicationNo"];
                                dt.Rows.Add(row);
                            }
                            dt.AcceptChanges();
                            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, 2010207, dt, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                            PerformQuery();
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
            }
            else if (strAction == "LineClose")
            {
                // Line close and reopen act on detail rows, so they go through LineClose, which
                // groups the rows per application before sending.
                LineClose("LineClose");
            }
            else if (strAction == "LineUnClose")
            {
                LineClose("LineUnClose");
            }
        }

        /// <summary>
        /// Groups the selected detail rows by ApplicationNo, sends one row per application carrying
        /// its joined detail IDs, and then re-queries.
        /// </summary>
        private void LineClose(string strAction)
        {
            int ModuleStatusID = 0;
            DataTable dt = (ad4PMApplicationHeader_Result as AdapterResultGrid).ReadMultiSelect();
            string PKeyName = String.Empty;
            string BillName = String.Empty;
            System.Data.DataSet dSet = null;
            System.Data.DataView dView = null;
            // Same module log rule as CustomAction: the page parameter if present, else the fixed
            // default.
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                BillName = this.PageParms["_ModuleLog"];
            }
            else
            {
                BillName = "供应链_采购申请单";
            }
            string ModuleLog = BillName;
            // Any action other than LineClose maps to 2010209; the callers pass only LineClose or
            // LineUnClose.
            if (strAction == "LineClose")
            {
                ModuleStatusID = 2010208;
            }
            else
                ModuleStatusID = 2010209;
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    DataTable dts = new DataTable();
                    // Two columns: the application key and a list of its selected detail IDs, each
                    // followed by a comma.
                    dts.Columns.Add("ApplicationNo", typeof(long));
                    dts.Columns.Add("ApplicationDetailIDStr", typeof(string));

                        foreach (DataRow dr in dt.Rows)
                        {
                            DataRow[] row;
                            // Looks for an existing group with a filter expression built from the
                            // row's ApplicationNo, compared against the long column.
                            row = dts.Select("ApplicationNo = " + dr["ApplicationNo"].ToString());
                            if (row.Length > 0)
                            {
                                // Append to the existing group; for example, selections (100, 5),
                                // (100, 7) and (101, 9) end as (100, "5,7,") and (101, "9,").
                                row[0]["ApplicationDetailIDStr"] += dr["ApplicationDetialID"] + ",";
                            }
                            else
                            {
                                DataRow add = dts.NewRow();
                                // On a new row the column is still DBNull, which concatenates as
                                // empty, so the first ID gives, for example, "5,"; every ID keeps
                                // a trailing comma.
                                add["ApplicationDetailIDStr"] += dr["ApplicationDetialID"] + ",";
                                add["ApplicationNo"] = dr["ApplicationNo"];
                                dts.Rows.Add(add);
                            }

                        }
                        dts.AcceptChanges();
                        // Same call as the header actions, but with the grouped table and the
                        // close or reopen code.
                        ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20102, ModuleStatusID, dts, "", "", ModuleLog,PKeyName,this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dSet, out dView);
                        PerformQuery();                    
                    
                }
                else
                {
                    // Both an empty selection and a null one end here, with the same message as
                    // the header actions and no call made.
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
            }
            else
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
        }

        /// <summary>
        /// Attached to each bill page opened by the add actions; it refreshes through
        /// PerformQuery4Refresh rather than PerformQuery.
        /// </summary>
        private void _PageDataDirty(object sender, EventArgs e)
        {
            PerformQuery4Refresh();
        }

    }
}
