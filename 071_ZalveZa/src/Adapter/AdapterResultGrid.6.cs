/*
 * Part of a grid adapter that turns what the user picked or edited in the grid into rows, tables
 * and a change dataset for the hosting presentation layer. Selection is read either from the
 * grid's selected rows or its selected cells, or from a multi-select check column that is copied
 * into a detached table. For saving, stored procedure names are resolved into kmt, kmu and kmv, a
 * plugin may take over the read, and the default path fills the change dataset and stamps each
 * changed row with log key and log text columns. The flags kmx, kmy and kmz, together with kmw,
 * decide whether the adapter reports unsaved input, and validation lets a plugin decide before the
 * grid's own check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.Plugin;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 表格适配器
    /// </summary>
    public partial class AdapterResultGrid : IAdapterResult
    {
        #region IAdapterResidentLoader 成员

        /// <summary>
        /// 进入交互模式前的预处理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        private void MainPagePreInOperationPrompt()
        {
            // In prompt mode only the pick-back control is set up and the method returns, so the
            // edit prompt below is never shown in that mode.
            if (IsPromptMode)
            {
                if (IsMultiPromptMode)
                {
                    _args.Presentation.SetPickBackButton("_PickBack");
                }
                else
                {
                    _args.Presentation.SetAsyncPickBackColumn();
                }
                return;
            }
            if (!IsShowEditColumn)
            {
                return;
            }
            // The same message text is sent twice: before opening the prompt with false and in the
            // finally block with true, so the second call still happens if
            // ShowItemInOperationPrompt throws.
            string strErrMsg = "正在执行<编辑>，请稍候";
            try
            {
                _args.Presentation.ShowUIMessage(new UIPerformActionShowMsgEventArgs(
                    strErrMsg, false));
                _args.Presentation.ShowItemInOperationPrompt();
            }
            finally
            {
                _args.Presentation.ShowUIMessage(new UIPerformActionShowMsgEventArgs(
                    strErrMsg, true));
            }
        }

        /// <summary>
        /// 读取选中的行
        /// </summary>
        /// <returns>Datarow 列表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        public virtual List<DataRow> ReadSelectedLine()
        {
            // Runs line mapping first so the presentation sees the current row range before the
            // rows are returned.
            LineMapping();
            List<DataRow> lstSelectRows = new List<DataRow>();
            // 获取当前选中列
            if (grdMain.SelectedRows.Count > 0)
            {
                // Walks SelectedRows from the end, so the result follows the reverse of the grid's
                // SelectedRows order, and rows not bound to a DataRowView are skipped.
                for (int i = grdMain.SelectedRows.Count - 1; i >= 0; i--)
                {
                    if (grdMain.SelectedRows[i].DataBoundItem is DataRowView view)
                    {
                        lstSelectRows.Add(view.Row);
                    }
                }
            }//当选择的是单元格或者section
            else
            {
                // Row indexes already seen, so a row with several selected cells is added once;
                // e.g. cells in rows 4, 4 and 2 give two rows, 4 then 2.
                List<int> lstSelectedRows = new List<int>();
                for (int i = grdMain.SelectedCells.Count - 1; i >= 0; i--)
                {
                    int iRow = grdMain.SelectedCells[i].RowIndex;
                    if (lstSelectedRows.Contains(iRow))
                    {
                        continue;
                    }
                    lstSelectedRows.Add(iRow);
                    // The row index is recorded before the binding check, so an unbound row is
                    // also skipped for its later cells.
                    if (!(grdMain.Rows[iRow].DataBoundItem is DataRowView drvCurrRow))
                    {
                        continue;
                    }
                    lstSelectRows.Add(drvCurrRow.Row);
                }
            }

            return lstSelectRows;
        }

        /// <summary>
        /// 响应“数据映射”的Click事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        private void BtnLineMapping_Click(object sender, EventArgs e)
        {
            try
            {
                LineMapping();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 实现选行映射
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        private void LineMapping()
        {
            // The selection count is read before the enabled check, but nothing happens unless
            // mapping is enabled and at least one row is selected.
            int iCount = grdMain.SelectedRows.Count;
            if (!grdMain.LineMappingEnabled)
            {
                return;
            }
            if (iCount <= 0)
            {
                return;
            }

            // Only the first and last entries of SelectedRows are used, and they are swapped when
            // reversed; e.g. indexes 7 and 3 become 3 and 7, giving start 3 and count 5, so any
            // unselected rows between them are covered too.
            int iMin = grdMain.SelectedRows[0].Index;
            int iMax = grdMain.SelectedRows[iCount - 1].Index;
            if (iMin > iMax)
            {
                int iTemp = iMin;
                iMin = iMax;
                iMax = iTemp;
            }
            // Clamps the start index so a negative index is never passed on.
            if (iMin < 0)
            {
                iMin = 0;
            }

            this.Presentation.LineMapping(iMin, iMax - iMin + 1);
        }

        /// <summary>
        /// 读取多选列，并以DataTable返回
        /// </summary>
        /// <returns>选中的数据</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        public DataTable ReadMultiSelect()
        {
            // Stays null when there is no data source or no row is checked, so callers must handle
            // a null table.
            DataTable dtResult = null;
            if (grdMain.DataSource == null)
            {
                return dtResult;
            }

            // Ends editing first, so a check box that was just clicked is committed before its
            // value is read.
            this.Presentation.EndEdit();
            DataView dvSource = (DataView)grdMain.DataSource;
            int iKeyCount = dvSource.Count;
            // Follows the DataView order, so rows hidden by the view are never returned and the
            // output follows the view's sort.
            for (int iRow = 0; iRow < iKeyCount; iRow++)
            {
                DataRow drCurrent = dvSource[iRow].Row;
                // A DBNull or zero value in the multi-select column counts as unchecked; any other
                // value that converts to a nonzero integer counts as checked.
                if (drCurrent[MC_strMultiSelectColumnName] == DBNull.Value)
                {
                    continue;
                }
                if (Convert.ToInt32(drCurrent[MC_strMultiSelectColumnName]) == 0)
                {
                    continue;
                }
                // The schema is cloned only when the first checked row is found, which is why the
                // result stays null when nothing is checked.
                if (dtResult == null)
                {
                    dtResult = drCurrent.Table.Clone();
                }
                DataRow drNew = dtResult.NewRow();
                // Values are copied into a new row, so changes to the result do not touch the
                // grid's table.
                drNew.ItemArray = drCurrent.ItemArray;
                dtResult.Rows.Add(drNew);
            }
            return dtResult;
        }

        /// <summary>
        /// 读取CheckBox的数据行
        /// </summary>
        /// <returns>Datarow 列表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        public List<DataRow> ReadSelectedCheckBox()
        {
            List<DataRow> lstRows = new List<DataRow>();
            // The returned rows belong to the copied table from ReadMultiSelect, not to the grid's
            // source table.
            DataTable dtSelectedData = ReadMultiSelect();

            if (dtSelectedData == null)
            {
                return lstRows;
            }
            int i = dtSelectedData.Rows.Count;
            for (int iPlacePoint = 0; iPlacePoint < i;)
            {
                DataRow drRow = dtSelectedData.Rows[iPlacePoint];
                if (drRow != null)
                {
                    lstRows.Add(drRow);
                }

                iPlacePoint++;
            }
            return lstRows;
        }

        /// <summary>
        /// 实际的自定义表名
        /// </summary>
        protected string DPCustomTableNameReal
        {
            get
            {
                // Empty string when the presentation has no CustomDP.
                string strTableName = "";
                if (this.Presentation.CustomDP != null)
                {
                    strTableName = this.Presentation.CustomDP.CustomTableNameReal;
                }
                return strTableName;
            }
        }

        /// <summary>
        /// 读取多输入数据源
        /// </summary>
        /// <param name="dsMultiInput">要读入的数据集</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        public void ReadMultiInput(ref DataSet dsMultiInput)
        {
            // Resolves the insert, update and delete procedure names into kmt, kmu and kmv, using
            // the same business object, form and custom table name for each and differing only in
            // the SP type and operation kind.
            kmt = ZalveZa.Helper.WinFunction.GetSpName(
                BizObjID, _args.InsertSPType, this.Presentation.FrmPR, DPCustomTableNameReal,
                ZalveZa.Helper.WinFunction.enMultiInputType.Insert);
            kmu = ZalveZa.Helper.WinFunction.GetSpName(
                BizObjID, _args.UpdateSPType, this.Presentation.FrmPR, DPCustomTableNameReal,
                ZalveZa.Helper.WinFunction.enMultiInputType.Update);
            kmv = ZalveZa.Helper.WinFunction.GetSpName(
                BizObjID, _args.DeleteSPType, this.Presentation.FrmPR, DPCustomTableNameReal,
                ZalveZa.Helper.WinFunction.enMultiInputType.Delete);
            // OnReadMultiInput is passed as a delegate, so a plugin can call the default read from
            // inside its own handler.
            ReadMultiInputPlugin(new PlgReadMultiInputArgs(dsMultiInput, kmt, kmu, kmv,
                this.Presentation.FrmPR, new ReadMultiInputMethod(OnReadMultiInput)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        private void ReadMultiInputPlugin(PlgReadMultiInputArgs e)
        {
            // The plugin runs first; setting Handled skips the default read completely.
            if (this._args.PluginQuery != null)
            {
                this._args.PluginQuery.OnReadMultiInput(e);
            }
            if (e.Handled)
            {
                return;
            }
            OnReadMultiInput(e);
        }

        /// <summary>
        /// Read MultiInput
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        protected virtual void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            // Stores the names back from the arguments, so names a plugin changed are the ones
            // kept in kmt, kmu and kmv.
            kmt = args.InsertSP;
            kmu = args.UpdateSP;
            kmv = args.DeleteSP;
            // The change dataset is filled before the data source check, so it is still filled
            // when the grid has no data source and only the log columns are skipped.
            grdMain.GetChangedData(ref args.DSMultiInput, args.InsertSP, args.UpdateSP, args.DeleteSP);
            if (grdMain.DataSource == null)
            {
                return;
            }

            string strKeyField = "";
            // Outside the Intranet setting the log key is always PKey; on Intranet the custom
            // LogKeyFields value is used and PKey is the fallback when it is empty.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag != ZalveZa.AppConfig.Settings.enClientSoftFlag.Intranet)
            {
                strKeyField = PKey;
            }
            else
            {
                strKeyField = this.Presentation.CustomDP.LogKeyFields;
                if (string.IsNullOrEmpty(strKeyField))
                {
                    strKeyField = PKey;
                }
            }

            // Log columns are added only when the grid's table has a column with exactly the
            // chosen key name.
            if (!((DataView)grdMain.DataSource).Table.Columns.Contains(strKeyField))
            {
                return;
            }
            LogMoreInfo(ref args.DSMultiInput, args.InsertSP, strKeyField);
            LogMoreInfo(ref args.DSMultiInput, args.UpdateSP, strKeyField);
            LogMoreInfo(ref args.DSMultiInput, args.DeleteSP, strKeyField);
        }

        /// <summary>
        /// 记录到_LogMoreInfo中
        /// </summary>
        /// <param name="dsMultiInput"></param>
        /// <param name="strTableName"></param>
        /// <param name="strPKey"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        private void LogMoreInfo(ref DataSet dsMultiInput, string strTableName, string strPKey)
        {
            // An empty procedure name or one with no matching table in the dataset is skipped, so
            // missing insert, update or delete tables are tolerated.
            if (string.IsNullOrEmpty(strTableName))
            {
                return;
            }
            if (!dsMultiInput.Tables.Contains(strTableName))
            {
                return;
            }

            DataTable dtLogMoreInfo = dsMultiInput.Tables[strTableName];
            if (!dtLogMoreInfo.Columns.Contains(strTableName) &&
                !dtLogMoreInfo.Columns.Contains("_RecordLogKeyValue"))
            {
                // Adds the two log columns that the loop below fills for every row.
                dtLogMoreInfo.Columns.Add("_RecordLogKeyValue", typeof(string));
                dtLogMoreInfo.Columns.Add("_LogMoreInfo", typeof(string));
            }

            string strKeyPrefix = "";
            if (this.Presentation.LogSetting != null)
            {
                strKeyPrefix = this.Presentation.LogSetting.KeyValuePrefix;
                if (strKeyPrefix != "")
                {
                    strKeyPrefix = strKeyPrefix + "";
                }
            }

            int iBizObjID = 0;
            int iSPType = 0;
            int iNCodeClassID = 0;
            // A table name holding an underscore is parsed as business object, SP type and class
            // id; e.g. "12_3_45" gives 12, 3 and 45. Any part that is missing or not numeric
            // throws here.
            if (strTableName.IndexOf("_") > 0)
            {
                string[] strParts = strTableName.Split(new char[] { '_' });
                iBizObjID = Convert.ToInt32(strParts[0]);
                iSPType = Convert.ToInt32(strParts[1]);
                iNCodeClassID = Convert.ToInt32(strParts[2]);
            }

            int iRowCount = dtLogMoreInfo.Rows.Count;
            for (int iKeyIndex = 0; iKeyIndex < iRowCount; iKeyIndex++)
            {
                DataRow drDP = dtLogMoreInfo.Rows[iKeyIndex];
                // The key value is the prefix, if any, followed by the row's key field value as
                // text.
                drDP["_RecordLogKeyValue"] = string.Concat(strKeyPrefix == "" ? "" : strKeyPrefix, drDP[strPKey]);
                drDP["_LogMoreInfo"] = OnGetMultiInputLogMoreInfo(iBizObjID, iNCodeClassID, iSPType, drDP);
            }
        }

        /// <summary>
        /// 显示在增加或者更新时操作的信息
        /// </summary>
        /// <param name="iBizObjID">对象ID</param>
        /// <param name="iNCodeClassID">表ID</param>
        /// <param name="iSPType">SPType</param>
        /// <param name="row">显示</param>
        /// <returns>信息</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        protected virtual string OnGetMultiInputLogMoreInfo(int iBizObjID, int iNCodeClassID,
            int iSPType, DataRow row)
        {
            // The plugin gets the ids and row first; on Intranet its LogMoreInfo is returned as
            // is, otherwise it is replaced by the text built below.
            ZalveZa.Plugin.GetMultiInputLogMoreInfoEventArgs eArgs =
                new ZalveZa.Plugin.GetMultiInputLogMoreInfoEventArgs(iBizObjID, iNCodeClassID, iSPType, row);
            if (_args.PluginQuery != null)
            {
                _args.PluginQuery.GetMultiInputLogMoreInfo(eArgs);
            }
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Intranet)
            {
                return eArgs.LogMoreInfo;
            }

            string strMsg = "";
            // LogKeyFields is read as a comma separated list; blank entries, fields missing from
            // the row and fields absent from DictFieldTable are skipped.
            string[] strMLogList = this.Presentation.CustomDP.LogKeyFields.Split(new char[] { ',' });
            for (int iPlacePoint = 0; iPlacePoint < strMLogList.Length; iPlacePoint++)
            {
                string strFieldKey = strMLogList[iPlacePoint].Trim();
                if (strFieldKey == "")
                {
                    continue;
                }
                if (!row.Table.Columns.Contains(strFieldKey))
                {
                    continue;
                }
                // Single quotes are doubled so a field name cannot break the filter expression.
                DataRow[] drFieldInfo = this.Presentation.DictFieldTable.Select(
                    "FieldName = '" + strFieldKey.Replace("'", "''") + "'");
                if (drFieldInfo.Length == 0)
                {
                    continue;
                }
                string strCaption = drFieldInfo[0]["FieldCaption"].ToString().Trim();
                string strValue = row[strFieldKey].ToString().Trim();
                decimal decValue = 0m;
                // Numeric values are reformatted without trailing zeros; e.g. "12.5000" becomes
                // "12.5" and "0.5" becomes ".5", while zero and non-numeric text keep their
                // original string.
                decimal.TryParse(strValue, out decValue);
                if (decValue != decimal.Zero)
                {
                    strValue = decValue.ToString("#.##########");
                }
                // Each field adds one bracketed caption and value pair, in list order.
                strMsg = string.Concat(new string[] { strMsg, "[", strCaption, "：", strValue, "]" });
            }
            eArgs.LogMoreInfo = strMsg;
            return eArgs.LogMoreInfo;
        }

        #endregion

        #region MultiInput接口

        /// <summary>
        /// 是否忽略DetailDataTable中的InputChanged属性
        /// </summary>
        public bool IgnoreInputChanged
        {
            get { return kmw; }
            set { kmw = value; }
        }

        /// <summary>
        /// 输入数据是否改变了
        /// </summary>
        /// <returns>是否改变</returns>
        public virtual bool IsInputChanged()
        {
            // When IgnoreInputChanged is set, the adapter never reports a change, even if the grid
            // has errors.
            if (IgnoreInputChanged)
            {
                return false;
            }
            // Reports a change when kmx is set together with kmy or kmz; otherwise the result
            // depends only on whether the grid has errors.
            if (kmx && (kmy || kmz))
            {
                return true;
            }
            return GridHasError();
        }

        /// <summary>
        /// 重置当前适配器所含的数据表的未更改状态
        /// </summary>
        /// <remarks>
        /// 刷新数据源的去掉缓存事件中需要重置，因为去掉缓存前
        /// 如果修改了数据源，则重置此状态后，去掉缓存，则实际数据库
        /// 和实际数据源保持一致，则后续保存时就不会做save
        /// </remarks>
        public void ResetInputUnChanged()
        {
            // Clears all three flags, so IsInputChanged falls back to the grid error check.
            kmy = false;
            kmx = false;
            kmz = false;
        }

        /// <summary>
        /// 设置当前适配器的输入已经改变
        /// </summary>
        /// <remarks>
        /// 由于有些适配器的获取更改的数据需要时间，故当发生更改时只设置一个标志，以减
        /// 低响应时间，在保存前再去实际读取更改后的内容并保存
        /// </remarks>
        public void ResetInputChanged()
        {
            // Sets all three flags, which makes IsInputChanged true unless changes are ignored.
            kmy = true;
            kmx = true;
            kmz = true;
        }

        /// <summary>
        /// 检验输入并看输入是否非空
        /// </summary>
        /// <param name="bInputNotEmpty">输入是否非空</param>
        /// <returns>是否通过检查</returns>
        public virtual bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bInputNotEmpty = false;
            ZalveZa.Plugin.ValidateMultiInputEventArgs e = new ZalveZa.Plugin.ValidateMultiInputEventArgs();
            // A plugin that sets Handled supplies both the validity and the non-empty flag, and
            // the grid is never checked.
            if (this._args.PluginQuery != null)
            {
                this._args.PluginQuery.OnValidateMultiInput(e);
            }
            if (e.Handled)
            {
                bInputNotEmpty = e.InputNotEmpty;
                return e.IsValid;
            }

            bool bResult;
            // The result is valid only when the grid passes and the plugin left IsValid set, so a
            // plugin can fail validation without handling it.
            if (this.grdMain.Validation(out bInputNotEmpty))
            {
                bResult = e.IsValid;
            }
            else
            {
                bResult = false;
            }
            // Input counts as non-empty when either the grid or the plugin reports content.
            if (!bInputNotEmpty && !e.InputNotEmpty)
            {
                bInputNotEmpty = false;
            }
            else
            {
                bInputNotEmpty = true;
            }
            // When empty grids are allowed, the input is always reported as non-empty, so an empty
            // grid does not block the caller.
            if (_args.DataGridAllowEmpty)
            {
                bInputNotEmpty = true;
            }
            return bResult;
        }
        #endregion

        /// <summary>
        /// 默认列表页能读取到的生成数据源
        /// </summary>
        /// <returns>Data表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.NoInlining)]
        public DataView ReadDataSource()
        {
            // Commits the cell being edited and ends the current row's edit, so pending values are
            // in the table before the view is returned.
            grdMain.CommitEdit(DataGridViewDataErrorContexts.Commit);
            if (grdMain.CurrentRow != null)
            {
                DataRowView drvCurrent = grdMain.CurrentRow.DataBoundItem as DataRowView;
                if (drvCurrent != null)
                {
                    drvCurrent.EndEdit();
                }
            }
            // Column widths are saved on each read, as a side effect.
            SetGridColumnWidthToDB();

            DataView dvResult = (DataView)grdMain.DataSource;
            string strSort = grdMain.SortExpression;
            // With a sort expression, a new view over the whole table carries only that sort and
            // not the grid view's row filter; without one, the grid's own view, possibly null, is
            // returned.
            if (dvResult != null && !string.IsNullOrEmpty(strSort))
            {
                dvResult = new DataView(dvResult.Table);
                dvResult.Sort = strSort;
            }
            return dvResult;
        }
    }
}
