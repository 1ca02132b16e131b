/*
 * Adds door-parameter columns, and their values, to grid data and to the grid's column
 * configuration. Parameter definitions come from a stored-procedure call once and are cached in
 * the static dv. GetDisplayedBOMDoorParm copies out the definitions whose Forbidden is not 1.
 * GetDisplayName turns each definition into a DoorParm_C_<code> or DoorParm_P_<id> column name,
 * the same scheme FunctionForGetParmValue uses for the value table it builds per BOMHeaderID.
 * ParamInList joins values into the query result and creates the instance cache dic, which
 * GetPageData and GetRowsDataFirstLoad later read and extend to fill rows. GetResultConfigData and
 * GetRowsData only add config rows or empty columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.CM.CommonFunction
{
    public class CMCommonFunction
    {
        /// <summary>
        /// Cache of the parameter definitions, shared by every instance; null until
        /// GetUsedBOMDoorParm gets a view back from the server.
        /// </summary>
        private static DataView dv;
        public static ToolTip ttoolTip;
        /// <summary>
        /// Maps BOMHeaderID to its row of parameter values. Only ParamInList assigns it, so
        /// GetPageData and GetRowsDataFirstLoad need ParamInList to have run on the same instance
        /// first; those two add ids but never remove them.
        /// </summary>
        private Dictionary<Int64, DataRow> dic;
        private DataTable dt;

        //为mini ui传入客户关联工程号数据源，即invoicetable中的invoiceno
        public static DataTable GetRefCustomer(string strFilter)
        {
            // ToTable(true, ...) keeps distinct rows of the two columns, so each InvoiceNo and
            // CustomerNCodeName pair appears once, however many matching rows the view query
            // returns.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000,
                         "InvoiceNo,CustomerNCodeName" , strFilter).ToTable(true, "InvoiceNo", "CustomerNCodeName");
        }

        /// <summary>
        /// Runs once before the class is first used; because dv starts null, the first
        /// GetUsedBOMDoorParm call goes to the server.
        /// </summary>
        static CMCommonFunction()
        {
            dv = null;
            ttoolTip = new ToolTip();
        }

        /// <summary>
        /// 函数接口，用于得到所使用的全部门参数，结果只在第一次调用时从服务端读取
        /// </summary>
        /// <returns>dataView</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataView GetUsedBOMDoorParm()
        {
            DataTable dtIn;
            DataView dataView = null;
            DataSet dsOut = null;

            // Only the first successful call reaches the server; if the procedure leaves dataView
            // null, dv stays null and the next call tries again.
            if (dv == null)
            {
                dtIn = new DataTable();
                dtIn.Columns.Add("ID", typeof(int));
                // The procedure gets a single input row whose ID is left as DBNull.
                dtIn.Rows.Add(dtIn.NewRow());
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34907, dtIn, ref dataView, ref dsOut);
                dv = dataView;
            }

            // Callers get the shared cached view itself rather than a copy, so a filter set on it
            // stays in force for every later caller.
            return dv;
        }

        /// <summary>
        /// GetDisplayName
        /// </summary>
        private string GetDisplayName(DataRow row)
        {
            // Builds the column-name suffix for one parameter definition; FunctionForGetParmValue
            // applies the same rule, so its value columns line up with the names made here.
            int result;
            string name;
            int type;

            result = Convert.ToInt32(row["BOMDoorParmID"]);
            name = "";
            string content = row["ParmCodeContent"].ToString().TrimEnd();
            type = 0;

            //参数编码内容不为空可以确认为自定义参数
            if (content != "")
            {
                // A non-numeric ParmCodeContent makes Convert.ToInt32 throw. Examples: content 5
                // gives C_5; empty content or 0 with BOMDoorParmID 12 gives P_12.
                type = Convert.ToInt32(content);
            }
            if (type != 0)
            {
                name = "C_" + type;
            }
            else
            {
                name = "P_" + result;
            }
            return name;
        }

        //得到未禁用的门参数
        private DataView GetDisplayedBOMDoorParm()
        {
            // The RowFilter is set on the shared cached view, and ToTable then copies only the
            // rows with Forbidden not 1 into a new table. Callers can change the returned view
            // without touching the cache, but the filter itself stays on dv.
            DataView dataView = GetUsedBOMDoorParm();
            dataView.RowFilter = "Forbidden<>1";
            return dataView.ToTable().DefaultView;
        }

        //得到传入的BOMHeaderID的参数值
        private DataView GetParmValueView(List<string> lstBOMHeader)
        {
            // Returns null for an empty list; each caller in this class checks for at least one id
            // first. The per-header dictionary from FunctionForGetParmValue is dropped.
            DataView dataView = null;
            if (lstBOMHeader.Count > 0)
            {
                DataTable dtParmValue;
                Dictionary<Int64, DataTable> dictParmValue;
                FunctionForGetParmValue(lstBOMHeader, out dtParmValue, out dictParmValue);
                dataView = dtParmValue.DefaultView;
            }
            return dataView;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ParamInList(ZalveZa.Presentation.HandleQueryResultEventArgs e)
        {
            DataView dataView;
            DataView _pagedataView;
            int columnPos;
            int total;
            List<DataColumn> lstDescExpression;
            DataView dvUsedDoorParm;
            DataTable dt;
            List<string> lstBOMHeaderID;
            long BOMheaderID;
            DataView paramDataView;
            string ColumnName;

            // A fresh cache for each query result, so values cached for an earlier result are
            // discarded here.
            dic = new Dictionary<long, DataRow>();
            dataView = e.ResultData;
            _pagedataView = e.SPOutData;
            columnPos = e.ToPageIndex;
            total = e.PageTotalCount;
            lstDescExpression = e.AggregateAddColumns;

            // With no displayed parameters, the event args are written back unchanged.
            dvUsedDoorParm = GetDisplayedBOMDoorParm();
            if (dvUsedDoorParm != null && dvUsedDoorParm.Count > 0)
            {
                #region 创建产品参素值的集合

                // The copy is what gets joined. If no join happens, dataView still points at
                // e.ResultData, and the loop further down adds columns to that original table.
                dt = dataView.Table.Copy();
                if (dt != null && dt.Rows.Count > 0)
                {
                    lstBOMHeaderID = new List<string>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["BOMHeaderID"] == DBNull.Value)
                        {
                            continue;
                        }
                        BOMheaderID = Int64.Parse(dt.Rows[i]["BOMHeaderID"].ToString());
                        // dic was just recreated and is not filled in this method, so duplicates
                        // are filtered by the list check; ids are compared in their string form.
                        if (dic.ContainsKey(BOMheaderID) == false && lstBOMHeaderID.Contains(dt.Rows[i]["BOMHeaderID"].ToString()) == false)
                        {
                            lstBOMHeaderID.Add(dt.Rows[i]["BOMHeaderID"].ToString());
                        }
                    }

                    if (lstBOMHeaderID.Count > 0)
                    {
                        paramDataView = GetParmValueView(lstBOMHeaderID);
                        // Join is an inner join on BOMHeaderID. Result rows whose BOMHeaderID is
                        // null or has no row in the value table are left out of the new view. A
                        // column found in both tables takes the value table's data.
                        dataView = Join(dt, paramDataView.Table, new DataColumn[] { dt.Columns["BOMHeaderID"] }
                                        , new DataColumn[] { paramDataView.Table.Columns["BOMHeaderID"] }).DefaultView;
                    }
                }

                #endregion

                //创建自定义参数列
                if (lstDescExpression == null)
                {
                    lstDescExpression = new List<DataColumn>();
                }
                // Each displayed parameter's column is registered in lstDescExpression. An
                // existing column, such as one brought in by the join, is reused; otherwise an
                // empty string column is added. When the event supplied its own list, that same
                // list object is extended.
                for (int i = 0; i < dvUsedDoorParm.Count; i++)
                {
                    ColumnName = "DoorParm_" + GetDisplayName(dvUsedDoorParm[i].Row);
                    if (dataView.Table.Columns.Contains(ColumnName))
                    {
                        lstDescExpression.Add(dataView.Table.Columns[ColumnName]);
                    }
                    else
                    {
                        lstDescExpression.Add(dataView.Table.Columns.Add(ColumnName, typeof(string)));
                    }
                }
            }

            // SPOutData, ToPageIndex and PageTotalCount are written back with the values read at
            // the start, so only ResultData can change.
            e.ResultData = dataView;
            e.SPOutData = _pagedataView;
            e.ToPageIndex = columnPos;
            e.PageTotalCount = total;
        }

        #region GetResultConfigData
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs e)
        {
            // This local dv hides the static cache of the same name; it holds the copied displayed
            // parameters.
            DataView dv;
            DataTable dtSmall;
            int len;
            int tmp;
            //验整产品参素值的集合
            dv = GetDisplayedBOMDoorParm();

            #region 是否存在
            //检查小表是否存在自定义列，存在则获取最大seq号，不存在则初始化seq号
            len = 0;
            dtSmall = e.ResultConfigData;
            tmp = -1;

            // Only visible rows count toward the highest ShowSeq, and the unboxing cast below
            // needs ShowSeq to be an Int32 column. With no visible row, tmp stays -1, so the first
            // new column gets ShowSeq 0. With a maximum of 7, new columns get 8, 9 and so on.
            object maxSeq = dtSmall.Compute("max(ShowSeq)", "Visible<>0");
            if (maxSeq != DBNull.Value)
            {
                tmp = (int)maxSeq;
            }
            len = tmp;

            #endregion

            #region 创建列

            DataView dtView = new DataView(dtSmall);
            try
            {
                // Only existing DoorParm_ config rows are indexed by FieldName; when a name
                // repeats, the first row is kept.
                dtView.RowFilter = "FieldName like 'DoorParm_%'";
                Dictionary<string, DataRow> dictFieldName = new Dictionary<string, DataRow>();
                foreach (DataRowView dr in dtView)
                {
                    if (!dictFieldName.ContainsKey(dr["FieldName"].ToString()))
                        dictFieldName.Add(dr["FieldName"].ToString(), dr.Row);
                }

                foreach (DataRowView v in dv)
                {
                    // A null ParmUsed leaves a new column hidden; ParmUsed is only applied to rows
                    // added here.
                    bool vb = v["ParmUsed"] == DBNull.Value ? false : Convert.ToBoolean(v["ParmUsed"]);
                    int BOMDoorParmID = Convert.ToInt32(v["BOMDoorParmID"]);
                    string fieldCaption = v["BOMParmName"].ToString().TrimEnd();
                    string formatstring = v["FormatString"].ToString().TrimEnd();
                    int DoorParmDBType = v["DoorParmDBType"] == DBNull.Value ? 0 : Convert.ToInt32(v["DoorParmDBType"]);
                    string fieldName = "DoorParm_" + GetDisplayName(v.Row);
                    string dataType = "t_nDesc";

                    #region  增加参数的新的数据类型
                    // DoorParmDBType 1 to 4 map to the listed type names; 0, null and any other
                    // value fall back to t_nDesc.
                    if (DoorParmDBType == 1)
                    {
                        dataType = "t_Bool";
                    }
                    else if (DoorParmDBType == 2)
                    {
                        dataType = "t_BigID";
                    }
                    else if (DoorParmDBType == 3)
                    {
                        dataType = "t_Qty";
                    }
                    else if (DoorParmDBType == 4)
                    {
                        dataType = "t_DTSmall";
                    }
                    else
                    {
                        dataType = "t_nDesc";
                    }
                    #endregion

                    #region 判断是否存在
                    // An existing config row only has its caption, type and format refreshed, so
                    // its width, order and visibility are kept.
                    if (dictFieldName.ContainsKey(fieldName))
                    {
                        DataRow dataRowExist = dictFieldName[fieldName];
                        dataRowExist["FieldCaption"] = fieldCaption;
                        dataRowExist["DataType"] = dataType;
                        dataRowExist["FormatString"] = formatstring;
                        continue;
                    }
                    #endregion

                    // A new row takes the next number after the highest visible ShowSeq, has width
                    // 60, and is read-only in every state.
                    len++;
                    DataRow dataRow = dtSmall.NewRow();
                    dataRow["Width"] = (int)60;
                    dataRow["FieldName"] = fieldName;
                    dataRow["FieldCaption"] = fieldCaption;
                    dataRow["ShowSeq"] = len;
                    dataRow["Visible"] = vb;
                    dataRow["Visibility"] = 1;
                    dataRow["DataType"] = dataType;
                    dataRow["ColumnNeedSum"] = 0;
                    dataRow["Frozen"] = 0;
                    dataRow["CanBeEmpty"] = 1;
                    dataRow["ReadOnly"] = 1;
                    dataRow["ReadOnly_VersionDone"] = 1;
                    dataRow["ReadOnly_Approved"] = 1;
                    dataRow["ReadOnly_Completed"] = 1;
                    dataRow["ReadOnly_Canceled"] = 1;
                    dataRow["TextBoxReadOnly"] = 1;
                    dataRow["IsAlternatingColumn"] = 0;
                    dataRow["AlternatingSameHide"] = 0;
                    dataRow["PrintDisplay"] = 0;
                    dataRow["IsTotalTextField"] = 0;
                    dataRow["IsGroupField"] = 0;
                    dataRow["HasPrompt"] = 0;
                    dataRow["FormatString"] = formatstring;

                    dtSmall.Rows.Add(dataRow);
                }
            }
            finally
            {
                // Only the view is disposed; the rows added to dtSmall stay in that table.
                if (dtView != null) 
                    dtView.Dispose();
            }

            #endregion
        }

        #endregion

        #region GetRowsData

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetRowsData(ZalveZa.UIControl.TSGetDataEventArgs e)
        {
            DataTable dt;
            DataView dataParamV;
            int count;
            string ColumnName;

            dt = e.ReturnTable;

            if (dt == null)
            {
                return;
            }

            // Only adds the missing empty string columns, one per displayed parameter, so the
            // table's schema matches the configuration; no values are filled here.
            dataParamV = GetDisplayedBOMDoorParm();
            //没有值，不需要加列，但需要创建列
            count = dataParamV.Count;
            for (int i = 0; i < count; i++)
            {
                ColumnName = "DoorParm_" + GetDisplayName(dataParamV[i].Row);
                if (!dt.Columns.Contains(ColumnName))
                {
                    dt.Columns.Add(ColumnName, typeof(string));
                }
            }
        }

        #endregion

        #region GetPageData....................................Get

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetPageData(ZalveZa.UIControl.TSGetPageDataEventArgs e)
        {
            //打印的时候初始化所有的产品参素值

            DataView dataParamV;
            DataView dvUsedDoorParm;
            DataTable dt;
            Int64 BOMheaderID;
            List<string> lstBOMHeaderID;
            string ColumnName;
            int total;
            int pos;

            // Fills parameter values into a page table, relying on dic having been created by
            // ParamInList.
            dt = e.PageTable;
            if (dt == null || dt.Rows.Count <= 0)
            {
                return;
            }

            lstBOMHeaderID = new List<string>();
            total = dt.Rows.Count;
            for (pos = 0; pos < total; pos++)
            {
                if (dt.Rows[pos]["BOMHeaderID"] == DBNull.Value)
                {
                    continue;
                }
                BOMheaderID = Int64.Parse(dt.Rows[pos]["BOMHeaderID"].ToString());
                // Only ids not yet cached are sent to the server. The list is not deduplicated, so
                // an id repeated on the page is sent more than once, and dic keeps the first value
                // row for it.
                if (dic.ContainsKey(BOMheaderID) == false)
                {
                    lstBOMHeaderID.Add(dt.Rows[pos]["BOMHeaderID"].ToString());
                }
            }

            // When every id on the page is already cached, the method returns before adding
            // columns or copying values.
            if (lstBOMHeaderID.Count <= 0)
            {
                return;
            }

            dvUsedDoorParm = GetDisplayedBOMDoorParm();
            for (int i = 0; i < dvUsedDoorParm.Count; i++)
            {
                ColumnName = "DoorParm_" + GetDisplayName(dvUsedDoorParm[i].Row);
                if (!dt.Columns.Contains(ColumnName))
                {
                    dt.Columns.Add(ColumnName, typeof(string));
                }
            }

            //生成所有的产品参素值
            dataParamV = GetParmValueView(lstBOMHeaderID);
            // The cached rows belong to this call's value table; dic grows across calls until
            // ParamInList replaces it.
            foreach (DataRowView drv in dataParamV)
            {
                BOMheaderID = Int64.Parse(drv["BOMHeaderID"].ToString());
                if (!dic.ContainsKey(BOMheaderID))
                {
                    dic.Add(BOMheaderID, drv.Row);
                }
            }

            //填充自定义的参数值
            foreach (DataRow v in dt.Rows)
            {
                // Every page row whose id is cached gets filled, including ids cached by earlier
                // calls. Only DoorParm_ columns present in both this call's value table and the
                // page table are copied.
                if (v["BOMHeaderID"] != DBNull.Value)
                {
                    BOMheaderID = Int64.Parse(v["BOMHeaderID"].ToString());
                    if (dic.ContainsKey(BOMheaderID))
                    {
                        foreach (DataColumn dcs in dataParamV.Table.Columns)
                        {
                            if (!dcs.ColumnName.StartsWith("DoorParm_"))
                            {
                                continue;
                            }
                            if (dt.Columns.Contains(dcs.ColumnName) == false)
                            {
                                continue;
                            }
                            // DBNull.ToString() is empty, so a null or empty value leaves the page
                            // cell as it was.
                            if (dic[BOMheaderID][dcs.ColumnName].ToString() != "")
                            {
                                v[dcs.ColumnName] = dic[BOMheaderID][dcs.ColumnName];
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Inner join of two tables on key columns matched by name, returning a new table. Result
        /// columns are the first table's columns not in the second, plus BOMHeaderID, then the
        /// second table's remaining columns. Example: joining first {BOMHeaderID, Name,
        /// DoorParm_C_5} with second {BOMHeaderID, DoorParm_C_5, DoorParm_P_12} gives BOMHeaderID
        /// and Name from the first, then DoorParm_C_5 and DoorParm_P_12 from the second. A
        /// first-table row matched by two second-table rows yields two result rows, and unmatched
        /// rows are dropped.
        /// </summary>
        public DataTable Join(DataTable dtFirst, DataTable dtSecond, DataColumn[] FJC, DataColumn[] SJC)
        {
            //Create Empty Table
            DataTable tableReturn = new DataTable("Join");

            //use a dataset to make use of a DataRelation object
            using (DataSet ds = new DataSet())
            {
                //Add tables
                ds.Tables.AddRange(new DataTable[] { dtFirst.Copy(), dtSecond.Copy() });
                //Get Columns for DataRelation
                DataColumn[] parentcolumns = new DataColumn[FJC.Length];

                for (int i = 0; i < parentcolumns.Length; i++)
                {
                    // Key columns are looked up by name in the copies, because a relation needs
                    // columns from tables in the same DataSet.
                    parentcolumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
                }

                DataColumn[] childcolumns = new DataColumn[SJC.Length];
                for (int i = 0; i < childcolumns.Length; i++)
                {
                    childcolumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
                }

                //Create DataRelation
                DataRelation relation = new DataRelation(String.Empty, parentcolumns, childcolumns, false);
                // The relation was created with false for constraints, so no unique key is forced
                // on the parent columns, and repeated keys in the first table do not throw.
                ds.Relations.Add(relation);

                //Create columns for return table
                int count = 0;

                for (int i = 0; i < dtFirst.Columns.Count; i++)
                {
                    // BOMHeaderID is kept from the first table by name, whatever key columns were
                    // passed in; count records how many leading result columns are taken from the
                    // parent row.
                    if (dtSecond.Columns.Contains((dtFirst.Columns[i].ColumnName)) == false || dtFirst.Columns[i].ColumnName.Equals("BOMHeaderID"))
                    {
                        count++;
                        tableReturn.Columns.Add(dtFirst.Columns[i].ColumnName, dtFirst.Columns[i].DataType);
                    }

                }

                int count_dt2 = 0;
                for (int i = 0; i < dtSecond.Columns.Count; i++)
                {
                    if (tableReturn.Columns.Contains((dtSecond.Columns[i].ColumnName)) == false)
                    {
                        count_dt2++;
                        tableReturn.Columns.Add(dtSecond.Columns[i].ColumnName, dtSecond.Columns[i].DataType);
                    }

                }

                //Fill Rows
                tableReturn.BeginLoadData();
                // A parent row whose key is null or has no matching child produces no output.
                foreach (DataRow parentrow in ds.Tables[0].Rows)
                {
                    //Look Parent Rows to ensure they match the criteria

                    DataRow[] childrenrow = parentrow.GetChildRows(relation);

                    if (childrenrow == null)
                    {
                        continue;
                    }

                    if (childrenrow.Length == 0)
                    {
                        continue;
                    }

                    foreach (DataRow childrow in childrenrow)
                    {
                        //Add only rows that match the children
                        object[] dataRow = childrow.ItemArray;
                        object[] dataParentRow = new object[tableReturn.Columns.Count];
                        // The first count slots take the kept parent columns and the child
                        // values follow, both matched by column name.
                        for (int k = 0; k < count; k++)
                        {
                            dataParentRow[k] = parentrow[tableReturn.Columns[k].ColumnName];
                        }
                        for (int k = count; k < tableReturn.Columns.Count; k++)
                        {
                            dataParentRow[k] = childrow[tableReturn.Columns[k].ColumnName];
                        }

                        // The result has no primary key, so LoadDataRow appends a new row each
                        // time and marks it unchanged.
                        tableReturn.LoadDataRow(dataParentRow, true);
                    }
                }
                tableReturn.EndLoadData();
            }
            return tableReturn;

        }


        #region 获取自定义参数的值

        /// <summary>
        /// 传入客户头表号的集合，返回产品参数的完整的数据结构列和自定义参数值，参数在和自定义的参数
        /// </summary>
        /// <param name="lstBOMHeader"></param>
        /// <param name="dtAllParmValue"></param>
        /// <param name="dictParmValue"></param>
        public static void FunctionForGetParmValue(List<String> lstBOMHeader, out DataTable dtAllParmValue, out Dictionary<Int64, DataTable> dictParmValue)
        {
            // Both outputs start empty, so when the server returns no data the caller gets a table
            // with no columns and an empty dictionary.
            dtAllParmValue = new DataTable();
            dictParmValue = new Dictionary<long, DataTable>();

            #region 动作一：列出传入的所有BOMHeaderID或者某个选中的BOMHeaderID
            string st = "";
            // Ids are joined with commas: 101 and 102 give 101,102, and an empty list gives an
            // empty string.
            for (int i = 0; i < lstBOMHeader.Count; i++)
            {
                if (st != "")
                {
                    st += ",";
                }
                st += lstBOMHeader[i];
            }
            #endregion

            #region 动作二：设置传输参数值
            DataTable dtIn = null;
            DataSet dsOut = null;
            DataRow drrr = null;
            //传入参数
            int session = 1000113;
            // Only BOMHeaderIDstr is set on the single input row, and the other columns stay
            // DBNull; the local named session is passed as ExecuteSP's first argument.
            dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            dtIn.Columns.Add("DTAllParm", typeof(DataTable));
            dtIn.Columns.Add("DTParmValue", typeof(DataTable));

            drrr = dtIn.NewRow();
            drrr["BOMHeaderIDstr"] = st;
            dtIn.Rows.Add(drrr);
            dtIn.AcceptChanges();

            #endregion

            #region 动作三：客户端准备调用
            DataView dv = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(session, dtIn, ref dv, ref dsOut);  //调用服务端,得到返回值
            #endregion

            #region 动作四：得到完整数据结构 和 action one
            // The procedure's results come back as DataTables stored in the first row of the first
            // output table, under @DTAllParm and @DTParmValue.
            if (dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
            {
                drrr = dsOut.Tables[0].Rows[0];
                DataTable DTAllParm = dsOut.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvv = new DataView(dsOut.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                // Only definitions with ParamType 0 and a non-zero IsDisplay get columns.
                DataRow[] dtAll = DTAllParm.Select("ParamType = 0 and IsDisplay <> 0");

                dtAllParmValue.Columns.Add("BOMHeaderID", typeof(Int64));
                // Adds one output row per input string, assigned into the Int64 column.
                // dictParmValue gets each id's value rows; a repeated id keeps its first table.
                foreach (string str in lstBOMHeader)
                {
                    DataRow drn = dtAllParmValue.NewRow();
                    drn["BOMHeaderID"] = str;
                    dtAllParmValue.Rows.Add(drn);
                    dvv.RowFilter = "BOMHeaderID = " + str;
                    if (!dictParmValue.ContainsKey(Convert.ToInt64(str)))
                    {
                        dictParmValue.Add(Convert.ToInt64(str), dvv.ToTable());
                    }
                }
                dtAllParmValue.AcceptChanges();

                //塑造字典表，加速引用速度
                Dictionary<string, DataRow> dicLocal = new Dictionary<string, DataRow>();
                // The RowFilter left on dvv does not limit dvv.Table.Rows, so every returned value
                // row is indexed. The key is the parameter id followed by the header id, for
                // example 12,101, with both parts passed through Int64; a repeated pair makes Add
                // throw.
                foreach (DataRow drr in dvv.Table.Rows)
                {
                    Int64 BOMDoorParmID = Convert.ToInt64(drr["BOMDoorParmID"]);
                    Int64 BOMHeaderID = Convert.ToInt64(drr["BOMHeaderID"]);
                    dicLocal.Add(BOMDoorParmID + "," + BOMHeaderID, drr);
                }

                //画出完整的数据结构 及 动作一
                foreach (DataRow row in dtAll)
                {
                    string ColumnName = "";
                    Int64 BOMDoorParmID = Convert.ToInt64(row["BOMDoorParmID"]);
                    // Same naming as GetDisplayName: a non-zero ParmCodeContent of 5 gives
                    // DoorParm_C_5; otherwise id 12 gives DoorParm_P_12.
                    int type = row["ParmCodeContent"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(row["ParmCodeContent"]);
                    if (type == 0)
                    {
                        ColumnName = "DoorParm_P_" + BOMDoorParmID;
                    }
                    else
                    {
                        ColumnName = "DoorParm_C_" + type;
                    }
                    // When two definitions map to one column name, only the first fills it; rows
                    // with no stored value keep DBNull.
                    if (!dtAllParmValue.Columns.Contains(ColumnName))
                    {
                        dtAllParmValue.Columns.Add(ColumnName, typeof(string));

                        foreach (DataRow drn in dtAllParmValue.Rows)
                        {
                            if (dicLocal.ContainsKey(BOMDoorParmID + "," + drn["BOMHeaderID"].ToString()))
                            {
                                DataRow drt = dicLocal[BOMDoorParmID + "," + drn["BOMHeaderID"].ToString()];
                                drn[ColumnName] = drt["BOMDoorParmValue"];
                            }

                        }
                    }
                }
            }
            #endregion
        }

        #endregion

        #region 首次刷新

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetRowsDataFirstLoad(ZalveZa.UIControl.TSGetDataEventArgs e)
        {
            DataTable dt;
            DataView dataView;
            DataView dataParamV;
            List<string> lstBOMHeaderID;
            Int64 BOMheaderID;
            string ColumnName;

            // Same flow as GetPageData, applied to the returned table, and it also relies on dic
            // from ParamInList.
            dt = e.ReturnTable;
            if (dt == null || dt.Rows.Count <= 0)
            {
                return;
            }

            #region 刷新产品参数的行
            lstBOMHeaderID = new List<string>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                if (dt.Rows[j]["BOMHeaderID"] == DBNull.Value)
                {
                    continue;
                }
                BOMheaderID = Int64.Parse(dt.Rows[j]["BOMHeaderID"].ToString());
                if (!dic.ContainsKey(BOMheaderID))
                {
                    lstBOMHeaderID.Add(dt.Rows[j]["BOMHeaderID"].ToString());
                }
            }
            #endregion

            // If every id is already cached, no columns are added and no values are copied.
            if (lstBOMHeaderID.Count <= 0)
            {
                return;
            }

            //没有值，不需要加列，但需要创建列
            dataView = GetDisplayedBOMDoorParm();
            for (int i = 0; i < dataView.Count; i++)
            {
                ColumnName = "DoorParm_" + GetDisplayName(dataView[i].Row);
                if (!dt.Columns.Contains(ColumnName))
                {
                    dt.Columns.Add(ColumnName, typeof(string));
                }
            }

            #region 最初参数值
            //生成所有的产品参素值
            dataParamV = GetParmValueView(lstBOMHeaderID);
            foreach (DataRowView drv in dataParamV)
            {
                BOMheaderID = Int64.Parse(drv["BOMHeaderID"].ToString());
                if (!dic.ContainsKey(BOMheaderID))
                {
                    dic.Add(BOMheaderID, drv.Row);
                }
            }

            foreach (DataRow v in dt.Rows)
            {
                if (v["BOMHeaderID"] != DBNull.Value)
                {
                    BOMheaderID = Int64.Parse(v["BOMHeaderID"].ToString());
                    if (dic.ContainsKey(BOMheaderID))
                    {
                        foreach (DataColumn dc in dataParamV.Table.Columns)
                        {
                            if (!dc.ColumnName.StartsWith("DoorParm_"))
                            {
                                continue;
                            }
                            if (!dt.Columns.Contains(dc.ColumnName))
                            {
                                continue;
                            }
                            // Unlike GetPageData, the value is copied even when null or empty,
                            // overwriting what the cell held.
                            v[dc.ColumnName] = dic[BOMheaderID][dc.ColumnName];
                        }
                    }
                }
            }
            #endregion
        }

        #endregion
    }
}
