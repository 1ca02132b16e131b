/*
 * Applies per-row editing rules to a grid of attribute definitions. The rules decide which cells
 * can be edited, which constant values the type cell offers, and which related cells are cleared
 * when the type or the numbering flag changes. Each row's rules depend on its ItemAttribIsNCode
 * flag, its ItemAttribDBType value and whether its field name is ItemAttrib1, ItemAttrib2 or
 * ItemAttrib3. The handlers share no state beyond the grid cells. Each one returns early on
 * negative indices and passes any exception to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// 子件工艺属性设置Adapter
    /// </summary>
    public class SBConfigItemAttrib_Result : AdapterResultGrid
    {
        /// <summary>
        /// Passes the grid to the base adapter, which holds it as grdMain.
        /// </summary>
        public SBConfigItemAttrib_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridColumnBuilt()
        {
            // The base builds the columns first, so the column lookup below can find
            // ItemAttribDBType.
            base.OnGridColumnBuilt();

            // The Contains check stops the cast and assignment from failing on layouts without
            // this column.
            if (this.grdMain.Columns.Contains("ItemAttribDBType"))
            {
                (this.grdMain.Columns["ItemAttribDBType"] as TSDataGridViewTextBoxColumn).DataSourceUuniform = false;
            }
        }

        /// <summary>
        /// 属性类型改变前弹出字段常量
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellPromptConstData(object e, ZalveZa.Controls.CellPromptConstDataArgs o)
        {
            try
            {
                // A negative index marks a header cell, and using it as a grid index would fail.
                if (o.ColumnIndex<0)
                    return;

                if (o.RowIndex<0)
                    return;

                string DataPropertyName = this.grdMain.Columns[o.ColumnIndex].DataPropertyName;

                if (DataPropertyName == "ItemAttribDBType")
                {
                    // Convert.ToString turns null or DBNull into an empty string, and TrimEnd
                    // drops trailing padding so padded names still match.
                    string FieldName = Convert.ToString(this.grdMain["ItemAttribFieldName", o.RowIndex].Value).TrimEnd();
                    if (FieldName == "ItemAttrib1" || FieldName == "ItemAttrib2" || FieldName == "ItemAttrib3")
                    {
                        // The criteria string narrows the constant list shown in the prompt for
                        // this row, so the first three fields can only pick 2 or 3.
                        o.CustomerCriteria = "ConstValue in ( '2', '3' )";
                    }
                    else
                    {
                        o.CustomerCriteria = "ConstValue in ( '0' )";
                    }
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }

        /// <summary>
        /// 属性类型改变
        /// </summary>
        private void grdMain_CellValueChanged(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                if (o.ColumnIndex<0)
                    return;

                if (o.RowIndex<0)
                    return;

                string DataPropertyName = this.grdMain.Columns[o.ColumnIndex].DataPropertyName;

                if (DataPropertyName == "ItemAttribDBType")
                {
                    // For example, changing the type to 2 clears the scale, while 3 keeps it. An
                    // empty type cell makes Convert.ToInt32 throw, and the catch below handles
                    // that.
                    if (Convert.ToInt32(this.grdMain["ItemAttribDBType", o.RowIndex].Value) != 3)
                        this.grdMain["ItemAttribNumScale", o.RowIndex].Value = DBNull.Value;
                }
                else if (DataPropertyName == "ItemAttribIsNCode")
                {
                    // Setting the flag forces type 0 and clears the scale; clearing it resets the
                    // numbering class, reference member and editable cells. This matches the
                    // begin-edit locks below.
                    if (Convert.ToBoolean(this.grdMain["ItemAttribIsNCode", o.RowIndex].Value))
                    {
                        this.grdMain["ItemAttribDBType", o.RowIndex].Value = 0;
                        this.grdMain["ItemAttribNumScale", o.RowIndex].Value = DBNull.Value;
                    }
                    else
                    {
                        this.grdMain["NCodeClassID", o.RowIndex].Value = DBNull.Value;
                        this.grdMain["NCodeRefMember", o.RowIndex].Value = 0;
                        this.grdMain["NCodeRefEditable", o.RowIndex].Value = 0;
                    }
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }

        /// <summary>
        /// 编号属性
        /// </summary>
        private void grdMain_CellBeginEdit(object e, DataGridViewCellCancelEventArgs o)
        {
            try
            {
                if (o.ColumnIndex<0)
                    return;

                if (o.RowIndex<0)
                    return;

                string DataPropertyName = this.grdMain.Columns[o.ColumnIndex].DataPropertyName;
                if (DataPropertyName == "ItemAttribDBType")
                {
                    bool IsNCode = Convert.ToBoolean(this.grdMain["ItemAttribIsNCode", o.RowIndex].Value);
                    // The type stays read-only while the row is flagged, so the 0 written above
                    // cannot be edited away.
                    o.Cancel = IsNCode;
                }
                else if (DataPropertyName == "ItemAttribNumScale")
                {
                    bool IsNCode = Convert.ToBoolean(this.grdMain["ItemAttribIsNCode", o.RowIndex].Value);
                    int DBType = Convert.ToInt32(this.grdMain["ItemAttribDBType", o.RowIndex].Value);
                    // For example, an unflagged row with type 3 can edit the scale, but type 2 or
                    // a flagged row cancels the edit.
                    o.Cancel = IsNCode || !(DBType == 3);
                }
                else if (DataPropertyName == "ItemAttribControlType" || DataPropertyName == "NCodeClassID" || DataPropertyName == "NCodeRefMember")
                {
                    bool IsNCode = Convert.ToBoolean(this.grdMain["ItemAttribIsNCode", o.RowIndex].Value);
                    // These numbering-related cells can be edited only on flagged rows.
                    o.Cancel = !IsNCode;
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }

        /// <summary>
        /// Handles begin-edit for the checkbox columns, using the same row checks.
        /// </summary>
        private void grdMain_BoolCellBeginEdit(object e, DataGridViewCellCancelEventArgs o)
        {
            try
            {
                if (o.ColumnIndex<0)
                    return;

                if (o.RowIndex<0)
                    return;

                string DataPropertyName = this.grdMain.Columns[o.ColumnIndex].DataPropertyName;
                if (DataPropertyName == "NCodeRefEditable")
                {
                    bool IsNCode = Convert.ToBoolean(this.grdMain["ItemAttribIsNCode", o.RowIndex].Value);
                    o.Cancel = !IsNCode;
                }
                else if (DataPropertyName == "ItemAttribIsNCode")
                {
                    string FieldName = Convert.ToString(this.grdMain["ItemAttribFieldName", o.RowIndex].Value).TrimEnd();
                    // These three fields cannot be flagged, which keeps them away from the type 0
                    // that setting the flag would force outside their allowed 2 or 3.
                    if (FieldName == "ItemAttrib1" || FieldName == "ItemAttrib2" || FieldName == "ItemAttrib3")
                        o.Cancel = true;
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }
    }
}
