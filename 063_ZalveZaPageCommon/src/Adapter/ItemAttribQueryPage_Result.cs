/*
 * Provides the result grid for the item attribute query and builds a status-line text for the
 * selected row. When the current cell changes, grdMain_CurrentCellChanged raises
 * ShowStatusMessageEvent so a subscriber can cancel. If nothing cancels, it queues
 * SetStatusMessage with BeginInvoke, passing the row index. SetStatusMessage reads the item code,
 * the item name and up to three attribute columns whose column names come from a lookup that
 * GetItemAttrib runs once and caches in ItemAttribName. A separate cell-prompt handler writes
 * fixed TreeType and NCodeClassID values into the prompt parameters, chosen by column, and every
 * handler sends exceptions to WinFunction.DealWithError.
 */
namespace ZalveZa.PageCommon.Adapter
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.UIControl;
    using ZalveZa.UIBase;
    using ZalveZa.Helper;
    using ZalveZa.Data;
    
    #endregion
     
    /// <summary> 项目属性查询Page的结果界面 </summary>
    public class ItemAttribQueryPage_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        public ItemAttribQueryPage_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary> 状态行消息 </summary>
        public event ShowStatusMessageHandler ShowStatusMessageEvent;

        /// <summary> 是否有状态行消息提示 </summary>
        public bool IsShowStatusMessage { set { _IsShowStatusMessage = value; } }

        /// <summary> 是否显示状态行消息 </summary>
        private bool _IsShowStatusMessage;

        /// <summary> 项目属性名称数据 </summary>
        private DataView ItemAttribName;

        /// <summary> 异步调用委托 </summary>
        private delegate void detCallFromThread(int rowIndex);

        #region grdMain_KeyDown
        /// <summary>
        /// 结果集按键处理
        /// </summary>
        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion grdMain_KeyDown

        #region CellPromptParmsNeed

        /// <summary>
        /// 提示代码值存在哪个参数中
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
            try
            {
                // The case is chosen by the column's DataPropertyName, the bound data field, not
                // by its Name. For example, a column bound to ItemAttrib5 ends with TreeType "5"
                // and NCodeClassID "2017".
                string sColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (sColumnName.Equals("ItemAttrib4"))
                {
                    // ContainsKey is checked first so Add is used only for a missing key and an
                    // entry already present is overwritten through the indexer instead of being
                    // added a second time.
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";

                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "1008");
                    else
                        e.PageParms["NCodeClassID"] = "1008";
                }

                if (sColumnName.Equals("ItemAttrib5"))
                {
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";

                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "2017");
                    else
                        e.PageParms["NCodeClassID"] = "2017";
                }

                if (sColumnName.Equals("ItemAttrib6"))
                {
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";

                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "2069");
                    else
                        e.PageParms["NCodeClassID"] = "2069";
                }

                // Every branch sets TreeType to "5" and differs only in NCodeClassID. A column
                // matching none of these names leaves PageParms untouched.
                if (sColumnName == "Description")
                {
                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "1019");
                    else
                        e.PageParms["NCodeClassID"] = "1019";

                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";
                }

                // The name column and the code column of the charge share the same class id "8",
                // so prompting from either one gives the same parameters.
                if (sColumnName == "ChargeNCodeName" || sColumnName == "ChargeNCode")
                {
                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "8");
                    else
                        e.PageParms["NCodeClassID"] = "8";

                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an out-of-range ColumnIndex, is handed to DealWithError and
                // not rethrown.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion CellPromptParmsNeed

        #region grdMain_SearchInfo
        /// <summary>
        /// 处理结果集列的搜索信息
        /// </summary>
        private void grdMain_SearchInfo(object sender, SearchInfoArgs args)
        {
           
        
        }
        #endregion

        #region OnShowStatusMessageEvent
        /// <summary> 状态行呼出 </summary>
        protected virtual void OnShowStatusMessageEvent(StatusMessageArgs args)
        {
            // The event is raised only when at least one handler is attached. Handlers receive
            // this adapter as sender and can set Cnacel on the arguments to stop the default
            // status text.
            if (ShowStatusMessageEvent != null)
            {
                ShowStatusMessageEvent(this, args);
            }
        }
        #endregion OnShowStatusMessageEvent

        #region grdMain_CurrentCellChanged  实现结果界面当前行改变事件 显示状态行
        /// <summary>  实现结果界面当前行改变事件 显示状态行 OnShowStatusMessageEvent </summary>
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            StatusMessageArgs s = null;

            try
            {
                // CurrentRow is null when the grid has no current cell, for example while it is
                // empty, and then no event is raised and nothing is queued.
                DataGridViewRow dr = this.grdMain.CurrentRow;
                if (dr == null)
                {
                    return;
                }
                // The arguments start with an empty message and false, so Cnacel stays false
                // unless a subscriber changes it.
                s = new StatusMessageArgs("", false);

                this.OnShowStatusMessageEvent(s);

                // When not cancelled, SetStatusMessage is queued with BeginInvoke and gets only
                // the row index. It runs after this handler returns, so it rechecks that index
                // against the rows present at that time.
                if (s.Cnacel)
                {
                    return;
                }

                //执行异步线程或者编辑框的处理
                this.grdMain.BeginInvoke(new detCallFromThread(SetStatusMessage), new object[] { dr.Index });
            }
            catch (Exception ea)
            {
                // Errors from subscribers or from queuing the call are reported here and the
                // status line is left as it was.
                WinFunction.DealWithError(ea);
            }
        }
        #endregion grdMain_CurrentCellChanged

        #region SetStatusMessage
        /// <summary>
        /// 行中选中列的显示（状态行的消息）
        /// </summary>
        private void SetStatusMessage(int rowIndex)
        {
            try
            {
                // The captured index may no longer be valid by the time the queued call runs, so a
                // negative index, an empty grid or an index at or past Rows.Count ends the call
                // quietly.
                if (rowIndex < 0 || this.grdMain.Rows.Count <= 0)
                {
                    return;
                }
                if (this.grdMain.Rows.Count <= rowIndex)
                {
                    return;
                }
                DataGridViewRow currentRow = this.grdMain.Rows[rowIndex];
                if (currentRow != null)
                {
                    // The message stays empty when the flag is off or either item column is
                    // missing, and an empty string is then passed to ShowStatusMessage.
                    string statusMessage = "";


                    // All three conditions are required: IsShowStatusMessage must have been set to
                    // true, and the grid must contain both the ItemNCode and ItemNCodeName
                    // columns.
                    if (this._IsShowStatusMessage && this.grdMain.Columns.Contains("ItemNCode") && this.grdMain.Columns.Contains("ItemNCodeName"))
                    {
                        // Null and DBNull both become "". TrimEnd with an empty char array removes
                        // trailing white space.
                        string NCODE = currentRow.Cells["ItemNCode"].Value != null && currentRow.Cells["ItemNCode"].Value != System.DBNull.Value ? currentRow.Cells["ItemNCode"].Value.ToString().TrimEnd(new char[] { }) : "";
                        // A blank item code returns before ShowStatusMessage is called, so the
                        // status line keeps whatever text it showed before.
                        if ("".Equals(NCODE))
                        {
                            return;
                        }
                        // An empty name is still used, giving text such as "物料(A01-)".
                        string NCODENAME = currentRow.Cells["ItemNCodeName"].Value != null && currentRow.Cells["ItemNCodeName"].Value != System.DBNull.Value ? currentRow.Cells["ItemNCodeName"].Value.ToString().TrimEnd(new char[] { }) : "";


                        // The first call runs the lookup query and later calls reuse the cached
                        // view.
                        DataView view = this.GetItemAttrib();

                        string ItemAttrib1Name = "";
                        string ItemAttrib2Name = "";
                        string ItemAttrib3Name = "";
                        // Each lookup row maps ParmCodeContent "1", "2" or "3" to a grid column
                        // name. If several rows share a value the last one wins, and a value with
                        // no row leaves that name empty.
                        foreach (DataRowView drv in view)
                        {
                            if (drv["ParmCodeContent"].ToString().TrimEnd(new char[] { }).Equals("1"))
                            {
                                ItemAttrib1Name = drv["ColumnName"].ToString().TrimEnd(new char[] { });
                            }
                            else if (drv["ParmCodeContent"].ToString().TrimEnd(new char[] { }).Equals("2"))
                            {
                                ItemAttrib2Name = drv["ColumnName"].ToString().TrimEnd(new char[] { });
                            }
                            else if (drv["ParmCodeContent"].ToString().TrimEnd(new char[] { }).Equals("3"))
                            {
                                ItemAttrib3Name = drv["ColumnName"].ToString().TrimEnd(new char[] { });
                            }

                        }


                        // For code "A01" and name "Steel" this gives "物料(A01-Steel)", and each
                        // attribute found below appends a comma and its text.
                        statusMessage = "物料(" + NCODE + "-" + NCODENAME + ")";
                        // A blank cell becomes "无" and is appended as is. Any other value must
                        // convert with Convert.ToDecimal or the catch below reports the error and
                        // no message is shown. For example, "2.500" becomes 2.500m, and the format
                        // "#.#########" drops the trailing zeros, so ",2.5" is appended.
                        if (this.grdMain.Columns.Contains(ItemAttrib1Name) && currentRow.Cells[ItemAttrib1Name].Value != null)
                        {
                            string ItemAttrib1 = (currentRow.Cells[ItemAttrib1Name].Value.ToString().TrimEnd(new char[] { }) != "" ? currentRow.Cells[ItemAttrib1Name].Value.ToString().TrimEnd(new char[] { }) : "无");
                            if (!"".Equals(ItemAttrib1) && !"无".Equals(ItemAttrib1))
                            {
                                string ItemAttrib11 = Convert.ToDecimal(ItemAttrib1).ToString("#.#########");
                                statusMessage = statusMessage + "," + ItemAttrib11;
                            }
                            else if ("无".Equals(ItemAttrib1))
                            {
                                statusMessage = statusMessage + "," + ItemAttrib1;
                            }
                        }
                        // Attribute 2 follows the same rules as attribute 1: blank gives ",无", and
                        // a numeric value such as "10.0" is appended as ",10".
                        if (this.grdMain.Columns.Contains(ItemAttrib2Name) && currentRow.Cells[ItemAttrib2Name].Value != null)
                        {
                            string ItemAttrib2 = (currentRow.Cells[ItemAttrib2Name].Value.ToString().TrimEnd(new char[] { }) != "" ? currentRow.Cells[ItemAttrib2Name].Value.ToString().TrimEnd(new char[] { }) : "无");
                            if (!"".Equals(ItemAttrib2) && !"无".Equals(ItemAttrib2))
                            {
                                string ItemAttrib21 = Convert.ToDecimal(ItemAttrib2).ToString("#.#########");
                                statusMessage = statusMessage + "," + ItemAttrib21;
                            }
                            else if ("无".Equals(ItemAttrib2))
                            {
                                statusMessage = statusMessage + "," + ItemAttrib2;
                            }
                        }
                        // Attribute 3 is not converted to a number, so a value such as "Red" is
                        // appended as ",Red" and a blank one as ",无".
                        if (this.grdMain.Columns.Contains(ItemAttrib3Name) && currentRow.Cells[ItemAttrib3Name].Value != null)
                        {
                            string ItemAttrib3 = (currentRow.Cells[ItemAttrib3Name].Value.ToString().TrimEnd(new char[] { }) != "" ? currentRow.Cells[ItemAttrib3Name].Value.ToString().TrimEnd(new char[] { }) : "无");

                            statusMessage = statusMessage + "," + ItemAttrib3;
                        }
                    }
                    // The text goes to RequestPage.ShowStatusMessage with the Normal type and not
                    // through ShowStatusMessageEvent.
                    RequestPage.ShowStatusMessage(statusMessage, StatusMessageType.Normal);
                }
            }
            catch (Exception ea)
            {
                WinFunction.DealWithError(ea);
            }


        }
        #endregion SetStatusMessage

        #region GetItemAttrib
        /// <summary>
        /// 项目属性名称
        /// </summary>
        /// <returns></returns>
        private DataView GetItemAttrib()
        {
            // The query runs only while the cache is null, so a successful result is fetched once
            // per instance and a null result is queried again on the next call.
            if (this.ItemAttribName == null)
            {
                int iRow = 0;
                enDataProxyError DBError = enDataProxyError.None;
                string sErrorMsg = "";
                // Only the ParmCodeContent and ColumnName fields are requested, and the filter
                // keeps just the values 1, 2 and 3 that SetStatusMessage maps to the three
                // attributes.
                string sFiltString = "ParmCodeContent,ColumnName";
                ItemAttribName = WSSynCaller.GetOnePage(false, 34900,
                    sFiltString, "ParmCodeContent in (1,2,3)", ref iRow, ref DBError, ref sErrorMsg);
                // The row count, error code and message from the call are passed to ParseDBReturn
                // before the view is cached and returned.
                WinFunction.ParseDBReturn(iRow, DBError, sErrorMsg);
            }
            return this.ItemAttribName;
        }
        #endregion GetItemAttrib

        #region OnGridSetDataSource
        /// <summary>
        /// 结果界面绑定的数据集
        /// </summary>
        /// <param name="dvResult">结果集数据源</param>
        /// <param name="iToPageIndex">当前显示的页数码</param>
        /// <param name="iPageTotalCount">总页数</param>
        /// <param name="lstAggregateAddColumns">结果集里面需要添加汇总行</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // Binding, paging and adding the aggregate columns are left entirely to the base
            // class, and nothing is added before or after that call.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        #endregion OnGridSetDataSource

    }
}
