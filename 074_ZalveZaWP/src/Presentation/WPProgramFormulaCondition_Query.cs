/*
 * Returns the program-detail rows behind the condition grid's current result, with their
 * conditions, auxiliary settings and ordering attached as sibling tables in the same DataSet.
 * getResult collects the PROGRAMDETAILIDs shown in MainGridViewSource and queries
 * HVIEW_USE_SMVAREAPROGNDL for them. When setDataSource has supplied fewer than four tables, it
 * fetches each detail from the server; otherwise it picks the matching rows out of the supplied
 * tables into mDataSource. setDataSource therefore has to run before getResult to choose the
 * second path. IsInputChanged reports edits in either the grid results or mDataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Control.DataGridViewEx;
using TD.CodeManage;
using ZalveZa.Control.GridEx;
using System.Collections;
using CYSAREX.DWPUB.Contants;
using System.Data;

namespace ZalveZa.WP.Presentation
{
    public class WPProgramFormulaCondition_Query : PresentationQuery
    {
        /// <summary>
        /// Target DataSet for the member path of getResult. The returned table belongs to it, and
        /// IsInputChanged checks it for changes.
        /// </summary>
        private DataSetEx mDataSource;
        /// <summary>
        /// Set in the member path to the default view of the first mListNumber row's table, and
        /// used as the schema template for the empty tables created there.
        /// </summary>
        private DataView mList;
        /// <summary>
        /// Only its first row is read, in the member path, to reach the template table behind
        /// mList.
        /// </summary>
        private List<DataRow> mListNumber = new List<DataRow>();
        /// <summary>
        /// Null or fewer than four tables selects the server path in getResult.
        /// </summary>
        private List<DataTable> lstSource;

        /// <summary>
        /// The list is read by position: 0 conditions, 1 order, 2 auxiliary settings, 3 details;
        /// getResult uses the member path only when it holds at least four tables.
        /// </summary>
        public void setDataSource(List<DataTable> lstSource)
        {
            // The caller's list reference is kept as is, so later changes the caller makes to that
            // list are seen by getResult.
            this.lstSource = lstSource;
        }

        /// <summary>
        /// Both paths return an empty DataTable with no columns when the grid shows no rows.
        /// Otherwise the result is the SMVAREAPROGNDLLIST table, and its DataSet carries the WHERE,
        /// AUXDEF and ORDER tables that have rows.
        /// </summary>
        public System.Data.DataTable getResult()
        {
            DataTable dtResult = new DataTable();

            //拿到查询结果，对查询的详细信息获取
            DataView dvProgramFormulaCondition = new DataView(MainGridViewSource.CurrentTableData);

            //当数据源中没有表的情况下
            if (this.lstSource == null || this.lstSource.Count < 4)
            {
                // An empty grid returns before any query is built, so the IN list below is never
                // empty.
                if (dvProgramFormulaCondition.Count == 0)
                {
                    return dtResult;
                }
                else
                {
                    List<string> lsProgramDetail = new List<string>();
                    //给结果赋值
                    foreach (DataRowView drv in dvProgramFormulaCondition)
                    {
                        // Each ID is wrapped in single quotes with embedded quotes doubled before
                        // joining. For example, A1 and O'K become 'A1','O''K'; a null cell becomes
                        // ''.
                        lsProgramDetail.Add("'" + (drv[WPProgramFormulaCondition_Query_ListView_ViewDynamic.QueryValueCol.PROGRAMDETAILID] + "").Replace("'", "''") + "'");
                        
                    }
                    string queryString = string.Join(",", lsProgramDetail.ToArray());

                    #region 汇总数据
                    IBusinessBase busbase = ZalveZa.PERef.BusinessHelper.CreateObject<IBusinessBase>();
                    // PARAMETERNAME falls back to ARGUNAME when null or empty. iSign is 0 for '升序'
                    // (ascending), 1 for '降序' (descending) and 0 otherwise, and rows sort by
                    // ARGUID and then iSign. One PROGRAMDETAILID can come back on several rows.
                    DataTable ProgramDetailList = busbase.LoadData(string.Format(" SELECT PROGRAMDETAILID,DETAILGROUP,CASE WHEN ISNULL(PARAMETERNAME, '') = '' THEN ARGUNAME ELSE PARAMETERNAME END AS PARAMETERNAME,ARGUID," +
                        "ARGUNAME,CASE ARGUNAME WHEN '升序' THEN 0 WHEN '降序' THEN 1 ELSE 0 END iSign FROM HVIEW_USE_SMVAREAPROGNDL WHERE PROGRAMDETAILID IN({0}) ORDER BY ARGUID,iSign ", queryString));
                    #endregion

                    //此处得将dv对应的加载出来
                    if (ProgramDetailList.Rows.Count > 0)
                    {
                        //主表
                        DataTable ProgramDetailAll = ProgramDetailList.pClone();
                        //子表条件
                        DataTable ProgramWhereAll = new DataTable();
                        //子表辅助条件
                        DataTable ProgramSubAidAll = new DataTable();
                        //子表顺序
                        DataTable ProgramOrderAll = new DataTable();

                        // HashSet.Add returns false for an ID already seen, so each
                        // PROGRAMDETAILID causes one server fetch. An ID returned on three
                        // argument rows is fetched once, and the detail table gets at most one row
                        // for it.
                        HashSet<string> hsLoadedDetailIds = new HashSet<string>();
                        foreach (DataRow dr in ProgramDetailList.Rows)
                        {
                            if (!hsLoadedDetailIds.Add(dr["PROGRAMDETAILID"] + ""))
                            {
                                continue;
                            }
                            string sWhereString = string.Format("PROGRAMDETAILID='{0}'", dr["PROGRAMDETAILID"]);

                            ZalveZa.Control.SchemeTabControl.EntitySetControlParas srtParameter = new ZalveZa.Control.SchemeTabControl.EntitySetControlParas(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.VAREAPROGNDL.ToString(),
                                ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.HVIEW_USE_SMVAREAPROGNDL.ToString(), sWhereString);
                            Dictionary<string, object> dict = new Dictionary<string, object>();
                            dict.Add(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString(), srtParameter);

                            // One server round trip per distinct ID. The returned set is read for
                            // four tables, LIST, WHERE, AUXDEF and ORDER, each filtered again by
                            // this ID.
                            DataSetEx dstDetail = busbase.GetServerQueryRecords(GetServiceInfo(), "GetSchemeDataSet", new object[] { dict });
                            //获取数据
                            DataRow[] drProgramDetailLists = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString()).Select("PROGRAMDETAILID='" + dr["PROGRAMDETAILID"] + "'");
                            if (drProgramDetailLists.Length > 0)
                            {
                                // Only the first matching list row is kept for each ID, while the
                                // three child tables below import all of their matches.
                                ProgramDetailAll.ImportRow(drProgramDetailLists[0]);
                            }
                            DataRow[] drProgramDetailSubs1 = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()).Select("PROGRAMDETAILID='" + dr["PROGRAMDETAILID"] + "'");
                            if (drProgramDetailSubs1.Length > 0)
                            {
                                // Columns.Count == 0 means the accumulator is still the
                                // placeholder new DataTable(), so the first non-empty server
                                // result supplies its schema and name. ImportRow copies values and
                                // row state into that table. AUXDEF and ORDER below follow the
                                // same pattern.
                                if (ProgramWhereAll.Columns.Count == 0)
                                {
                                    ProgramWhereAll = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()).pClone();
                                    ProgramWhereAll.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString();
                                }

                                for (int j = 0; j < drProgramDetailSubs1.Length; j++)
                                {
                                    ProgramWhereAll.ImportRow(drProgramDetailSubs1[j]);
                                }

                            }
                            DataRow[] drProgramDetailSubs2 = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()).Select("PROGRAMDETAILID='" + dr["PROGRAMDETAILID"] + "'");
                            if (drProgramDetailSubs2.Length > 0)
                            {
                                if (ProgramSubAidAll.Columns.Count == 0)
                                {
                                    ProgramSubAidAll = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()).pClone();
                                    ProgramSubAidAll.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString();
                                }

                                for (int j = 0; j < drProgramDetailSubs2.Length; j++)
                                {
                                    ProgramSubAidAll.ImportRow(drProgramDetailSubs2[j]);
                                }
                            }
                            DataRow[] drProgramDetailSubs3 = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()).Select("PROGRAMDETAILID='" + dr["PROGRAMDETAILID"] + "'");
                            if (drProgramDetailSubs3.Length > 0)
                            {
                                if (ProgramOrderAll.Columns.Count == 0)
                                {
                                    ProgramOrderAll = dstDetail.GetTable(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()).pClone();
                                    ProgramOrderAll.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString();
                                }
                                for (int j = 0; j < drProgramDetailSubs3.Length; j++)
                                {
                                    ProgramOrderAll.ImportRow(drProgramDetailSubs3[j]);
                                }
                            }

                        }

                        // The name set here is the table name that Merge creates in ResultDt and
                        // that is looked up again below.
                        ProgramDetailAll.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString();
                        DataSetEx ResultDt = new DataSetEx();

                        ResultDt.Merge(ProgramDetailAll);

                        // A child table is merged only if it received rows, so when no ID has
                        // WHERE rows the result has no WHERE table at all.
                        if (ProgramWhereAll.Rows.Count > 0)
                        {
                            ResultDt.Merge(ProgramWhereAll);
                        }

                        if (ProgramSubAidAll.Rows.Count > 0)
                        {
                            ResultDt.Merge(ProgramSubAidAll);
                        }

                        if (ProgramOrderAll.Rows.Count > 0)
                        {
                            ResultDt.Merge(ProgramOrderAll);
                        }

                        // dtResult now belongs to ResultDt, so dtResult.DataSet below is ResultDt
                        // itself.
                        dtResult = ResultDt.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString()];//拿到明细表的返回

                        if (dtResult.DataSet.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDL.ToString()))
                            dtResult.DataSet.Tables.Remove(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDL.ToString());//去除成员

                        if (ResultDt.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()))
                        {
                            // preserveChanges false lets incoming values overwrite existing ones;
                            // AddWithKey adds missing columns and primary-key information.
                            dtResult.DataSet.Merge(ResultDt.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()], false, MissingSchemaAction.AddWithKey);
                        }
                        if (ResultDt.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()))
                        {
                            dtResult.DataSet.Merge(ResultDt.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()], false, MissingSchemaAction.AddWithKey);
                        }
                        if (ResultDt.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()))
                        {
                            dtResult.DataSet.Merge(ResultDt.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()], false, MissingSchemaAction.AddWithKey);
                        }
                    }

                    // When the summary query returned no rows, dtResult is still the empty table
                    // created at the start.
                    return dtResult;

                }
            }
            else
            {
                // The member path also returns the empty table for an empty grid, before touching
                // mListNumber or mDataSource.
                if (dvProgramFormulaCondition.Count == 0)
                {
                    return dtResult;
                }
                else
                {
                    List<string> lsProgramDetailIds = new List<string>();
                    //给结果赋值
                    foreach (DataRowView drv in dvProgramFormulaCondition)
                    {
                        lsProgramDetailIds.Add("'" + (drv[WPProgramFormulaCondition_Query_ListView_ViewDynamic.QueryValueCol.PROGRAMDETAILID] + "").Replace("'", "''") + "'");
                    }

                    string queryString = string.Join(",", lsProgramDetailIds.ToArray());

                    #region 汇总数据
                    IBusinessBase busbase = ZalveZa.PERef.BusinessHelper.CreateObject<IBusinessBase>();
                    DataTable ProgramDetailList = busbase.LoadData(string.Format(" SELECT PROGRAMDETAILID,DETAILGROUP,CASE WHEN ISNULL(PARAMETERNAME, '') = '' THEN ARGUNAME ELSE PARAMETERNAME END AS PARAMETERNAME,ARGUID," +
                        "ARGUNAME,CASE ARGUNAME WHEN '升序' THEN 0 WHEN '降序' THEN 1 ELSE 0 END iSign FROM HVIEW_USE_SMVAREAPROGNDL WHERE PROGRAMDETAILID IN({0}) ORDER BY ARGUID,iSign ", queryString));
                    #endregion

                    //由于走的是总库，所以如果走总库lsSource只有一个，如果走成员库，lsSource有多个
                    this.mList = this.mListNumber[0].Table.DefaultView;

                    DataTable lstEmpty = new DataTable();

                    // Missing tables are created from the CreateEmptyDT(mList) schema. The three
                    // child tables also get PROGRAMDETAILID and a column named after the table
                    // plus "ID", for example SMVAREAPROGNDWHEREID. Tables already in mDataSource
                    // are left as they are.
                    if (!mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDL.ToString()))
                    {
                        lstEmpty = CreateEmptyDT(this.mList).pClone();
                        lstEmpty.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString();
                        mDataSource.Merge(lstEmpty.pClone());
                    }

                    if (!mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()))
                    {
                        lstEmpty = CreateEmptyDT(this.mList).pClone();
                        lstEmpty.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString();
                        lstEmpty.Columns.Add("PROGRAMDETAILID", typeof(System.String));
                        lstEmpty.Columns.Add(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString() + "ID", typeof(System.String));
                        mDataSource.Merge(lstEmpty.pClone());
                    }

                    if (!mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()))
                    {
                        lstEmpty = CreateEmptyDT(this.mList).pClone();
                        lstEmpty.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString();
                        lstEmpty.Columns.Add("PROGRAMDETAILID", typeof(System.String));
                        lstEmpty.Columns.Add(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString() + "ID", typeof(System.String));
                        mDataSource.Merge(lstEmpty.pClone());
                    }

                    if (!mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()))
                    {
                        lstEmpty = CreateEmptyDT(this.mList).pClone();
                        lstEmpty.TableName = ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString();
                        lstEmpty.Columns.Add("PROGRAMDETAILID", typeof(System.String));
                        lstEmpty.Columns.Add(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString() + "ID", typeof(System.String));
                        mDataSource.Merge(lstEmpty.pClone());
                    }

                    // list1 collects detail rows from lstSource[3]; list2, list3 and list4 collect
                    // condition, auxiliary and order rows from indexes 0, 2 and 1.
                    List<DataRow> list1 = new List<DataRow>();
                    List<DataRow> list2 = new List<DataRow>();
                    List<DataRow> list3 = new List<DataRow>();
                    List<DataRow> list4 = new List<DataRow>();
                    HashSet<string> hsLoadedDetailIds = new HashSet<string>();
                    foreach (DataRow drv in ProgramDetailList.Rows)
                    {
                        // Same de-duplication as the server path, so every ID's rows are picked
                        // out of the source tables only once.
                        if (!hsLoadedDetailIds.Add(drv["PROGRAMDETAILID"] + ""))
                        {
                            continue;
                        }
                        // Index 3 holds the details, 0 the conditions, 2 the auxiliary settings
                        // and 1 the ordering; the member path needs four tables, as the
                        // check above requires.
                        DataRow[] drProgramDetailLists = lstSource[3].Select("PROGRAMDETAILID='" + drv["PROGRAMDETAILID"] + "'");
                        if (drProgramDetailLists.Length > 0)
                        {
                            // As in the server path, only the first detail row per ID is kept,
                            // while the child lists take all of their matches.
                            list1.Add(drProgramDetailLists[0]);
                        }
                        DataRow[] drProgramDetailLists1 = lstSource[0].Select("PROGRAMDETAILID='" + drv["PROGRAMDETAILID"] + "'");
                        if (drProgramDetailLists1.Length > 0)
                        {
                            list2.AddRange(drProgramDetailLists1);
                        }
                        DataRow[] drProgramDetailLists2 = lstSource[2].Select("PROGRAMDETAILID='" + drv["PROGRAMDETAILID"] + "'");
                        if (drProgramDetailLists2.Length > 0)
                        {
                            list3.AddRange(drProgramDetailLists2);
                        }

                        DataRow[] drProgramDetailLists3 = lstSource[1].Select("PROGRAMDETAILID='" + drv["PROGRAMDETAILID"] + "'");
                        if (drProgramDetailLists3.Length > 0)
                        {
                            list4.AddRange(drProgramDetailLists3);
                        }
                    }
                    if (list1.Count > 0)
                    {
                        // MergeArray is called only for non-empty lists, so a table with no
                        // matches keeps just the rows it already had.
                        mDataSource.MergeArray(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString(), list1 as IList<DataRow>);
                    }
                    if (list2.Count > 0)
                    {
                        mDataSource.MergeArray(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString(), list2 as IList<DataRow>);
                    }
                    if (list3.Count > 0)
                    {
                        mDataSource.MergeArray(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString(), list3 as IList<DataRow>);
                    }

                    if (list4.Count > 0)
                    {
                        mDataSource.MergeArray(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString(), list4 as IList<DataRow>);
                    }
                    // The returned table lives inside mDataSource, so edits made by callers change
                    // mDataSource and are reported by IsInputChanged.
                    dtResult = mDataSource.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDLLIST.ToString()];//拿到明细表的返回

                    if (dtResult.DataSet.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDL.ToString()))
                        dtResult.DataSet.Tables.Remove(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDL.ToString());//去除成员


                    if (mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()))
                    {
                        // dtResult.DataSet is mDataSource here, so each child table is merged into
                        // the DataSet that already holds it; AddWithKey adds any missing columns
                        // and keys.
                        dtResult.DataSet.Merge(mDataSource.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDWHERE.ToString()], false, MissingSchemaAction.AddWithKey);
                    }
                    if (mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()))
                    {
                        dtResult.DataSet.Merge(mDataSource.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDAUXDEF.ToString()], false, MissingSchemaAction.AddWithKey);
                    }
                    if (mDataSource.Tables.Contains(ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()))
                    {
                        dtResult.DataSet.Merge(mDataSource.Tables[ZalveZa.Control.SchemeTabControl.EntityPageName.EntityPageNameEnum.SMVAREAPROGNDORDER.ToString()], false, MissingSchemaAction.AddWithKey);
                    }
                }

                return dtResult;

            }
        }

        protected override void CustomAction(string strAction)
        {
            switch (strAction.ToLower())
            {
                default:
                    {
                        base.CustomAction(strAction);
                    }
                    break;
            }
        }

        /// <summary>
        /// || short-circuits: when the grid results have changed, mDataSource.IsChanged is not
        /// evaluated, so mDataSource only has to exist when the grid is unchanged.
        /// </summary>
        public override bool IsInputChanged()
        {
            //比较本来数据和当前数据
            if (this.MainGridViewSource.IsResultsTableChanged() || this.mDataSource.IsChanged())
            {
                return true;
            }
            return false;
        }

    }
}
