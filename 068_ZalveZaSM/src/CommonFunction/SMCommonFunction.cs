/*
 * Builds BOM door-parameter data for grids. It fetches the parameter definitions, which are cached
 * in a static view. It fetches each BOM's parameter values with a stored procedure and pivots them
 * into one row per BOM header, with one string column per parameter. It then merges those columns
 * into query results, page tables, export tables and the grid column configuration.
 * HandleBOMValueColumn recreates the per-instance BOMHeaderIDDic cache, which
 * HandleBOMGetTableData and HandleBOMTable read and extend, so it must run on an instance before
 * either of them; two static helpers query customer data and order completion ratios.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.ConfigData;

using ZalveZa.PageCommon;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using ZalveZa.SLDBAction;

using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.AppShop;
using NPOI.XSSF.UserModel;
using ZalveZa.BaseType;

namespace ZalveZa.SM.CommonFunction
{
    /// <summary>
    /// Each instance holds its own per-BOM parameter row cache and read-only flag, while the
    /// used-parameter view is static and so shared by all instances.
    /// </summary>
    public class SMCommonFunction
    {
        /// <summary>
        /// Filled on the first successful call to GetUsedBOMDoorParm and kept for the rest of the
        /// process; any RowFilter set on this view is seen by every later reader.
        /// </summary>
        private static DataView _CustomerDataView;
        /// <summary>
        /// Maps a BOM header ID to its pivoted parameter row; the first row seen for an ID is kept
        /// and never replaced until HandleBOMValueColumn creates a new dictionary.
        /// </summary>
        private Dictionary<long, DataRow> BOMHeaderIDDic;

        private DataTable BOMHeaderTable;
        /// <summary>
        /// Copied into the ReadOnly field of each grid column row that PrepareGridConfigData adds;
        /// it is true unless a caller changes it after construction.
        /// </summary>
        public bool ColumnIsReadOnly;

        /// <summary>
        ///     初始化实例。
        /// </summary>
        public SMCommonFunction()
        {
            ColumnIsReadOnly = true;
        }

        /// <summary>
        ///     获取BOM单的门参数值
        /// </summary>
        public static void FunctionForGetParmValue(List<string> lstBOMHeader, out DataTable dtAllParmValue, out Dictionary<long, DataTable> dictParmValue)
        {
            // Both outputs start empty, so if the procedure returns no rows the caller gets a
            // table with no columns and an empty dictionary.
            dtAllParmValue = new DataTable();
            dictParmValue = new Dictionary<long, DataTable>();

            // Joins the IDs with commas, e.g. ["5","7"] gives "5,7"; this is the only value set on
            // the input row, and SessionID, LoginName and the two table columns stay null.
            var sBOMHeaderIDstr = "";
            for (var i = 0; i < lstBOMHeader.Count; i++)
            {
                if (sBOMHeaderIDstr != "")
                {
                    sBOMHeaderIDstr += ",";
                }
                sBOMHeaderIDstr += lstBOMHeader[i];
            }

            DataTable TParameterTable = null;

            DataSet QueryDataSet = null;

            DataView QueryDataView = null;

            DataRow NewRow = null;

            int functionID = 1000113;
            // The procedure receives its inputs as the single row of this table.
            TParameterTable = new DataTable("IN");
            TParameterTable.Columns.Add("SessionID", typeof(Int64));
            TParameterTable.Columns.Add("LoginName", typeof(string));
            TParameterTable.Columns.Add("BOMHeaderIDstr", typeof(string));
            TParameterTable.Columns.Add("DTAllParm", typeof(DataTable));
            TParameterTable.Columns.Add("DTParmValue", typeof(DataTable));
            NewRow = TParameterTable.NewRow();
            NewRow["BOMHeaderIDstr"] = sBOMHeaderIDstr;
            TParameterTable.Rows.Add(NewRow);
            TParameterTable.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(functionID, TParameterTable, ref QueryDataView, ref QueryDataSet);

            // The first row of the first result table is read for two nested tables: the parameter
            // definitions and the value rows for all requested headers.
            if (QueryDataSet != null && QueryDataSet.Tables.Count > 0 && QueryDataSet.Tables[0].Rows.Count > 0)
            {
                var dtAllParm = QueryDataSet.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                var dtAllParmValueTemp = new DataView(QueryDataSet.Tables[0].Rows[0]["@DTParmValue"] as DataTable);

                // Only parameters whose ParamType is 0 become columns of the pivoted table.
                DataRow[] rowsParmType = dtAllParm.Select("ParamType = 0");
                dtAllParmValue.Columns.Add("BOMHeaderID", typeof(Int64));
                // One output row is added per list entry, in list order; a repeated ID yields a
                // repeated row, while the dictionary keeps only the first filtered copy for it.
                foreach (var sBOMHeaderID in lstBOMHeader)
                {
                    var dr = dtAllParmValue.NewRow();
                    dr["BOMHeaderID"] = sBOMHeaderID;
                    dtAllParmValue.Rows.Add(dr);

                    // The filter compares the column with the ID text as a number, and ToTable
                    // copies just that header's value rows into the dictionary.
                    dtAllParmValueTemp.RowFilter = "BOMHeaderID = " + sBOMHeaderID;

                    //添加的数值行为视图后的数值行
                    if (!dictParmValue.ContainsKey(Convert.ToInt64(sBOMHeaderID)))
                        dictParmValue.Add(Convert.ToInt64(sBOMHeaderID), dtAllParmValueTemp.ToTable());
                }
                dtAllParmValue.AcceptChanges();

                //查出来的数据放到字典中
                Dictionary<string, DataRow> dicAllParmValue = new Dictionary<string, DataRow>();
                // Reads Table rather than the view, so every value row is indexed whatever filter
                // the loop above left; the key is "parameterID,headerID", e.g. "12,5", and the
                // first row per key wins.
                foreach (DataRow drAllParmValue in dtAllParmValueTemp.Table.Rows)
                {
                    Int64 doorparmid = Convert.ToInt64(drAllParmValue["BOMDoorParmID"]);
                    Int64 BOMHeaderid = Convert.ToInt64(drAllParmValue["BOMHeaderID"]);
                    if (!dicAllParmValue.ContainsKey(doorparmid + "," + BOMHeaderid) && !dicAllParmValue.ContainsValue(drAllParmValue))
                    {
                        dicAllParmValue.Add(doorparmid + "," + BOMHeaderid, drAllParmValue);
                    }
                }

                foreach (var dr in rowsParmType)
                {
                    var parmColumnName = dr["ColumnName"].ToString().TrimEnd();
                    Int64 parmColumnID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    // Columns are keyed by the trimmed ColumnName, so if two parameters share a
                    // name only the first one's values are filled in.
                    if (!dtAllParmValue.Columns.Contains(parmColumnName))
                    {
                        dtAllParmValue.Columns.Add(parmColumnName, typeof(string));
                        
                        foreach (DataRow dr1 in dtAllParmValue.Rows)
                        {
                            //将_dicAllParmValue中存放的数据在转换到dtAllParmValue中
                            if (dicAllParmValue.ContainsKey(parmColumnID + "," + dr1["BOMHeaderID"].ToString()))
                            {
                                // Example: parameter 12 named DoorParm_Width with value row (12,
                                // 5, "900") puts "900" in the DoorParm_Width cell of header 5's
                                // row; headers without a value keep DBNull.
                                DataRow drTemp = dicAllParmValue[parmColumnID + "," + dr1["BOMHeaderID"].ToString()];
                                dr1[parmColumnName] = drTemp["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     获取当前需要显示的参数,从服务器去到数据
        /// </summary>
        public static DataView GetUsedBOMDoorParm()
        {
            var args = default(DataTable);
            var usedBOMDoorParm = default(DataView);
            var returnViewData = default(DataSet);

            // Only a call that finds the cache null runs the procedure, passing one row whose ID
            // is null; if that returns a null view the cache stays null and the next call tries
            // again.
            if (_CustomerDataView == null)
            {
                args = new DataTable();
                args.Columns.Add("ID", typeof(int));
                args.Rows.Add(args.NewRow());

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34907, args, ref usedBOMDoorParm, ref returnViewData);

                _CustomerDataView = usedBOMDoorParm;
            }

            // Every caller gets the same DataView object, so a filter set by one caller applies to
            // all others.
            return _CustomerDataView;
        }

        /// <summary>
        ///     处理bom单显示参数值的方法
        /// </summary>
        internal void HandleBOMValueColumn(HandleQueryResultEventArgs e)
        {
            DataView dataView;
            DataView spOutData;
            int oldPageIndex;
            int oldPageTotalCount;
            List<DataColumn> list;
            DataView usedBOMDoorParm;
            DataTable dataTable;
            List<string> lstBOMHeader;

            // Starting a new dictionary drops rows cached by earlier calls, so the page and table
            // handlers fetch values again for every header after each query result.
            BOMHeaderIDDic = new Dictionary<long, DataRow>();

            dataView = e.ResultData;
            spOutData = e.SPOutData;
            oldPageIndex = e.ToPageIndex;
            oldPageTotalCount = e.PageTotalCount;
            list = e.AggregateAddColumns;

            // If the definition view is null or empty, nothing below runs and the event args get
            // back the values they came in with.
            usedBOMDoorParm = GetUsedDoorParmView();

            if (usedBOMDoorParm != null && usedBOMDoorParm.Count > 0)
            {
                // Works on a copy, so the caller's table is left as it was when the join result
                // replaces the view.
                dataTable = dataView.Table.Copy();
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    lstBOMHeader = new List<string>();
                    var nRowCount = dataTable.Rows.Count;
                    for (var iRow = 0; iRow < nRowCount; iRow++)
                    {
                        if (dataTable.Rows[iRow]["BOMHeaderID"] != DBNull.Value)
                        {
                            Int64 iBomID = Convert.ToInt64(dataTable.Rows[iRow]["BOMHeaderID"].ToString());
                            // The dictionary is empty at this point, so only the list check
                            // removes duplicate IDs; rows with a null ID are skipped.
                            if (!BOMHeaderIDDic.ContainsKey(iBomID) && !lstBOMHeader.Contains(dataTable.Rows[iRow]["BOMHeaderID"].ToString()))
                            {
                                lstBOMHeader.Add(dataTable.Rows[iRow]["BOMHeaderID"].ToString());
                            }
                        }
                    }

                    if (lstBOMHeader.Count > 0)
                    {
                        var dvBOMValues = GetBOMDoorParamView(lstBOMHeader);
                        // Inner join on BOMHeaderID: result rows with no pivot row are dropped,
                        // and pivot columns replace same-named columns of the result.
                        dataView = Join(dataTable, dvBOMValues.Table, new[] { dataTable.Columns["BOMHeaderID"] }, new[] { dvBOMValues.Table.Columns["BOMHeaderID"] }).DefaultView;
                    }
                }

                if (list == null)
                {
                    list = new List<DataColumn>();
                }

                // Every used parameter column is added to the aggregate column list, created as a
                // string column when the table lacks it; if no join happened, dataView is still
                // the original view and the columns go onto its table.
                var nColCount = usedBOMDoorParm.Count;
                for (var iCol = 0; iCol < nColCount; iCol++)
                {
                    var fieldName = usedBOMDoorParm[iCol]["ColumnName"].ToString().TrimEnd();
                    if (dataView.Table.Columns.Contains(fieldName))
                        list.Add(dataView.Table.Columns[fieldName]);
                    else
                        list.Add(dataView.Table.Columns.Add(fieldName, typeof(string)));
                }
            }

            // Writes back the paging values read on entry together with the view, which may have
            // been replaced.
            e.ResultData = dataView;
            e.SPOutData = spOutData;
            e.ToPageIndex = oldPageIndex;
            e.PageTotalCount = oldPageTotalCount;
        }

        /// <summary>
        ///     获取当前需要显示的参数视图
        /// </summary>
        private DataView GetUsedDoorParmView()
        {
            return GetUsedBOMDoorParm();
        }

        /// <summary>
        ///     获取参数视图
        /// </summary>
        /// <param name="lstBOMHeader">BOM单ID列表</param>
        private DataView GetBOMDoorParamView(List<string> lstBOMHeader)
        {
            // Returns null for an empty list; otherwise returns the default view of the pivoted
            // table and discards the per-header dictionary from FunctionForGetParmValue.
            DataView dvBOMValue = null;
            if (lstBOMHeader.Count > 0)
            {
                DataTable dtAllParmValue;
                Dictionary<long, DataTable> dictParmValue;
                FunctionForGetParmValue(lstBOMHeader, out dtAllParmValue, out dictParmValue);
                dvBOMValue = dtAllParmValue.DefaultView;
            }
            return dvBOMValue;
        }

        /// <summary>
        ///     用于为网格视图准备参数列定义的方法。
        /// </summary>
        internal void PrepareGridConfigData(GetResultConfigDataArgs e)
        {
            //参数视图
            DataView oldDataView;
            //参数显示列定义数据表
            DataTable dtConfigData;

            // 找ShowSeq最大的字段
            object oMaxSeqNum;
            var nMaxSeqNum = -1;
            string sColumnName;
            string sparamName;
            string sFormatString;
            string origType;
            int nDoorParmDBType;
            bool bUsed;
            bool bDisplay;

            // Keeps parameters that are not forbidden and whose ParamType is 0 or null; the filter
            // is set on the shared cached view, so it stays in force for later callers of
            // GetUsedBOMDoorParm.
            oldDataView = GetUsedDoorParmView();
            oldDataView.RowFilter = "Forbidden <> 1 and isnull(ParamType,0) = 0";

            dtConfigData = (DataTable)e.ResultConfigData;

            // Takes the highest ShowSeq among visible columns; with none it stays -1, so the first
            // added column gets 0, and the cast needs ShowSeq to hold Int32 values.
            oMaxSeqNum = dtConfigData.Compute("max(ShowSeq)", "Visible<>0");
            if (oMaxSeqNum != DBNull.Value)
            {
                nMaxSeqNum = (int)oMaxSeqNum;
            }

            using (var dataViewAllName = new DataView(dtConfigData))
            {
                // In a DataView LIKE expression only % and * are wildcards, so this matches field
                // names that start with the literal DoorParm_ prefix.
                dataViewAllName.RowFilter = "FieldName like 'DoorParm_%'";

                // Existing parameter columns are indexed by field name, keeping the first row per
                // name; a parameter whose ColumnName lacks the prefix is never found here and is
                // added as a new row.
                var dicDefineColumns = new Dictionary<string, DataRow>();
                foreach (DataRowView drv in dataViewAllName)
                {
                    if (!dicDefineColumns.ContainsKey(drv["FieldName"].ToString()))
                    {
                        dicDefineColumns.Add(drv["FieldName"].ToString(), drv.Row);
                    }
                }

                foreach (DataRowView drv in oldDataView)
                {
                    // A missing ParmUsed or IsDisplay counts as false, which makes such a
                    // parameter's new column hidden.
                    if (drv["ParmUsed"] != DBNull.Value)
                    {
                        bUsed = Convert.ToBoolean(drv["ParmUsed"]);
                    }
                    else
                    {
                        bUsed = false;
                    }
                    if (drv["IsDisplay"] != DBNull.Value)
                    {
                        bDisplay = Convert.ToBoolean(drv["IsDisplay"]);
                    }
                    else
                    {
                        bDisplay = false;
                    }

                    sparamName = drv["BOMParmName"].ToString().TrimEnd();

                    nDoorParmDBType = drv["DoorParmDBType"] != DBNull.Value ? Convert.ToInt32(drv["DoorParmDBType"]) : 0;

                    // Type code 2 with no format string gets "0"; other parameters keep their
                    // format, with DBNull becoming an empty string.
                    if (nDoorParmDBType == 2 && (drv["FormatString"] == DBNull.Value || drv["FormatString"].ToString().TrimEnd() == ""))
                        sFormatString = "0";
                    else
                        sFormatString = drv["FormatString"].ToString().TrimEnd();

                    sColumnName = drv["ColumnName"].ToString().TrimEnd();

                    // Unknown type codes, and 0 for a null type, fall back to t_nDesc.
                    switch (nDoorParmDBType)
                    {
                        case 1:
                            origType = "t_Bool";
                            break;
                        case 2:
                            origType = "t_BigID";
                            break;
                        case 3:
                            origType = "t_Qty";
                            break;
                        case 4:
                            origType = "t_DTSmall";
                            break;
                        default:
                            origType = "t_nDesc";
                            break;
                    }

                    // An existing column only gets its caption, type and format refreshed; its
                    // visibility, order and width stay as configured.
                    if (dicDefineColumns.ContainsKey(sColumnName))
                    {
                        DataRow boundCol = dicDefineColumns[sColumnName];

                        boundCol["FieldCaption"] = sparamName;
                        boundCol["DataType"] = origType;
                        boundCol["FormatString"] = sFormatString;
                    }
                    else
                    {
                        // New columns follow the visible ones: with a maximum ShowSeq of 14, two
                        // new parameters get 15 and 16.
                        nMaxSeqNum++;

                        var drNew = dtConfigData.NewRow();
                        drNew["Width"] = 60;
                        drNew["FieldName"] = sColumnName;
                        drNew["FieldCaption"] = sparamName;
                        drNew["ShowSeq"] = nMaxSeqNum;
                        // Visible only when the parameter is both used and displayed; Visibility
                        // is set to 1 either way.
                        drNew["Visible"] = bUsed && bDisplay;
                        drNew["Visibility"] = 1;
                        drNew["DataType"] = origType;
                        drNew["ColumnNeedSum"] = 0;
                        drNew["Frozen"] = 0;
                        drNew["CanBeEmpty"] = 1;

                        // ReadOnly follows ColumnIsReadOnly, while the other read-only fields are
                        // fixed at 1.
                        drNew["ReadOnly"] = ColumnIsReadOnly;
                        drNew["ReadOnly_VersionDone"] = 1;
                        drNew["ReadOnly_Approved"] = 1;
                        drNew["ReadOnly_Completed"] = 1;
                        drNew["ReadOnly_Canceled"] = 1;
                        drNew["TextBoxReadOnly"] = 1;

                        drNew["IsAlternatingColumn"] = 0;
                        drNew["AlternatingSameHide"] = 0;
                        drNew["PrintDisplay"] = 0;
                        drNew["IsTotalTextField"] = 0;
                        drNew["IsGroupField"] = 0;
                        drNew["HasPrompt"] = 0;
                        drNew["FormatString"] = sFormatString;

                        dtConfigData.Rows.Add(drNew);
                    }
                }
            }
        }

        /// <summary>
        ///     为返回的数据表添加参数列。
        /// </summary>
        internal void PrepareGridDataForExport(TSGetDataEventArgs e)
        {
            var returnTable = (DataTable)e.ReturnTable;
            if (returnTable != null)
            {
                // Adds an empty string column for each used parameter the table lacks, using
                // whatever filter is currently on the shared view; no values are filled in here.
                var dvUsedParm = GetUsedDoorParmView();
                var nColCount = dvUsedParm.Count;
                for (var i = 0; i < nColCount; i++)
                {
                    var fieldName = dvUsedParm[i]["ColumnName"].ToString().TrimEnd();
                    if (!returnTable.Columns.Contains(fieldName))
                    {
                        returnTable.Columns.Add(fieldName, typeof(string));
                    }
                }
            }
        }

        /// <summary>
        ///     用于处理获取页面数据完成过程的方法。
        /// </summary>
        internal void HandleBOMGetTableData(TSGetPageDataEventArgs e)
        {
            // Reads BOMHeaderIDDic, so HandleBOMValueColumn must already have created it on this
            // instance.
            var tempBOMHeaderTable = (DataTable)e.PageTable;
            if (tempBOMHeaderTable != null && tempBOMHeaderTable.Rows.Count > 0)
            {
                var lstBOMHeader = new List<string>();
                int nRowCount = tempBOMHeaderTable.Rows.Count;
                for (int i = 0; i < nRowCount; i++)
                {
                    if (tempBOMHeaderTable.Rows[i]["BOMHeaderID"] != DBNull.Value)
                    {
                        long iBOMHeaderID = Convert.ToInt64(tempBOMHeaderTable.Rows[i]["BOMHeaderID"].ToString());
                        // Only headers not yet cached are requested; an ID repeated on the page is
                        // listed once per row.
                        if (!BOMHeaderIDDic.ContainsKey(iBOMHeaderID))
                        {
                            lstBOMHeader.Add(tempBOMHeaderTable.Rows[i]["BOMHeaderID"].ToString());
                        }
                    }
                }

                // When every header on the page is already cached, nothing below runs, including
                // the filling of values.
                if (lstBOMHeader.Count > 0)
                {
                    var dvUsedParm = GetUsedDoorParmView();
                    int nColCount = dvUsedParm.Count;
                    for (int i = 0; i < nColCount; i++)
                    {
                        string fieldName = dvUsedParm[i]["ColumnName"].ToString().TrimEnd();
                        if (!tempBOMHeaderTable.Columns.Contains(fieldName))
                        {
                            tempBOMHeaderTable.Columns.Add(fieldName, typeof(string));
                        }
                    }

                    DataView dvBOMParamView = GetBOMDoorParamView(lstBOMHeader);
                    // Caches the first pivot row per header, so later calls reuse it without
                    // querying again.
                    foreach (DataRowView drvBOMValue in dvBOMParamView)
                    {
                        long iBOMHeaderID = Convert.ToInt64(drvBOMValue["BOMHeaderID"].ToString());
                        if (!BOMHeaderIDDic.ContainsKey(iBOMHeaderID))
                        {
                            BOMHeaderIDDic.Add(iBOMHeaderID, drvBOMValue.Row);
                        }
                    }

                    //设置参数值
                    foreach (DataRow drTable in tempBOMHeaderTable.Rows)
                    {
                        // Fills every row whose header is cached, including headers cached by
                        // earlier calls.
                        if (drTable["BOMHeaderID"] != DBNull.Value)
                        {
                            long iBOMHeaderID = Convert.ToInt64(drTable["BOMHeaderID"].ToString());
                            if (BOMHeaderIDDic.ContainsKey(iBOMHeaderID))
                            {
                                foreach (DataColumn dc in dvBOMParamView.Table.Columns)
                                {
                                    // Copies only DoorParm_ columns present in the page table and
                                    // only non-empty values, so a blank or null cached value
                                    // leaves the cell as it was.
                                    if (dc.ColumnName.StartsWith("DoorParm_"))
                                        if (tempBOMHeaderTable.Columns.Contains(dc.ColumnName))
                                            if (BOMHeaderIDDic[iBOMHeaderID][dc.ColumnName].ToString() != "")
                                                drTable[dc.ColumnName] = BOMHeaderIDDic[iBOMHeaderID][dc.ColumnName];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     为返回的数据表添加参数列并填入参数值。
        /// </summary>
        internal void HandleBOMTable(TSGetDataEventArgs e)
        {
            DataTable tempBOMHeaderTable;
            List<string> lstBOMHeader;
            int tableRowCount;
            long iBOMHeaderID;
            DataView dvBOMParamView;
            string fieldName;
            // Reads BOMHeaderIDDic, so HandleBOMValueColumn must already have created it on this
            // instance.
            tempBOMHeaderTable = (DataTable)e.ReturnTable;
            if (tempBOMHeaderTable != null)
            {
                if (tempBOMHeaderTable.Rows.Count > 0)
                {
                    lstBOMHeader = new List<string>();
                    tableRowCount = tempBOMHeaderTable.Rows.Count;
                    for (int i = 0; i < tableRowCount; i++)
                    {
                        if (tempBOMHeaderTable.Rows[i]["BOMHeaderID"] != DBNull.Value)
                        {
                            iBOMHeaderID = Convert.ToInt64(tempBOMHeaderTable.Rows[i]["BOMHeaderID"].ToString());
                            // Same selection as HandleBOMGetTableData: only uncached headers are
                            // fetched, and nothing is filled when all are cached.
                            if (!BOMHeaderIDDic.ContainsKey(iBOMHeaderID))
                            {
                                lstBOMHeader.Add(tempBOMHeaderTable.Rows[i]["BOMHeaderID"].ToString());
                            }
                        }
                    }

                    if (lstBOMHeader.Count > 0)
                    {
                        var dvUsedParm = GetUsedDoorParmView();
                        int nColCount = dvUsedParm.Count;
                        for (int i = 0; i < nColCount; i++)
                        {
                            fieldName = dvUsedParm[i]["ColumnName"].ToString().TrimEnd();
                            if (!tempBOMHeaderTable.Columns.Contains(fieldName))
                            {
                                tempBOMHeaderTable.Columns.Add(fieldName, typeof(string));
                            }
                        }

                        dvBOMParamView = GetBOMDoorParamView(lstBOMHeader);
                        foreach (DataRowView drvBOMValue in dvBOMParamView)
                        {
                            iBOMHeaderID = Convert.ToInt64(drvBOMValue["BOMHeaderID"].ToString());
                            if (!BOMHeaderIDDic.ContainsKey(iBOMHeaderID))
                            {
                                BOMHeaderIDDic.Add(iBOMHeaderID, drvBOMValue.Row);
                            }
                        }

                        foreach (DataRow drGetParmValue in tempBOMHeaderTable.Rows)
                        {
                            if (drGetParmValue["BOMHeaderID"] != DBNull.Value)
                            {
                                iBOMHeaderID = Convert.ToInt64(drGetParmValue["BOMHeaderID"].ToString());
                                if (BOMHeaderIDDic.ContainsKey(iBOMHeaderID))
                                {
                                    foreach (DataColumn dc in dvBOMParamView.Table.Columns)
                                    {
                                        fieldName = dc.ColumnName;
                                        // If the cell holds a non-string value, DBNull included,
                                        // and the cached value is blank after trimming, DBNull is
                                        // written; otherwise the cached value is written. For
                                        // example, a DBNull cell with cached "  " stays DBNull,
                                        // and a cell holding "A" with cached "" becomes "".
                                        if (fieldName.StartsWith("DoorParm_") && tempBOMHeaderTable.Columns.Contains(fieldName))
                                            drGetParmValue[fieldName] = (drGetParmValue[fieldName].GetType() != typeof(string) && BOMHeaderIDDic[iBOMHeaderID][fieldName].ToString().TrimEnd() == "") ? (object)DBNull.Value : BOMHeaderIDDic[iBOMHeaderID][fieldName];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     按关联列连接两个数据表，只保留有匹配的行。
        /// </summary>
        public DataTable Join(DataTable dtFirst, DataTable dtSecond, DataColumn[] FJC, DataColumn[] SJC)
        {
            // Values are copied into this table by column position below, so the order in which
            // its columns are added matters.
            DataTable RT = new DataTable("Join");
            using (DataSet DS = new DataSet())
            {
                // Copies carry the relation, so the caller's tables are not changed; the join
                // columns are looked up by name in the copies.
                DS.Tables.AddRange(new DataTable[] { dtFirst.Copy(), dtSecond.Copy() });
                DataColumn[] c1 = new DataColumn[FJC.Length];
                for (int k = 0; k < c1.Length; k++)
                {
                    c1[k] = DS.Tables[0].Columns[FJC[k].ColumnName];
                }

                var c2 = new DataColumn[SJC.Length];
                for (var k = 0; k < c2.Length; k++)
                {
                    c2[k] = DS.Tables[1].Columns[SJC[k].ColumnName];
                }

                // With createConstraints false, parent keys need not be unique, but DataRelation
                // still requires the paired columns to have the same data type.
                var relation = new DataRelation(string.Empty, c1, c2, false);
                DS.Relations.Add(relation);
                int num1 = 0;
                // Keeps the first table's columns that are absent from the second, plus
                // BOMHeaderID even though both tables have it; num1 counts them.
                for (var i = 0; i < dtFirst.Columns.Count; i++)
                {
                    if (!dtSecond.Columns.Contains(dtFirst.Columns[i].ColumnName) || dtFirst.Columns[i].ColumnName == "BOMHeaderID")
                    {
                        num1++;
                        RT.Columns.Add(dtFirst.Columns[i].ColumnName, dtFirst.Columns[i].DataType);
                    }
                }
                var num2 = 0;
                // Then adds each second-table column not already present. With first (BOMHeaderID,
                // Name, DoorParm_W) and second (BOMHeaderID, DoorParm_W), the output is
                // BOMHeaderID, Name, DoorParm_W, and the last value comes from the second table.
                for (var i = 0; i < dtSecond.Columns.Count; i++)
                {
                    if (!RT.Columns.Contains(dtSecond.Columns[i].ColumnName))
                    {
                        num2++;
                        RT.Columns.Add(dtSecond.Columns[i].ColumnName, dtSecond.Columns[i].DataType);
                    }
                }
                // BeginLoadData suspends notifications, index maintenance and constraints until
                // EndLoadData.
                RT.BeginLoadData();
                // Produces one output row per matching child, so a parent with two children yields
                // two rows, and first-table rows with no child are dropped.
                foreach (DataRow dr in DS.Tables[0].Rows)
                {
                    DataRow[] childRows = dr.GetChildRows(relation);
                    if (childRows != null && childRows.Length != 0)
                    {
                        foreach (var t in childRows)
                        {
                            var temp = new object[RT.Columns.Count];
                            // Copies the first-table values of the columns kept in the output into
                            // the leading positions of the output row.
                            for (var c = 0; c < num1; c++)
                            {
                                temp[c] = dr[RT.Columns[c].ColumnName];
                            }
                            for (var c = num1; c < num1 + num2; c++)
                            {
                                temp[c] = t[RT.Columns[c].ColumnName];
                            }

                            // With no primary key on the output table, each call appends a new
                            // row, which is accepted as unchanged.
                            RT.LoadDataRow(temp, true);
                        }
                    }
                }
                RT.EndLoadData();
            }
            return RT;
        }

        /// <summary>
        /// 获取客户数据
        /// </summary>
        /// <param name="strFilter">过滤条件</param>
        public static DataTable GetRefCustomer(string strFilter)
        {
            // Queries the two columns with the caller's filter text; ToTable(true, ...) then keeps
            // one row per distinct pair of InvoiceNo and CustomerNCodeName.
            DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo, CustomerNCodeName", strFilter);
            var dataTableDistinct = dataView.ToTable(true, new string[] { "InvoiceNo", "CustomerNCodeName" });
            return dataTableDistinct;
        }

        /// <summary>
        /// 获取订单完成百分比
        /// </summary>
        /// <param name="dtResult">订单明细数据</param>
        public static void SetFinishPercent(DataTable dtResult)
        {
            string strInvoiceDetailIDFilter;
            string strSelectColumnName;
            string strFilter;
            string strInvoiceDetailID;
            DataView dvResult;

            string invertedCalColumnName = "FinishPercent";
            // Does nothing for a null or empty table, or for one without a FinishPercent column.
            if (dtResult == null)
            {
                return;
            }
            if (dtResult.Rows.Count == 0)
            {
                return;
            }
            if (!dtResult.Columns.Contains(invertedCalColumnName))
            {
                return;
            }
            // The numeric ratio column is added only when it is missing.
            if (!dtResult.Columns.Contains("FinishPercentValue"))
            {
                dtResult.Columns.Add("FinishPercentValue", typeof(decimal));
            }

            strSelectColumnName = "InvoiceDetailID,ProcedureFinishQty,WorkProcedureQty";

            strInvoiceDetailIDFilter = "";
            foreach (DataRow dr in dtResult.Rows)
            {
                long iInvoiceDetailID;
                // IDs that are null or fail to parse are left out of the query list.
                if (dr["InvoiceDetailID"] != DBNull.Value && long.TryParse(dr["InvoiceDetailID"].ToString(), out iInvoiceDetailID))
                {
                    strInvoiceDetailIDFilter = strInvoiceDetailIDFilter + (strInvoiceDetailIDFilter == "" ? "" : ",") + iInvoiceDetailID.ToString();
                }
            }

            // With no usable ID no query runs, and FinishPercentValue stays unset on every row.
            if (strInvoiceDetailIDFilter == "")
            {
                return;
            }

            strFilter = "InvoiceDetailID in(" + strInvoiceDetailIDFilter + ") ";

            // A single query covers all rows; each row then selects its own child rows from the
            // underlying table.
            dvResult = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1019700, strSelectColumnName, strFilter);

            Int64 iTimeSum1;
            Int64 iTimeSum2;
            DataRow[] drChilds;
            int iProcedureFinishQty;
            int iWorkProcedureQty;
            foreach (DataRow dr in dtResult.Rows)
            {
                strInvoiceDetailID = dr["InvoiceDetailID"].ToString();
                // A DBNull ID gives an empty string, and that row is skipped.
                if (strInvoiceDetailID == "")
                    continue;
                iTimeSum2 = 0;
                iTimeSum1 = 0;
                drChilds = dvResult.Table.Select("InvoiceDetailID=" + strInvoiceDetailID);
                for (int i = 0; i < drChilds.Length; i++)
                {
                    // Null quantities count as zero in both sums.
                    if (drChilds[i]["ProcedureFinishQty"] != DBNull.Value)
                        iProcedureFinishQty = Convert.ToInt32(drChilds[i]["ProcedureFinishQty"]);
                    else
                        iProcedureFinishQty = 0;

                    if (drChilds[i]["WorkProcedureQty"] != DBNull.Value)
                        iWorkProcedureQty = Convert.ToInt32(drChilds[i]["WorkProcedureQty"]);
                    else
                        iWorkProcedureQty = 0;

                    iTimeSum2 = iTimeSum2 + iWorkProcedureQty;
                    iTimeSum1 = iTimeSum1 + iProcedureFinishQty;
                }

                // Example: child rows (finished 3, total 10) and (finished 2, total 5) give the
                // text "5/15" and the value 0.3333…; a total of 0 sets both to 0.
                if (iTimeSum2 != 0)
                    dr[invertedCalColumnName] = iTimeSum1 + "/" + iTimeSum2;
                else
                    dr[invertedCalColumnName] = 0;

                // This check uses greater than zero while the text uses non-zero, so a negative
                // total still gets the text but a value of 0.
                if (iTimeSum2 > 0)
                    dr["FinishPercentValue"] = (decimal)iTimeSum1 / (decimal)iTimeSum2;
                else
                    dr["FinishPercentValue"] = 0;
            }
        }
    }
}
