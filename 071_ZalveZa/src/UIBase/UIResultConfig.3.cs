/*
 * Keeps the result-grid settings of a report in two tables: bpa, whose rows carry a field name
 * with ascending and descending flags, and bpb, with one row per column holding visibility, print,
 * sum, width, sequence and alignment values. InitializeResultConfig fills both from the schema
 * views of boz, sets the frozen-column and use-default controls, and finally rebinds grdList to
 * bpb. CSTUpdateColWidth and CSTUpdateColShowSeq let callers change one column's row in bpb.
 * SaveResultConfig packs the controls and bpb into a two-table DataSet, submits it in a single
 * call, shows any per-row errors and then calls boz.ResetResultView.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;


namespace ZalveZa.UIBase
{
    /// <summary>
    /// 结果表格配置界面控件：排序配置、列打印配置、冻结列配置
    /// </summary>
    public partial class UIResultConfig : UserControl
    {
        /// <summary>
        /// Looks up the bpb row whose MappingName equals strColName through a filtered DataView and
        /// writes decWidth_rpt into its Width_rpt. Nothing changes when bpb is null or when zero or
        /// several rows match, so a duplicated mapping name is left as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CSTUpdateColWidth(string strColName, decimal decWidth_rpt)
        {
            if (this.bpb == null)
            {
                return;
            }
            DataView dtv_Configs = new DataView(this.bpb);
            try
            {
                // The name is placed between single quotes, so the filter compares it as an exact
                // string literal.
                dtv_Configs.RowFilter = "MappingName='" + strColName + "'";
                if (dtv_Configs.Count == 1)
                {
                    // 更新列宽
                    dtv_Configs[0].Row["Width_rpt"] = decWidth_rpt;
                }
            }
            finally
            {
                if (dtv_Configs != null)
                {
                    dtv_Configs.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the same lookup as CSTUpdateColWidth but writes ShowSeq. Only the value is stored;
        /// the order of the rows in bpb does not change here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CSTUpdateColShowSeq(string strColName, int iShowSeq)
        {
            if (this.bpb == null)
            {
                return;
            }
            DataView dtv_Configs = new DataView(this.bpb);
            try
            {
                dtv_Configs.RowFilter = "MappingName='" + strColName + "'";
                if (dtv_Configs.Count == 1)
                {
                    // 更新显示顺序
                    dtv_Configs[0].Row["ShowSeq"] = iShowSeq;
                }
            }
            finally
            {
                if (dtv_Configs != null)
                {
                    dtv_Configs.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds the sort rows in bpa from the saved OrderBy text and refreshes each bpb column
        /// row from boz.ListSchema. It then reorders bpb so that visible columns come first,
        /// ordered by ShowSeq, and binds the grid to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeResultConfig()
        {
            DataTable dtb_Fields = this.boz.FieldsTable;
            DataView dtv_rpt = this.boz.QueryFormSchema;
            DataView dtv_ListSchema = this.boz.ListSchema;
            // bpa is emptied first, so calling this method again does not add the sort rows a
            // second time.
            this.bpa.Clear();

            string strOrderBy = "";
            int iFrozenColCount = 0;
            bool bListUseDefault = true;
            bool bOrderUseDefault = true;

            // With no query-form row, the values above stay in effect: no sort rows, no frozen
            // columns, and both use-default boxes checked.
            if (dtv_rpt != null && dtv_rpt.Count > 0)
            {
                DataRowView drv_rpt = dtv_rpt[0];
                strOrderBy = drv_rpt["OrderBy"].ToString().Trim();
                iFrozenColCount = Convert.ToInt32(drv_rpt["FrozenColCount"]);
                bListUseDefault = Convert.ToBoolean(drv_rpt["ListUseDefault"]);
                bOrderUseDefault = Convert.ToBoolean(drv_rpt["OrderUseDefault"]);
                // When the default order is chosen, the saved OrderBy text is ignored and
                // boz.DefaultOrderBy is parsed in its place.
                if (bOrderUseDefault)
                {
                    strOrderBy = this.boz.DefaultOrderBy;
                }
                if (strOrderBy != "")
                {
                    string[] strArray = strOrderBy.Split(new char[] { ',' });
                    DataView dtv_Fields = new DataView(dtb_Fields);
                    try
                    {
                        DataRow newRow;
                        DataRowView dr_rpt;
                        string strMappingName;
                        // OrderBy is read as groups of three comma-separated items: the field
                        // name, an unused middle item and a sort flag. For example
                        // "Name,x,A,Date,y,D" gives j = 2 rows, Name ascending and Date
                        // descending. Any incomplete group left at the end is dropped.
                        int j = strArray.Length / 3;
                        int i = 0;
                        while (i < j)
                        {
                            strMappingName = strArray[i * 3].Trim();
                            string strSort = strArray[i * 3 + 2].Trim().ToUpper();
                            newRow = this.bpa.NewRow();
                            newRow["FieldName"] = strMappingName;
                            // Only "A" (in either case, after trimming) means ascending; any other
                            // flag, including an empty one, gives descending.
                            if (strSort == "A")
                            {
                                newRow["SortAsc"] = 1;
                                newRow["SortDesc"] = 0;
                            }
                            else
                            {
                                newRow["SortAsc"] = 0;
                                newRow["SortDesc"] = 1;
                            }
                            dtv_Fields.RowFilter = "FieldName='" + strMappingName + "'";
                            // DataType and FieldCaption are filled only when exactly one field
                            // matches, so an unknown name still gets a sort row, with those two
                            // columns left empty.
                            if (dtv_Fields.Count == 1)
                            {
                                dr_rpt = dtv_Fields[0];
                                newRow["DataType"] = dr_rpt["DataType"];
                                newRow["FieldCaption"] = dr_rpt["FieldCaption"];
                            }
                            this.bpa.Rows.Add(newRow);
                            i++;
                        }
                    }
                    finally
                    {
                        if (dtv_Fields != null)
                        {
                            dtv_Fields.Dispose();
                        }
                    }
                }
            }

            this.bpo.Value = Convert.ToDecimal(iFrozenColCount);
            this.bpg.Checked = bOrderUseDefault;
            this.bpr.Checked = bListUseDefault;
            // The grid is unbound while bpb is cleared and refilled below, and it is bound again
            // at the end of the method.
            this.grdList.DataSource = null;

            DataView dtv_Cfg = new DataView(this.bpb);
            try
            {
                // Every ListSchema column that has exactly one bpb row gets its saved settings
                // copied across. bpb rows with no matching schema entry keep their current values.
                for (int i = 0, iCnt = dtv_ListSchema.Count; i < iCnt; i++)
                {
                    DataRowView drv_Schema = dtv_ListSchema[i];
                    string strMappingName = drv_Schema["MappingName"].ToString().Trim();
                    dtv_Cfg.RowFilter = "MappingName='" + strMappingName + "'";
                    if (dtv_Cfg.Count == 1)
                    {
                        DataRow dr_Cfg = dtv_Cfg[0].Row;
                        dr_Cfg["Visible"] = drv_Schema["Visible"];
                        dr_Cfg["PrintDisplay"] = drv_Schema["PrintDisplay"];
                        dr_Cfg["ColumnNeedSum"] = drv_Schema["ColumnNeedSum"];
                        dr_Cfg["ShowSeq"] = drv_Schema["ShowSeq"];
                        dr_Cfg["Alignment"] = drv_Schema["Alignment"];
                        dr_Cfg["Width_rpt"] = drv_Schema["Width_rpt"];
                        // A missing print width becomes 32.05, the constant rounded to two
                        // decimals.
                        if (dr_Cfg["Width_rpt"] == System.DBNull.Value)
                        {
                            // 未设置打印宽度时使用默认宽度
                            dr_Cfg["Width_rpt"] = Math.Round(32.051282051282051282051282051m, 2);
                        }
                    }
                }
                // The filter is cleared so the sorted copy contains every row. Clearing bpb and
                // merging that copy back puts visible rows first, then orders them by ShowSeq.
                dtv_Cfg.RowFilter = "";
                dtv_Cfg.Sort = "Visible desc,ShowSeq";
                DataTable dtb_Sorted = dtv_Cfg.ToTable();
                try
                {
                    this.bpb.Clear();
                    this.bpb.Merge(dtb_Sorted);
                }
                finally
                {
                    if (dtb_Sorted != null)
                    {
                        dtb_Sorted.Dispose();
                    }
                }
            }
            finally
            {
                if (dtv_Cfg != null)
                {
                    dtv_Cfg.Dispose();
                }
            }
            // The grid is bound to a view made from bpb by WinFunction.DataTableToTSDataView
            // rather than to bpb itself.
            this.grdList.DataSource = WinFunction.DataTableToTSDataView(this.bpb);
        }

        /// <summary>
        /// Builds table "IN" with one row of form-level settings and a second table with one row
        /// per kept column, then sends both in a single MultiSubmit call. The overall result and
        /// then any per-row errors are shown to the user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveResultConfig()
        {
            int BizObjID = this.boz.ReportID;

            DataTable dtb_Rpt;

            // 排序设置更新
            dtb_Rpt = new DataTable("IN");
            // SessionID, LoginName, MenuType and DevMenuFlag are declared here but never set, so
            // their cells stay DBNull; the same applies to MenuType and DevMenuFlag in the column
            // table.
            dtb_Rpt.Columns.Add("SessionID", typeof(long));
            dtb_Rpt.Columns.Add("LoginName", typeof(string));
            dtb_Rpt.Columns.Add("BizObjID", typeof(int));
            dtb_Rpt.Columns.Add("CriteriaProject", typeof(string));
            dtb_Rpt.Columns.Add("OrderBy", typeof(string));
            dtb_Rpt.Columns.Add("FrozenColCount", typeof(int));
            dtb_Rpt.Columns.Add("ListUseDefault", typeof(byte));
            dtb_Rpt.Columns.Add("OrderUseDefault", typeof(byte));
            dtb_Rpt.Columns.Add("MenuType", typeof(int));
            dtb_Rpt.Columns.Add("DevMenuFlag", typeof(int));
            {
                DataRow dr_Cri = dtb_Rpt.NewRow();
                dr_Cri["BizObjID"] = BizObjID;
                dr_Cri["CriteriaProject"] = "";
                dr_Cri["OrderBy"] = GetOrderByString();
                dr_Cri["FrozenColCount"] = Convert.ToInt32(this.bpo.Value);
                // Convert.ToByte on a bool gives 1 for checked and 0 for unchecked, which matches
                // the byte columns.
                dr_Cri["ListUseDefault"] = Convert.ToByte(this.bpr.Checked);
                dr_Cri["OrderUseDefault"] = Convert.ToByte(this.bpg.Checked);
                dtb_Rpt.Rows.Add(dr_Cri);
            }
            // After this call the settings row is in the Unchanged state, while the column rows
            // added below stay in the Added state.
            dtb_Rpt.AcceptChanges();

            // The column table's name comes from GetMultiInputTableName in Insert mode. The same
            // name is used later to find the matching result table in dts_Return.
            DataTable dtb_ColumnDesc = new DataTable(WinFunction.GetMultiInputTableName(
                BizObjID, 18505, 0, "", WinFunction.enMultiInputType.Insert));
            dtb_ColumnDesc.Columns.Add("BizObjID", typeof(int));
            dtb_ColumnDesc.Columns.Add("CriteriaProject", typeof(string));
            dtb_ColumnDesc.Columns.Add("MappingName", typeof(string));
            dtb_ColumnDesc.Columns.Add("Visible", typeof(byte));
            dtb_ColumnDesc.Columns.Add("PrintDisplay", typeof(byte));
            dtb_ColumnDesc.Columns.Add("ColumnNeedSum", typeof(byte));
            dtb_ColumnDesc.Columns.Add("Width_rpt", typeof(float));
            dtb_ColumnDesc.Columns.Add("ShowSeq", typeof(int));
            dtb_ColumnDesc.Columns.Add("Alignment", typeof(byte));
            dtb_ColumnDesc.Columns.Add("MenuType", typeof(int));
            dtb_ColumnDesc.Columns.Add("DevMenuFlag", typeof(int));

            // Commits any cell still being edited in the grid, so that the value typed last is
            // present in bpb before it is read.
            this.EndGridEdit();

            string strMapingName = "";
            int iCnt = this.bpb.Rows.Count;
            DataRow dr_SchemaDetail;
            DataRow dr_DescRow;
            for (int i = 0; i < iCnt; i++)
            {
                dr_SchemaDetail = this.bpb.Rows[i];
                // Fields of a deleted row cannot be read, so such rows are skipped.
                if (dr_SchemaDetail.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                strMapingName = "";
                // If reading MappingName throws, the name stays empty and the row is skipped by
                // the check below.
                try
                {
                    strMapingName = dr_SchemaDetail["MappingName"].ToString().Trim();
                }
                catch { }
                if (strMapingName == "")
                {
                    continue;
                }

                // Columns that are neither visible nor printed are not sent at all.
                if (!Convert.ToBoolean(dr_SchemaDetail["Visible"])
                    && !Convert.ToBoolean(dr_SchemaDetail["PrintDisplay"]))
                {
                    continue;
                }

                dr_DescRow = dtb_ColumnDesc.NewRow();
                dr_DescRow["BizObjID"] = BizObjID;
                dr_DescRow["CriteriaProject"] = "";
                dr_DescRow["MappingName"] = strMapingName;
                dr_DescRow["Visible"] = dr_SchemaDetail["Visible"];
                dr_DescRow["PrintDisplay"] = dr_SchemaDetail["PrintDisplay"];
                dr_DescRow["ColumnNeedSum"] = dr_SchemaDetail["ColumnNeedSum"];
                dr_DescRow["Width_rpt"] = dr_SchemaDetail["Width_rpt"];
                dr_DescRow["ShowSeq"] = dr_SchemaDetail["ShowSeq"];
                dr_DescRow["Alignment"] = dr_SchemaDetail["Alignment"];
                dtb_ColumnDesc.Rows.Add(dr_DescRow);
            }

            DataSet dts_Param = new DataSet();
            dts_Param.Tables.Add(dtb_Rpt);
            dts_Param.Tables.Add(dtb_ColumnDesc);

            int iErrCode = 0;
            enDataProxyError iErrCenter = default(enDataProxyError);
            string strErrDesc = "";
            int iErrRowIndex = 0;
            DataView dtv_Return = null;
            DataSet dts_Return = null;

            // Submits both tables with operation code 18501. The overall error values come back
            // through the ref parameters, and the per-table results come back in dts_Return.
            WSSynCaller.MultiSubmit(
                0, 0, "", "", false, 18501,
                dts_Param, 0L, "",
                ref dtv_Return, ref dts_Return,
                ref iErrCode, ref iErrCenter, ref strErrDesc, ref iErrRowIndex);

            // The overall outcome is shown to the user before the per-row results are checked.
            WinFunction.ShowInformation(iErrCode, iErrCenter, strErrDesc, iErrRowIndex);

            // Each row of the returned column table carries its own error fields. Rows with a zero
            // database code and the default proxy error count as success.
            if (dts_Return.Tables.Contains(dtb_ColumnDesc.TableName))
            {
                string strFilter = "";
                DataTable dtb_Result = dts_Return.Tables[dtb_ColumnDesc.TableName];
                int iRowCount = dtb_Result.Rows.Count;
                for (int i = 0; i < iRowCount; i++)
                {
                    DataRow dr = dtb_Result.Rows[i];
                    iErrCenter = (enDataProxyError)Convert.ToInt32(dr["_ErrorDataProxy"]);
                    iErrCode = Convert.ToInt32(dr["_ErrorDataBase"]);
                    strErrDesc = dr["_ErrorDescription"].ToString().Trim();
                    iErrRowIndex = Convert.ToInt32(dr["_ErrorRowIndex"]);
                    if (iErrCode == 0 && iErrCenter == default(enDataProxyError))
                    {
                        continue;
                    }

                    string strRowErr = "";
                    int iParseResult;
                    WinFunction.ParseDBReturn(iErrCode, iErrCenter, strErrDesc, iErrRowIndex,
                        ref strRowErr, out iParseResult);
                    // The messages for failed rows are joined with line breaks and shown together
                    // in one message box.
                    strFilter = strFilter + (strFilter == "" ? "" : Environment.NewLine) + strRowErr;
                }
                if (strFilter != "")
                {
                    MessageBox.Show(strFilter);
                }
            }

            // Runs after every save, whether or not any row reported an error.
            this.boz.ResetResultView();
        }
    }
}
