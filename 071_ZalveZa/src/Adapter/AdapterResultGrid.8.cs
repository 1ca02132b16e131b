/*
 * Runs column-expression recalculation for the query result grid and supports its report export
 * and column layout. When a cell edit begins, or when a caller asks for the whole grid,
 * GetCalCellValue finds the calculated fields that depend on the changed column and hands them to
 * WinFunction.eut with four callbacks: GetRelateFieldValue, GetRelateFieldValueType, SetFieldValue
 * and Getchgexps. Each callback builds plugin event args and offers them to _args.PluginQuery
 * first. If the plugin does not mark them Handled, the matching virtual On... method supplies the
 * default behaviour. The rest of the file turns grid columns into report configuration rows,
 * passes width and display-order changes to Presentation, and puts the aggregate row type field in
 * front of grid sorts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.Plugin;
using ZalveZa.PERef;
using ZalveZa.IPresentation;
using System.Linq;


namespace ZalveZa.Adapter
{
    /// <summary>
    /// 表格结果适配器,用来适配普通查询的结果
    /// </summary>
    public partial class AdapterResultGrid : IAdapter.IAdapterResult
    {
        #region 高级表达式计算相关的方法和判断等
        /// <summary>
        /// Recalculates only the row being edited, and only when at least one calculated field
        /// depends on ColumnName. Any exception from the calculation is caught and discarded, so
        /// the edit itself goes ahead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellBeginEdit(TSDataGridViewExt sender, string ColumnName, int RowIndex)
        {
            //取得需要联动的字段集合
            Dictionary<string, string> fields = GetCalCellValue(ColumnName);
            //如果当前编辑字段存在有影响到的字段，则开始计算
            if (fields != null && fields.Count > 0)
            {
                try
                {

                    //把相关的入参传递过去
                    WinFunction.eut(ColumnName, fields, kni, sender, RowIndex, GetRelateFieldValue, GetRelateFieldValueType, SetFieldValue, Getchgexps);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// 处理引用类的字段值获取的方法请求。
        /// </summary>
        /// <param name="sCalField">当前需要计算处理的字段（注意：这个是计算的字段，而不是当前所持单元格的字段）</param>
        /// <param name="sRelatedField">当前需要额外引用的表头字段</param>
        /// <param name="RowIndex">当前表体的行号</param>
        /// <param name="grdMain">TSDataGridViewExt的表格实例，用于从实例中取得其它相关字段的值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetRelateFieldValue(string sCalField, string sRelatedField, object RowIndex, object grdMain)
        {
            // The event args also carry OnCalGetRelateFieldValue, wrapped as a delegate, next to
            // the field names, grid and row.
            PlgCalGetRelateFieldValueEventArgs eArgs = new PlgCalGetRelateFieldValueEventArgs(sCalField, sRelatedField, grdMain, RowIndex, new CalGetRelateFieldValueMethod(OnCalGetRelateFieldValue));
            if (_args.PluginQuery != null)
            {
                _args.PluginQuery.InvokeMethod(eArgs);
            }
            // The default handler runs when there is no plugin or the plugin left Handled false.
            // If neither side sets CalculatedRelateValue, the value returned is whatever the args
            // hold by default.
            if (!eArgs.Handled)
            {
                this.OnCalGetRelateFieldValue(eArgs);
            }
            return eArgs.CalculatedRelateValue;
        }

        /// <summary>
        /// 子类可实现该方法，以为计算过程提供引用的参数值（或控件当前输入的值或界面其它控件的值）
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>把e.CalculatedRelateValue赋值后，框架会自动取其做为计算的参数值进入计算过程</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCalGetRelateFieldValue(CalGetRelateFieldValueEventArgs e)
        {
            string sRelatedField;
            object RowIndex, grdMain;
            // The related field, row and grid are read from Data2, Data3 and Data4 of the args.
            sRelatedField = (string)e.Data2;
            grdMain = e.Data4;
            RowIndex = e.Data3;

            //判断是引用的表头的值是哪个字段
            TSDataGridViewExt grdTmp = (TSDataGridViewExt)grdMain;
            object objRelateValue = null;
            // The row conversion and the grid cast sit outside the try block, so a bad RowIndex or
            // grid object throws to the caller instead of being swallowed.
            int iRow = Convert.ToInt32(RowIndex);
            try
            {
                // A case-insensitive "h." prefix marks a head field. For example, "h.Qty" becomes
                // "Qty" and is read from Presentation.MasterValue. Any other name is read from the
                // cell of that column in the same row. A lookup failure is swallowed and leaves
                // CalculatedRelateValue unset.
                if (sRelatedField.StartsWith("h.", StringComparison.CurrentCultureIgnoreCase))
                {
                    string sRelatedFieldRefName = sRelatedField.Remove(0, 2);

                    //此时，需要引用的字段是表头中的字段
                    objRelateValue = this.Presentation.MasterValue[sRelatedFieldRefName];
                }
                else
                {
                    objRelateValue = grdTmp[sRelatedField, iRow].Value;
                }

                //将取到的值，自动放到e的属性中给以返回
                e.CalculatedRelateValue = objRelateValue;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 用于处理引用类的字段值类型的获取。
        /// </summary>
        /// <param name="sCalField">当前需要计算处理的字段（注意：这个是计算的字段，而不是当前所持单元格的字段）</param>
        /// <param name="sRelatedField">当前需要额外引用的表头字段</param>
        /// <param name="RowIndex">当前表体的行号</param>
        /// <param name="grdMain">TSDataGridViewExt的表格实例，用于从实例中取得其它相关字段的值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Type GetRelateFieldValueType(string sCalField, string sRelatedField, object RowIndex, object grdMain)
        {
            PlgCalGetRelateFieldValueTypeEventArgs eArgs = new PlgCalGetRelateFieldValueTypeEventArgs(sCalField, sRelatedField, grdMain, RowIndex, new CalGetRelateFieldValueTypeMethod(OnCalGetRelateFieldValueType));
            if (_args.PluginQuery != null)
            {
                _args.PluginQuery.InvokeMethod(eArgs);
            }
            if (!eArgs.Handled)
            {
                this.OnCalGetRelateFieldValueType(eArgs);
            }
            // Returns the type chosen by the plugin or by OnCalGetRelateFieldValueType, following
            // the same plugin-first pattern as GetRelateFieldValue.
            return eArgs.CalculatedValueType;
        }

        /// <summary>
        /// 子类可实现该方法，以为计算过程提供引用的参数值（或控件当前输入的值或界面其它控件的值）的类型
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>把e.CalculatedValueType赋值后，框架会自动取其做为计算的参数值类型进入计算过程</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCalGetRelateFieldValueType(CalGetRelateFieldValueTypeEventArgs e)
        {
            string sCalField;
            string sRelatedField;
            object RowIndex;
            TSDataGridViewExt grdTmp;
            Type relValueType;

            // The calculated field name is used only to build the error message below.
            sCalField = (string)e.Data;
            sRelatedField = (string)e.Data2;
            grdTmp = (TSDataGridViewExt)e.Data4;
            RowIndex = e.Data3;
            relValueType = null;
            int iRow = Convert.ToInt32(RowIndex);

            //判断是引用的表头的值是哪个字段
            if (sRelatedField.StartsWith("h.", StringComparison.CurrentCultureIgnoreCase))
            {
                string sRelatedFieldRefName = sRelatedField.Remove(0, 2);
                DataColumn dc = this.Presentation.HeadConfigTable.Columns[sRelatedFieldRefName];
                if (dc != null)
                {
                    relValueType = dc.DataType;
                }
                if (relValueType == null)
                {
                    throw new Exception(string.Concat("字段[", sCalField, "]的表达式相关的单头字段在单头配置中不存在。"));
                }
            }
            else
            {
                // For a grid field, the column's ValueType is used first. When that is null, the
                // DataType of the same-named column in the bound table is used, but only if that
                // table contains the column.
                relValueType = grdTmp.Columns[sRelatedField].ValueType;
                if (relValueType == null && grdTmp.CurrentDataSource != null && grdTmp.CurrentDataSource.Table.Columns.Contains(sRelatedField))
                {
                    relValueType = grdTmp.CurrentDataSource.Table.Columns[sRelatedField].DataType;
                }
            }

            //将取到的值，自动放到e的属性中给以返回
            e.CalculatedValueType = relValueType;
        }

        /// <summary>
        /// 当用户点击某个按钮之后，需要算全单后需要使用该方法
        /// </summary>
        /// <param name="strCauseByColFieldName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {

            // Recalculates every row of this.grdMain for the given trigger column.
            CalColumnExpressionAllRows(this.grdMain, strCauseByColFieldName);
        }
        /// <summary>
        /// 用于处理单元格的自动设置
        /// </summary>
        /// <param name="sCalField"></param>
        /// <param name="RowIndex"></param>
        /// <param name="grdMain"></param>
        /// <param name="sValue"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFieldValue(string sCalField, object RowIndex, object grdMain, object sValue)
        {
            // knn is switched off while the value is written. The finally block turns it back on
            // only if it was on before, even when the plugin or handler throws.
            bool oldflag = this.knn;
            try
            {
                knn = false;

                PlgCalSetFieldValueEventArgs eArgs = new PlgCalSetFieldValueEventArgs(sCalField, sValue, grdMain, RowIndex, new CalSetFieldValueMethod(OnCalSetFieldValue));
                if (_args.PluginQuery != null)
                {
                    _args.PluginQuery.InvokeMethod(eArgs);
                }
                if (!eArgs.Handled)
                {
                    this.OnCalSetFieldValue(eArgs);
                }
            }
            finally
            {
                if (oldflag) knn = true;
            }
        }

        /// <summary>
        /// 子类可实现该方法，以实现自动计算过程中所产生的计算值的自动设置
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCalSetFieldValue(CalSetFieldValueEventArgs e)
        {
            string sCalField;
            object RowIndex;
            object grdMain;
            object sValue;
            TSDataGridViewExt grdTmp;
            int DataPrecision;
            bool IsValueSet = false;
            DataTable dtResultConfig;
            DataRow[] drs;
            string sType;


            sCalField = (string)e.Data;
            RowIndex = e.Data2;
            grdMain = e.Data3;
            sValue = e.Data4;

            grdTmp = (TSDataGridViewExt)grdMain;
            int iRow = Convert.ToInt32(RowIndex);
            dtResultConfig = this.ResultConfigTable;

            #region 确定列的数据类型及相应的精度
            // Precision handling needs exactly one ResultConfigTable row whose FieldName matches.
            // With no row or several rows, the value is written unchanged.
            if (dtResultConfig != null)
            {
                drs = (DataRow[])dtResultConfig.Select(string.Concat("FieldName='", sCalField, "'"));
                if (drs.Length == 1)
                {
                    // A DBNull DataType falls back to "t_nDesc" before the precision lookup.
                    sType = "t_nDesc";
                    if (drs[0]["DataType"] != DBNull.Value)
                    {
                        sType = drs[0]["DataType"].ToString().Trim();
                    }
                    DataPrecision = GetFieldPrecision(sType);
                    // With precision 0, the value goes through Convert.ToInt64, which rounds a
                    // fractional double or decimal to the nearest even number: 2.5 becomes 2 and
                    // 3.5 becomes 4. The result is converted back to the value's original runtime
                    // type.
                    if (DataPrecision == 0)
                    {
                        grdTmp[sCalField, iRow].Value = Convert.ChangeType(Convert.ToInt64(sValue), sValue.GetType());
                        IsValueSet = true;
                    }
                    else if (DataPrecision > 0)
                    {
                        // With a positive precision, the value is rounded away from zero. For
                        // example, 2.345 at precision 2 becomes 2.35, converted back to the
                        // original type. A negative precision falls through to the raw write.
                        grdTmp[sCalField, iRow].Value = Convert.ChangeType(System.Math.Round(Convert.ToDecimal(sValue), DataPrecision, System.MidpointRounding.AwayFromZero), sValue.GetType());
                        IsValueSet = true;
                    }
                }
            }
            #endregion

            if (!IsValueSet)
            {
                grdTmp[sCalField, iRow].Value = sValue;
            }
        }
        /// <summary>
        /// 根据表体行中与编辑列相关的其它列的相关信息（如名称、计算表达式等），依次进行计算，并将计算结果放入相关列的行中。
        /// </summary>
        /// <param name="grdTarget"></param>
        /// <param name="strCauseByColFieldName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void CalColumnExpressionAllRows(TSDataGridViewExt grdTarget, string strCauseByColFieldName)
        {
            //取得需要联动的字段集合
            Dictionary<string, string> fields;
            int rtMax,j;
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block. The calculation
                // status is reset on this.grdMain even when grdTarget is a different grid.
                BeginUpdate();

                //将所有已经计算过的行状态置为ds_WatchCalculate
                this.grdMain.InvalidateAllCalculateateStatus();

                fields = GetCalCellValue(strCauseByColFieldName);
                if (fields != null && fields.Count > 0)
                {
                    j = 0;
                    //最大行号
                    rtMax = grdTarget.GetGridDataTableRowsCount();
                    // eut is called once for each row index, starting at 0 and ending at the value
                    // from GetGridDataTableRowsCount, always with the same field set.
                    while (j <= rtMax)
                    {
                        WinFunction.eut(strCauseByColFieldName, fields, kni, grdTarget, j, GetRelateFieldValue, GetRelateFieldValueType, SetFieldValue, Getchgexps);
                        j++;
                    }
                }
            }
            finally
            {
                // There is no catch block, so an exception still propagates. Before it does, both
                // calculation flags are set to true whatever their earlier values were, and the
                // update is ended.
                this.grdMain.AutoCaculateMode = true;
                this.grdMain.IsCalulateColumnValue = true;
                EndUpdate();
            }
        }
        /// <summary>
        /// 取得有影响关系的字段列表
        /// </summary>
        /// <param name="strCauseByColFieldName">将会影响其它计算字段的当前发生变化的字段名称</param>
        /// <returns>返回的是某列发生变化，需要影响的其它字段集合（自身除外）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<string, string> GetCalCellValue(string strCauseByColFieldName)
        {
            List<string> lstValue;
            Dictionary<string, string> retDic = null;
            if (kni != null)
            {
                // Each kni entry maps a calculated field to the list of field names it refers to.
                // A field is selected when any trimmed name in its list matches the trigger field,
                // ignoring case.
                foreach (KeyValuePair<string, List<string>> FieldCalInfo in kni)
                {
                    lstValue = FieldCalInfo.Value;
                    foreach (string sValue in lstValue)
                    {
                        if (sValue.Trim().Equals(strCauseByColFieldName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (retDic == null)
                            {
                                retDic = new Dictionary<string, string>();
                            }
                            // The break stops after the first match, so a field whose list names
                            // the trigger twice is not added twice. A key that is missing from knj
                            // throws here.
                            retDic.Add(FieldCalInfo.Key, knj[FieldCalInfo.Key]);
                            break;
                        }
                    }
                }
            }
            // Returns null, not an empty dictionary, when nothing depends on the field or kni is
            // null. That is why callers check for both null and zero count.
            return retDic;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Getchgexps(string sCalField, string sRelatedField, object RowIndex, object grdMain, string sExpression)
        {
            // The raw expression travels in the args as Data5. The returned Formula is the
            // expression that the calculation will use.
            PlgCalGetSpecialFormulaEventArgs eArgs = new PlgCalGetSpecialFormulaEventArgs(sCalField, sRelatedField, grdMain, RowIndex, sExpression, new CalGetSpecialFormulaMethod(OnCalGetSpecialFormula));
            if (_args.PluginQuery != null)
            {
                _args.PluginQuery.InvokeMethod(eArgs);
            }
            if (!eArgs.Handled)
            {
                OnCalGetSpecialFormula(eArgs);
            }
            return (string)eArgs.Formula;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCalGetSpecialFormula(CalGetSpecialFormulaEventArgs e)
        {
            string strexp;
            strexp = (string)e.Data5;
            // By default, a Formula that is already set is kept, and the given expression is used
            // only when Formula is null or empty. When a plugin marks the args Handled, its
            // Formula is returned as is.
            if (e.Formula == null || e.Formula == "")
            {
                e.Formula = strexp;
            }
        }
        #endregion


        #region 将表格结果集转成报表查询参数记录的表格

        /// <summary>
        /// 将grd中列数据缓存转成dtReport里一个具体记录
        /// </summary>
        /// <param name="dtReport"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataGridViewResultToReport(ref DataTable dtReport)
        {
            int BizObjID, n, i;
            TSDataGridViewTextBoxColumn col;
            DataRow drInsert;
            DataGridViewContentAlignment gda;

            BizObjID = this.BizObjID;
            n = this.grdMain.Columns.Count;

            // One report row is added for each TSDataGridViewTextBoxColumn with a non-empty Name.
            // Other column types are skipped, and dtReport must already define every column
            // assigned below.
            for (i = 0; i <= n - 1; i++)
            {
                col = this.grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (col == null) continue;
                if (col.Name == "") continue;

                //插入一个新的行
                drInsert = dtReport.NewRow();
                // BizReportID comes from the grid column position, so skipped columns leave gaps.
                // For example, text columns at positions 0 and 2 around a checkbox column get IDs
                // 1 and 3.
                drInsert["BizReportID"] = i + 1;
                drInsert["BizObjID"] = BizObjID;
                drInsert["FieldName"] = col.Name;
                drInsert["RealFieldName"] = col.Name;
                drInsert["MappingName"] = col.Name;
                // The caption is prefixed with PluginNameOfLabelControl and an underscore when
                // that property is set, for example "Lbl_Amount".
                drInsert["FieldCaption"] = String.Concat((!string.IsNullOrEmpty(col.PluginNameOfLabelControl) ? (col.PluginNameOfLabelControl + "_") : ""), col.HeaderText);
                drInsert["Visible"] = col.Visible;
                drInsert["Width_rpt"] = GetColumnWidthString(col);
                drInsert["ZeroToEmpty"] = 0;
                drInsert["FormatString"] = col.DefaultCellStyle.Format;
                drInsert["ShowSeq"] = col.DisplayIndex;

                gda = col.DefaultCellStyle.Alignment;
                // Left and centre alignments in any vertical position map to "Left" and "Center".
                // Every other value, including NotSet, becomes "Right".
                if (gda == DataGridViewContentAlignment.TopLeft || gda == DataGridViewContentAlignment.MiddleLeft || gda == DataGridViewContentAlignment.BottomLeft)
                {
                    drInsert["Alignment_rpt"] = "Left";
                }
                else if (gda == DataGridViewContentAlignment.TopCenter || gda == DataGridViewContentAlignment.MiddleCenter || gda == DataGridViewContentAlignment.BottomCenter)
                {
                    drInsert["Alignment_rpt"] = "Center";
                }
                else
                {
                    drInsert["Alignment_rpt"] = "Right";
                }

                drInsert["Layer"] = 0;//报表图层类型

                dtReport.Rows.Add(drInsert);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetColumnWidthString(DataGridViewColumn column)
        {
            // Columns 5 pixels wide or narrower are reported as "0cm". Any wider column is divided
            // by 3.12 and then by 10, rounded to two places: 100 pixels gives 3.2051, reported as
            // "3.21cm". ToString uses the current culture, so the decimal separator can vary.
            if (column.Width <= 5)
            {
                return string.Concat(0, "cm");
            }
            return (Math.Round(column.Width / 3.12m / 10m, 2).ToString() + "cm");
        }
        #endregion.

        #region ColumnWidthChanged
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                // Negative column indexes are ignored.
                if (e.Column.Index < 0)
                {
                    return;
                }
                else
                {
                    if (this.Presentation != null)
                    {
                        // The width is stored after division by 3.12 and rounding to two places,
                        // so 100 pixels is sent as 32.05. Any failure goes to
                        // TSDataGridViewExt.ExceptionHandle instead of propagating.
                        this.Presentation.SetResultGridWidth(e.Column.Name.ToString(), Math.Round(e.Column.Width / 3.12m, 2));
                    }
                }
            }
            catch (Exception ex)
            {
                TSDataGridViewExt.ExceptionHandle(ex);
            }
        }
        #endregion

        #region grdMain_ChangeGredMainColumnWidth
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_ChangeGredMainColumnWidth(object sender, DataGridViewColumnEventArgs e)
        {

            try
            {
                if (e.Column.Index < 0)
                {
                    return;
                }
                else
                {


                    if (this.Presentation != null)
                    {
                        // The column's DisplayIndex is passed on as its new position.
                        this.Presentation.SetResultGridIsShow(e.Column.Name.ToString(), e.Column.DisplayIndex);

                    }
                }
            }
            catch (Exception ex)
            {
                TSDataGridViewExt.ExceptionHandle(ex);
            }
        }
        #endregion


        #region grdMain_ApplySort
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_ApplySort(object sender, ApplySortEventArgs e)
        {
            string sValue = "";

            // The sort is rewritten only when the page status is disPageRetrieve, kne is true, a
            // sort string exists, and the bound table has the aggregate row type column. In every
            // other case the sort is left as it is.
            if (GetTSDataPageRetrievePageStatus() != TSDataPageRetrieve.enPageStatus.disPageRetrieve)
            {
                return;
            }

            if (!kne)
            {
                return;
            }

            if (string.IsNullOrEmpty(e.Sort))
            {
                return;
            }

            if (grdMain.CurrentDataSource == null)
            {
                return;
            }

            if (!grdMain.CurrentDataSource.Table.Columns.Contains(WinFunction.AggregateRowTypeFieldName))
            {

                return;
            }

            sValue = WinFunction.AggregateRowTypeFieldName;
            // The aggregate row type field becomes the first sort key. For example, "Qty DESC"
            // becomes that field name, a comma and "Qty DESC", so rows are ordered by row type
            // before the user's own sort.
            e.Sort = sValue + "," + e.Sort;


        }
        #endregion

    }
}
