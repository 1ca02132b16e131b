/*
 * Event handlers and helpers for the criteria grid, one part of the partial class. When a
 * FieldValue cell asks for prompt parameters, the handler fills e.Parms with the row's caption,
 * compare mode, logic, multi-value and value. It also adds a '\r'-joined dump of the matching
 * CriteriaConfig row, after adjusting that row's ControlType and PromptReturnField. The
 * paste-from-Excel handler sets ContinueOnNextRow when the row's CriteriaRelation is "1". Both
 * handlers do nothing until isCriteriaInitialized is set, and send any exception to
 * WinFunction.DealWithError. Two helpers compare a business object ID against different sources.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Controls;
using ZalveZa.Constants;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.StyleResource;
using TS.PublicDefine;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 条件项目编辑物件抽象类
    /// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region 事件处理

        #region CellPromptParmsNeed

        /// <summary>
        /// Cell要求提示参数时触发, 可用于根据字段名确定传递哪些栏位到提示选择窗体
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdCriteria_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            // Events raised while the grid is still being built are ignored, so e.Parms stays
            // untouched.
            if (!this.isCriteriaInitialized)
            {
                return;
            }

            try
            {
                // A negative row or column index means no cell is selected, and indexing Rows or
                // Columns with it would throw.
                if (e.SelectRowIndex < 0
                    || e.SelectColumnIndex < 0)
                {
                    return;
                }

                // 只处理查询值栏位
                if (this.grdCriteria.Columns[e.SelectColumnIndex].Name != "FieldValue")
                {
                    return;
                }

                // 得到当前被选择行
                DataGridViewRow dgRow =
                    (DataGridViewRow)this.grdCriteria.Rows[e.SelectRowIndex];

                // 得到当前项栏位名称
                string currentFieldName =
                    (dgRow.Cells["FieldName"].Value == null ?
                        string.Empty : dgRow.Cells["FieldName"].Value.ToString().Trim());

                // A row with no FieldName has no config row to look up, so no keys at all are
                // added to e.Parms.
                if (currentFieldName == string.Empty)
                {
                    return;
                }

                // 传递栏位描述
                ((Dictionary<string, string>)e.Parms).Add("FieldCaption", (dgRow.Cells["FieldName"].FormattedValue == null ? string.Empty : dgRow.Cells["FieldName"].FormattedValue.ToString().Trim()));

                // 传递查询方式
                ((Dictionary<string, string>)e.Parms).Add("FieldCompare", (dgRow.Cells["FieldCompare"].Value == null ? string.Empty : dgRow.Cells["FieldCompare"].Value.ToString().Trim()));

                // 传递逻辑关系
                ((Dictionary<string, string>)e.Parms).Add("FieldMultiLogic", (dgRow.Cells["FieldMultiLogic"].Value == null ? string.Empty : dgRow.Cells["FieldMultiLogic"].Value.ToString().Trim()));

                // 传递复制查询值
                ((Dictionary<string, string>)e.Parms).Add("FieldMultiValue", (dgRow.Cells["FieldMultiValue"].Value == null ? string.Empty : dgRow.Cells["FieldMultiValue"].Value.ToString().Trim()));

                // 传递查询值
                ((Dictionary<string, string>)e.Parms).Add("FieldValue", (dgRow.Cells["FieldValue"].Value == null ? string.Empty : dgRow.Cells["FieldValue"].Value.ToString().Trim()));

                // 存放栏位名称(字符串)
                StringBuilder sbFieldName = new StringBuilder();

                // 存放栏位值(字符串)
                StringBuilder sbValue = new StringBuilder();

                // 存放类共栏位值(字符串)
                StringBuilder sbType = new StringBuilder();

                // The view is built over the shared config table and is disposed in the finally
                // block, even if filtering or copying throws.
                DataView dvConfig = new DataView(this.adapterCriteriaInitArgs.CriteriaConfig);

                // 查找出真正需要传递给选取窗体的栏位和条件
                try
                {
                    // The filter matches FieldName exactly, using the trimmed value taken from the
                    // grid row.
                    dvConfig.RowFilter = "FieldName='" + currentFieldName + "'";

                    // Only an exact single match is processed. With zero or several matches the
                    // three builders stay empty, and the Config* keys are still added with empty
                    // strings.
                    if (dvConfig.Count == 1)
                    {
                        // NewRow gives a detached row, and copying ItemArray into it lets the
                        // ControlType and PromptReturnField edits below change only this copy, not
                        // the shared CriteriaConfig table.
                        DataRow dr = this.adapterCriteriaInitArgs.CriteriaConfig.NewRow();
                        dr.ItemArray = dvConfig[0].Row.ItemArray;

                        // 提示类型对象代码
                        int iPromptBizObjID = -1;
                        // Null config columns fall back to defaults: PromptBizObjID -1, DataType
                        // "t_nDesc" and ControlType SelectPrompt.
                        if (dr["PromptBizObjID"] != System.DBNull.Value)
                        {
                            iPromptBizObjID = Convert.ToInt32(dr["PromptBizObjID"]);
                        }

                        // 类型
                        string sDataType = "t_nDesc";
                        if (dr["DataType"] != System.DBNull.Value)
                        {
                            sDataType = dr["DataType"].ToString().Trim();
                        }

                        // 编辑控件类型
                        ERPEditorTypes iControlType = ERPEditorTypes.SelectPrompt;
                        if (dr["ControlType"] != System.DBNull.Value)
                        {
                            iControlType = (ERPEditorTypes)Convert.ToInt32(dr["ControlType"]);
                        }

                        // 提示需改的编辑控件类型, 对应ERPEditorTypes类型的枚举
                        ERPEditorTypes promptNeedEditorType = ERPEditorTypes.SelectPrompt;
                        // Example: DataType "t_Bool" always gives ControlText. ControlType
                        // ControlText with a null PromptBizObjID (kept at -1) also gives
                        // ControlText. Every other combination starts as SelectPrompt.
                        if (sDataType.Equals("t_Bool")
                            || (iControlType == ERPEditorTypes.ControlText && iPromptBizObjID <= 0))
                        {
                            // 如果是Boolean类型或者编辑控件是TextBox而promptBizObjID小于等于0(该栏位没有提示对应的字典表)的话,
                            // 则将编辑控件的类型修改为TextBox
                            promptNeedEditorType = ERPEditorTypes.ControlText;
                        }

                        // 提示时改变提示对应栏位的编辑类型
                        this.OnSetFieldValueCellControl(currentFieldName, ref promptNeedEditorType);

                        // OnSetFieldValueCellControl can change the editor type by ref. CheckBox
                        // and ControlText both write ControlText into the copied row, and any
                        // other result writes SelectPrompt.
                        if (promptNeedEditorType == ERPEditorTypes.CheckBox)
                        {
                            // 不能低调用OnSetFieldValueCellControl时改变, 因为会被下边代码改为NCode
                            dr["ControlType"] = (int)ERPEditorTypes.ControlText;
                        }
                        else if (promptNeedEditorType == ERPEditorTypes.ControlText)
                        {
                            dr["ControlType"] = (int)ERPEditorTypes.ControlText;
                        }
                        else
                        {
                            // 将数据类型修改为NCode类型
                            dr["ControlType"] = (int)ERPEditorTypes.SelectPrompt;

                            // 设定提示的NCode类型
                            if (iControlType == ERPEditorTypes.NCodeClass)
                            {
                                // 如果类共代号大于0, 将返回字段修改为类共代号或类别名称
                                int nCodeClassID = -1;
                                if (dr["NCodeClassID"] != System.DBNull.Value)
                                {
                                    nCodeClassID = Convert.ToInt32(dr["NCodeClassID"]);
                                }

                                // Example: NCodeClassID 5 with DataType "t_BigID" returns
                                // NCodeItemID, and with "t_nDesc" it returns NCodeName. Other data
                                // types, or a class ID of zero or below, keep the configured
                                // PromptReturnField.
                                if (nCodeClassID > 0)
                                {
                                    if (sDataType.Equals("t_BigID"))
                                    {
                                        dr["PromptReturnField"] = "NCodeItemID";
                                    }
                                    else if (sDataType.Equals("t_nDesc"))
                                    {
                                        dr["PromptReturnField"] = "NCodeName";
                                    }
                                }
                            }
                        }

                        // 已处理栏位数
                        int iColumnIndex = 0;
                        // 遍历当前栏位中所有字段
                        foreach (DataColumn dc in this.adapterCriteriaInitArgs.CriteriaConfig.Columns)
                        {
                            // 以DataColumn的ColumnName组件栏位名称
                            // 以DataColumn对应DataRow对应的值组合栏位数值
                            iColumnIndex++;

                            // The counter spots the last column so that no separator follows it.
                            // Example: columns A, B, C give names "A\rB\rC", and the values and
                            // type names follow the same order.
                            if (iColumnIndex != this.adapterCriteriaInitArgs.CriteriaConfig.Columns.Count)
                            {
                                sbFieldName.AppendFormat("{0}{1}", dc.ColumnName, '\r');
                                // Values are trimmed strings, and a DBNull value becomes an empty
                                // string through ToString, so the value list keeps one entry per
                                // column.
                                sbValue.AppendFormat("{0}{1}", dr[dc.ColumnName].ToString().Trim(), '\r');
                                // The type list holds full CLR type names such as System.Int32, in
                                // step with the names and values.
                                sbType.AppendFormat("{0}{1}", dc.DataType.ToString(), '\r');
                            }
                            else
                            {
                                // 最后一个栏位不加分隔符
                                sbFieldName.AppendFormat("{0}", dc.ColumnName);
                                sbValue.AppendFormat("{0}", dr[dc.ColumnName].ToString().Trim());
                                sbType.AppendFormat("{0}", dc.DataType.ToString());
                            }
                        }
                    }
                }
                finally
                {
                    // The view is created before the try, so it is always non-null here.
                    if (dvConfig != null)
                    {
                        dvConfig.Dispose();
                    }
                }

                // 传递可选栏位名称
                ((Dictionary<string, string>)e.Parms).Add("ConfigColumnNames", sbFieldName.ToString());

                // 传递可选栏位名称对应的值
                ((Dictionary<string, string>)e.Parms).Add("ConfigValues", sbValue.ToString());

                // 传递可选栏位名称对应的类型
                ((Dictionary<string, string>)e.Parms).Add("ConfigTypes", sbType.ToString());
            }
            catch (Exception ex)
            {
                // Any failure, including a bad cast of e.Parms or a missing grid column, is handed
                // to the shared error routine instead of reaching the grid's event caller.
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region CellCopyDataFromExcel

        /// <summary>
        /// 当Cell复制不完excel中的值时触发, 可以用于加入从excel中自动添加新行的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdCriteria_CellCopyDataFromExcel(object sender, CellCopyDataFromExcelArgs e)
        {
            // Pastes made before initialization leave the event arguments as the grid supplied
            // them.
            if (!this.isCriteriaInitialized)
            {
                return;
            }

            // Only a FieldValue cell at a valid row and column index is looked at. Pastes into
            // other columns never change ContinueOnNextRow.
            try
            {
                // 导入的行数量大于0
                if (e.RowIndex >= 0)
                {
                    // 最后一次格子索引
                    if (e.ColumnIndex >= 0)
                    {
                        // 如果是查询值栏位
                        if (this.grdCriteria.Columns[e.ColumnIndex].Name == "FieldValue")
                        {
                            // 判断关系类型是否为全等
                            // 是全等类型且只有一列需要复制则添加一行在进行
                            object obj =
                                this.grdCriteria.Rows[e.RowIndex].Cells["CriteriaRelation"].Value;

                            // A null CriteriaRelation is treated as "0", so a row with no relation
                            // never counts as full equality.
                            obj = (obj == null ? "0" : obj.ToString().Trim());

                            // 全等于
                            if (obj.Equals("1"))
                            {
                                // Only relation "1" sets the flag, and it is only ever set to true
                                // here, never back to false.
                                e.ContinueOnNextRow = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from reading the CriteriaRelation cell go to the same shared routine as
                // the prompt handler.
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #endregion

        #region 成员方法

        /// <summary>
        /// 判断是否为隔离字段所用业务对象, 这类业务对象中的"隔离"方式栏位都需要隐藏
        /// </summary>
        /// <param name="bizObjID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsFieldIsoBizObj(int bizObjID)
        {
            // This compares against the BizObjID held by adapterCriteriaInitArgs, not the adapter's own BizObjID used
            // in IsFromThisBizObj.
            return (bizObjID == this.adapterCriteriaInitArgs.BizObjID);
        }

        /// <summary>
        /// 判断是否为当前业务对象
        /// </summary>
        /// <param name="bizObjID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsFromThisBizObj(int bizObjID)
        {
            // This uses the adapter's own BizObjID, which may differ from the one held by adapterCriteriaInitArgs.
            return (bizObjID == this.BizObjID);
        }

        #endregion
    }
}
