/*
 * Runs a query page over fax send tasks. It joins an extra filter onto the grid criteria and
 * forces the first query to return nothing. It also handles three actions. The resend and delete
 * actions read the IsReSendFax and IsDelete flags from the grid's current data source. They pass
 * the chosen task IDs to operations 320002 and 320004, then query again so the grid shows the
 * change. The balance action calls query 320001 and shows the returned balance.
 */
using System;
using System.Linq;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.Data;
using System.Data;

namespace ZalveZa.SM.Presentation
{
    public class FCSendFax_Query : ZalveZa.Presentation.PresentationQuery
    {
        public FCSendFax_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// True until the first OnPerformQuery call gets past the base query, so the page opens
        /// without loading tasks.
        /// </summary>
        private bool _IsFirstQuery = true;

        //任务管理专用条件
        public string CriteriaFilter { get; set; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Starts from the grid's own criteria; FieldsCriteria is passed on unchanged.
            string _GridCriteria = e.GridCriteria;

            // The filter is wrapped in parentheses so an OR inside it stays grouped: grid "A=1"
            // with filter "B=2 or C=3" gives "A=1 and (B=2 or C=3)".
            if (CriteriaFilter != "")
            {
                if (_GridCriteria != "")
                {
                    _GridCriteria = _GridCriteria + " and ";
                }
                _GridCriteria = _GridCriteria + "(" + CriteriaFilter + ")";
            }

            // Replaces everything built above with an always-false condition, so the first call
            // returns no rows.
            if (_IsFirstQuery)
            {
                _GridCriteria = "1<>1";
            }

            // A new args object carries the combined criteria together with the original paging
            // values.
            PerformQueryEventArgs eNew = new PerformQueryEventArgs(e.FieldsCriteria, _GridCriteria,
                e.ToPageIndex, e.ToFirstPage, e.ToLastPage);

            base.OnPerformQuery(eNew);
            // Cleared only after the base query returns; if that call throws, the next query is
            // still forced empty.
            _IsFirstQuery = false;
        }

        protected override void CustomAction(string strAction)
        {
            // Base handling runs first for every action, including the ones handled below.
            base.CustomAction(strAction);
            if (strAction == "btnUserInfo")
            {
                ShowUserBalance();
                return;
            }
            #region 联表重传
            if (strAction == "btnReSendFax")
            {
                // Works on a table copy of the grid's current view, so selection uses the flag
                // values as they stand in the displayed data.
                using (DataTable DataInfo = ((DataView)AdapterResult.ReadDataSource()).ToTable())
                {
                    DataSet ResultDataSet;
                    DataView ResultDataView;

                    // Each flagged row becomes one parameter row that pairs its
                    // FCSendFaxTaskHeaderID, as the source ID, with its ClientTaskID.
                    DataRow [] SelectArr= ((DataRow[])DataInfo.Select("IsReSendFax=1"));
                    DataTable parameterDt = new DataTable("IN");
                    parameterDt.Columns.Add("SourceFCSendFaxTaskHeaderID", typeof(long));
                    parameterDt.Columns.Add("ClientTaskID", typeof(long));

                    for (int i = 0; i < SelectArr.Length; i++)
                    {
                        DataRow Row = parameterDt.NewRow();
                        Row["SourceFCSendFaxTaskHeaderID"] = SelectArr[i]["FCSendFaxTaskHeaderID"];
                        Row["ClientTaskID"] = SelectArr[i]["ClientTaskID"];
                        parameterDt.Rows.Add(Row);
                        parameterDt.AcceptChanges();
                    }
                    // With no flagged rows nothing is sent and the grid is not queried again.
                    if (parameterDt.Rows.Count > 0)
                    {
                        // The result set and view returned here are not read afterwards.
                        ExecuteProgress.Execute(320002, parameterDt, "ClientTaskID", "传真任务", out ResultDataSet, out ResultDataView);
                        this.PerformQuery();
                    }
                }
            }
            else if (strAction == "btnDelSendFax")
            {
                using (DataTable DataInfo = ((DataView)AdapterResult.ReadDataSource()).ToTable())
                {
                    DataRow [] SelectArr= ((DataRow[])DataInfo.Select("IsDelete=1"));

                    DataTable parameterDt = new DataTable("IN");
                    // The delete call takes a single parameter row whose DTRemove column holds a
                    // whole table of task IDs.
                    parameterDt.Columns.Add("DTRemove", typeof(DataTable));

                    DataTable RemoveDataTable = new DataTable();
                    RemoveDataTable.Columns.Add("FCSendFaxTaskHeaderID", typeof(long));
                    for (int i = 0; i < SelectArr.Length; i++)
                    {
                        DataRow Row = RemoveDataTable.NewRow();
                        Row["FCSendFaxTaskHeaderID"] = SelectArr[i]["FCSendFaxTaskHeaderID"];
                        RemoveDataTable.Rows.Add(Row);
                    }
                    RemoveDataTable.AcceptChanges();
                    DataRow Dr = parameterDt.NewRow();
                    Dr["DTRemove"] = RemoveDataTable;
                    parameterDt.Rows.Add(Dr);
                    parameterDt.AcceptChanges();
                    // This is always true because one row was just added, so the delete call runs
                    // even when no row is flagged, with an empty ID table.
                    if (parameterDt.Rows.Count > 0)
                    {
                        int returnValue = 0;
                        CYSAREX.Data.Contants.enDataProxyError ErrFlag = default(CYSAREX.Data.Contants.enDataProxyError);
                        string ErrMsg = "";
                        int OutValue = 0;
                        DataView ResultDataView = null;
                        DataSet DtStructDS = null;
                        //执行过程
                        WSSynCaller.Execute(320004, parameterDt, "", ref ResultDataView, ref DtStructDS, ref returnValue, ref ErrFlag, ref ErrMsg, ref OutValue);
                        // The return code, error flag and message from the call go to
                        // ParseDBReturn before the grid reloads.
                        WinFunction.ParseDBReturn(returnValue, ErrFlag, ErrMsg);
                        this.PerformQuery();
                    }
                }
            }
            #endregion
        }

        private void ShowUserBalance()
        {
            DataView dvBalance = null;
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("UserName", typeof(string));
            dt.Columns.Add("LDC", typeof(string));
            dt.Columns.Add("FaxNumber", typeof(string));
            dt.Columns.Add("Balance", typeof(decimal));
            DataRow Dr = dt.NewRow();
            dt.Rows.Add(Dr);
            dt.AcceptChanges();
            dvBalance = (DataView)ExecuteProgress.ExecuteSPQuery(320001, dt);
            // A null view shows no message; an empty view or a null balance shows the retry
            // message.
            if (dvBalance != null)
            {
                if (dvBalance.Count > 0)
                {
                    if (dvBalance[0]["@Balance"] != System.DBNull.Value)
                    {
                        WinFunction.ShowNormalMessage("用户余额为：" + Convert.ToDecimal(dvBalance[0]["@Balance"]).ToString("0.00"));
                        return;
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("查询余额发生异常，请稍后再试！");
                        return;
                    }
                }
                else
                {
                    WinFunction.ShowNormalMessage("查询余额发生异常，请稍后再试！");
                    return;
                }
            }
        }
    }
}
