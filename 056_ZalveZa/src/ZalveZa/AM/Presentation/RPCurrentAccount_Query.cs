/*
 * Query screen for the current-balance report, built on PresentationQuery's overridable hooks. It
 * adds an IsDisplay column to query results and records a preview flag from custom actions. For
 * business objects 839, 840, 868 and 876 it also extends the result column configuration with one
 * DoorParm_<id> column per door parameter. Those parameters come from one remote page call
 * (34900), cached in mDoorParmView. GetView separately calls remote procedure 85201 once per BOM
 * header ID and merges the returned rows into a single view.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;

namespace ZalveZa.AM.Presentation
{
    /// <summary>
    /// 【当前结余报表】报表查询
    /// </summary>
    public partial class RPCurrentAccount_Query : PresentationQuery
    {
        /// <summary>
        /// Set to 1 by the btnPreViewAccount action and to 0 by Preview; any other action leaves it
        /// unchanged.
        /// </summary>
        private int IsPreView;

        /// <summary>
        /// Door parameter list, fetched on the first GetDoorParmView call and reused for the rest
        /// of the form's lifetime.
        /// </summary>
        private DataView mDoorParmView;

        #region 事件处理

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            // Checked first because DataColumnCollection.Add throws when a column of that name
            // already exists, for example when the table arrives with IsDisplay already present.
            if (args.ResultData.Table.Columns.Contains("IsDisplay") == false)
                args.ResultData.Table.Columns.Add("IsDisplay", typeof(string));
        }
        #endregion

        /// <summary>
        /// Runs procedure 85201 once per entry in bm, each call sending a one-row IN table, and
        /// combines the results. An empty list returns null. With bm = ["A","B"], A's rows are
        /// copied into a new table and B's rows are merged into it.
        /// </summary>
        private DataView GetView(List<string> bm)
        {
            DataTable dt = null;
           int Count = bm.Count;
            for (int i = 0; i < Count; i++)
            {
                string BOMHeaderID = bm[i];

                int IntReturn = 0;
                enDataProxyError enDBErr = enDataProxyError.None;
                string DBErrMess = "";
                int WSVersion = 0;

                #region 上传条件
                //1.定义上传用的Table
                DataTable INTable = null;

                //2.架构table
                INTable = new DataTable("IN");
                // Only BOMHeaderIDstr gets a value below; SessionID and LoginName stay DBNull in
                // the row.
                INTable.Columns.Add("SessionID", typeof(Int64));
                INTable.Columns.Add("LoginName", typeof(System.String));
                INTable.Columns.Add("BOMHeaderIDstr", typeof(System.String));

                //3.新增一条记录
                DataRow drNew = INTable.NewRow();
                drNew["BOMHeaderIDstr"] = BOMHeaderID;
                INTable.Rows.Add(drNew);
                INTable.AcceptChanges();

                #endregion
                DataSet ReturnDs = null;
                DataView ReturnView = null;

                int prcno = 85201;
                ReturnView =
                    WSSynCaller.Execute(prcno,
                                        INTable,
                                        "",
                                        ref ReturnView,
                                        ref ReturnDs,
                                        ref IntReturn,
                                        ref enDBErr,
                                        ref DBErrMess,
                                        ref WSVersion);

                // The return code and error are passed to ParseDBReturn before ReturnView is read.
                WinFunction.ParseDBReturn(IntReturn, enDBErr, DBErrMess);

                if (dt == null)
                {
                    dt = ReturnView.ToTable();
                }
                else
                {
                    // DataTable.Merge matches rows by primary key when the table has one;
                    // otherwise it appends B's rows after A's.
                    dt.Merge(ReturnView.ToTable());
                }
               
            }
            if (dt != null)
            {
                return dt.DefaultView;
            }
            return null;
        }
        #region 自定义方法处理
        /// <summary>
        /// The base handler runs first, then only the two preview actions change IsPreView.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            if (strAction == "btnPreViewAccount")
            {
                IsPreView = 1;
                return;
            }

            if (strAction == "Preview")
            {
                IsPreView = 0;
            }
        }
        #endregion

        #region 处理报表请求参数（内部处理）
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
        }
        #endregion

        /// <summary>
        /// Returns the cached view when present. If the call yields null, the field stays null and
        /// the next call tries again.
        /// </summary>
        private DataView GetDoorParmView()
        {
            if (mDoorParmView != null)
            {
                return mDoorParmView;
            }

            int IntReturn = 0;
            enDataProxyError enDBErr = enDataProxyError.None;
            string DBErrMess = "";

            mDoorParmView = WSSynCaller.GetOnePage(false, 34900, "", ref IntReturn, ref enDBErr, ref DBErrMess);

            WinFunction.ParseDBReturn(IntReturn, enDBErr, DBErrMess);

            return mDoorParmView;
        }

        #region 返回配置数据

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);

            // Column configuration is only extended for these four business object IDs; every
            // other report keeps its configuration as is.
            if (this.BizObjID != 839 && this.BizObjID != 840 && this.BizObjID != 868 && this.BizObjID != 876)
            {
                return;
            }

            if (this.AdapterCriteria == null)
            {
                return;
            }

            DataView dv = GetDoorParmView();
            // With no door parameters there are no columns to add or fill in, so the configuration
            // stays unchanged.
            if (dv.Count <= 0)
            {
                return;
            }

            // The first parameter's ID is a probe: if DoorParm_<id> already has a config row, the
            // columns exist and only need their details; otherwise they must all be created.
            int BOMDoorParmID = Convert.ToInt32(dv[0]["BOMDoorParmID"]);
            string tempFieldName = "DoorParm_" + BOMDoorParmID.ToString();
            DataTable ConfigTable = (DataTable)args.ResultConfigData;
            DataRow[] rows2 = ConfigTable.Select("FieldName='" + tempFieldName + "'");

            if (rows2.Length != 0)
            {
                // A non-blank DataType means a previous pass already filled these rows, so nothing
                // is rewritten.
                if (rows2[0]["DataType"].ToString().TrimEnd() != "")
                {
                    return;
                }

                // A new unfiltered view over dv.Table, so it walks every row of the underlying
                // table in that table's order, not dv's.
                using (DataView SortDataView = new DataView(dv.Table))
                {
                    foreach (DataRowView drv in SortDataView)
                    {
                        BOMDoorParmID = Convert.ToInt32(drv["BOMDoorParmID"]);
                        String FalseValue = (drv["BOMParmName"].ToString()).TrimEnd();
                        string FormatString = drv["FormatString"].ToString().TrimEnd();

                        int Datatype;
                        if (drv["DoorParmDBType"] == System.DBNull.Value)
                        {
                            Datatype = 0;
                        }
                        else
                        {
                            Datatype = Convert.ToInt32(drv["DoorParmDBType"]);
                        }
                        tempFieldName = "DoorParm_" + BOMDoorParmID.ToString();

                        string colunmType;
                        // Mapping: 1 gives t_Bool, 2 gives t_BigID, 3 gives t_Qty, 4 gives
                        // t_DTSmall; any other value, including a null type read as 0, gives
                        // t_nDesc.
                        if (Datatype == 1) //bool
                        {
                            colunmType = "t_Bool";
                        }
                        else
                            if (Datatype == 2) //big
                            {
                                colunmType = "t_BigID";
                            }
                            else
                                if (Datatype == 3) //int
                                {
                                    colunmType = "t_Qty";
                                }
                                else
                                    if (Datatype == 4) //datetime
                                    {
                                        colunmType = "t_DTSmall";
                                    }
                                    else
                                    {
                                        colunmType = "t_nDesc";
                                    }

                        // Parameters without a matching config row are skipped; this branch adds
                        // no rows.
                        DataRow[] rows = ConfigTable.Select("FieldName='" + tempFieldName + "'");
                        if (rows.Length != 0)
                        {
                            rows[0]["FieldCaption"] = FalseValue;
                            rows[0]["DataType"] = colunmType;
                            rows[0]["FormatString"] = FormatString;
                        }
                    }
                }

                return;
            }

            // No DoorParm column exists yet, so new rows are appended after the highest ShowSeq
            // among visible columns. This needs at least one row with Visible not 0, because
            // dv1[0] is read directly.
            int ShowIndex = 0;
            using (DataView dv1 = new DataView(ConfigTable))
            {
                dv1.RowFilter = "Visible<>0";
                dv1.Sort = "ShowSeq desc";
                // Example: if the highest visible ShowSeq is 12 and there are three parameters,
                // the new columns get ShowSeq 13, 14 and 15.
                ShowIndex = Convert.ToInt32(dv1[0]["ShowSeq"]);
            }

            int Count = dv.Count;
            for (int i = 0; i < Count; i++)
            {
                BOMDoorParmID = Convert.ToInt32(dv[i]["BOMDoorParmID"]);
                String FalseValue = (dv[i]["BOMParmName"].ToString()).TrimEnd();
                tempFieldName = "DoorParm_" + BOMDoorParmID.ToString();
                ShowIndex = ShowIndex + 1;

                // Each new column is visible, read-only in every document state, never summed,
                // grouped or printed, and captioned with the parameter's trimmed name. DataType
                // and FormatString stay unset here, so a later call takes the fill-in branch
                // above.
                DataRow dr = ConfigTable.NewRow();
                dr["FieldName"] = tempFieldName;
                dr["FieldCaption"] = FalseValue;
                dr["ShowSeq"] = ShowIndex;
                dr["Visible"] = 1;
                dr["Visibility"] = 1;
                dr["ColumnNeedSum"] = 0;
                dr["Frozen"] = 0;
                dr["CanBeEmpty"] = 1;
                dr["ReadOnly"] = 1;
                dr["ReadOnly_VersionDone"] = 1;
                dr["ReadOnly_Approved"] = 1;
                dr["ReadOnly_Completed"] = 1;
                dr["ReadOnly_Canceled"] = 1;
                dr["TextBoxReadOnly"] = 1;
                dr["IsAlternatingColumn"] = 0;
                dr["AlternatingSameHide"] = 0;
                dr["PrintDisplay"] = 0;
                dr["IsTotalTextField"] = 0;
                dr["IsGroupField"] = 0;
                dr["HasPrompt"] = 0;
                ConfigTable.Rows.Add(dr);
            }
        }
        #endregion
    }
}
