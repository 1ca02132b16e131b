/*
 * Builds the column layout of one of the two criteria grids and keeps a sorted item-name list on
 * each item-name cell only while that cell is current. InitializeGridComponent picks the target
 * grid from its flag and wires the prompt, cell-enter and current-cell handlers. It then adds
 * bound columns in a fixed order, adding the relation column and two hidden multi-value columns
 * only when isCriteriaInitialized is true. GrdCriteria_CellEnter gives an item-name cell its own
 * DataView over dtCriteriaConfigFiltered sorted by FieldCaption. GrdCriteria_CurrentCellChanged
 * clears that view once the current cell moves away, using jgz to remember the previous cell
 * address.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.Handle;
using ZalveZa.Classes;
using ZalveZa.StyleResource;
using ZalveZa.ReportPreview;
using ZalveZa.Constants;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 条件项目图层适配器基类
    /// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        /// <summary>
        /// Configures grdCriteria when cFlag is false and grdCriteria4Define when it is true. The
        /// columns come in the order FieldLogic, FieldBracketLeft, FieldName, FieldCompare,
        /// CriteriaRelation, FieldValue, FieldBracketRight, FieldMultiLogic, FieldMultiValue.
        /// CriteriaRelation and the last two are added only when isCriteriaInitialized is true, so
        /// the grid ends with nine columns in that case and six otherwise. Calling it twice on the
        /// same grid would add a second set of columns and attach every handler again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeGridComponent(bool cFlag)
        {
            TSDataGridViewExt grd = this.grdCriteria;
            if (cFlag)
            {
                grd = this.grdCriteria4Define;
            }

            // Names the item-name column, added further down, as the grid's focus column; the
            // string must match that column's Name.
            grd.FocusColumnName = "FieldName";
            grd.DefaultRowHeight = 22;
            grd.InputPromptFlag = true;
            // The same two handlers, jid and jie, receive the input-prompt events for every column
            // of this grid.
            grd.CellEditorInputPromptGetData += new TSEditorInputPromptGetDataEventHandler(this.jid);
            grd.CellEditorInputPromptAfterGetData += new TSEditorInputPromptGetDataEventHandler(this.jie);
            // These two handlers work as a pair: one creates the sorted item list when an
            // item-name cell is entered, the other releases it when the current cell moves on.
            grd.CellEnter += new DataGridViewCellEventHandler(this.GrdCriteria_CellEnter);
            grd.CurrentCellChanged += new EventHandler(this.GrdCriteria_CurrentCellChanged);

            #region 自动生成1
            // Each column is added to grd before its properties are set. Its Name and
            // DataPropertyName are the same string, so the cells bind to the data column of that
            // name and the grid column can be found by it.
            TSDataGridViewTextBoxColumn FieldLogic = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(FieldLogic);
            FieldLogic.HeaderText = "并或";
            FieldLogic.Name = FieldLogic.DataPropertyName = "FieldLogic";        //对应数据库表中的列名称
            FieldLogic.ConstData_ItemSelectionChanged = false;
            FieldLogic.TSValueType = enTSTextBoxValueType.String;
            FieldLogic.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            FieldLogic.ConstValueMemberName = "ConstValue";
            FieldLogic.ClearPromptSetText = string.Empty;
            FieldLogic.ConstDisplayMemberName = "ConstText";
            // Only the ConstText column is shown in the drop-down list, while ConstValue is named
            // as the value member.
            FieldLogic.ListColumns.Add(FieldLogic.ConstDisplayMemberName);
            FieldLogic.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldLogic.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldLogic.ReturnMemberType = enTSTextBoxMemberType.Text;
            FieldLogic.PromptButtonType = enPromptButtonType.DropDown;
            // The cell text is read-only and a drop-down prompt button is shown, so the operator
            // is chosen from the list rather than typed.
            FieldLogic.ReadOnly = true;
            FieldLogic.Width = 50;
            #endregion 自动生成1

            #region 自动生成2
            TSDataGridViewTextBoxColumn FieldBracketLeft = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(FieldBracketLeft);
            FieldBracketLeft.HeaderText = "左括号";
            FieldBracketLeft.Name = FieldBracketLeft.DataPropertyName = "FieldBracketLeft";        //对应数据库表中的列名称
            FieldBracketLeft.ConstData_ItemSelectionChanged = false;
            FieldBracketLeft.TSValueType = enTSTextBoxValueType.String;
            FieldBracketLeft.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            FieldBracketLeft.ConstValueMemberName = "ConstValue";
            FieldBracketLeft.ClearPromptSetText = string.Empty;
            FieldBracketLeft.ConstDisplayMemberName = "ConstText";
            FieldBracketLeft.ListColumns.Add(FieldBracketLeft.ConstDisplayMemberName);
            FieldBracketLeft.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldBracketLeft.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldBracketLeft.ReturnMemberType = enTSTextBoxMemberType.Text;
            FieldBracketLeft.PromptButtonType = enPromptButtonType.DropDown;
            FieldBracketLeft.ReadOnly = true;
            // SaveTextFlag together with TextColumnName names a second data column,
            // FieldBracketLeftText, for the bracket's text beside the FieldBracketLeft value.
            // DataPropertyName is assigned again with the same value, which changes nothing.
            FieldBracketLeft.SaveTextFlag = true;
            FieldBracketLeft.DataPropertyName = "FieldBracketLeft";
            FieldBracketLeft.MemoColumnName = string.Empty;
            FieldBracketLeft.TextColumnName = "FieldBracketLeftText";
            FieldBracketLeft.Width = 50;
            #endregion 自动生成2

            #region 自动生成3
            TSDataGridViewTextBoxColumn FieldName = new TSDataGridViewTextBoxColumn();
            // jgt keeps a reference to this item-name column beyond the scope of this method.
            this.jgt = FieldName;
            grd.Columns.Add(FieldName);
            FieldName.HeaderText = "项目名称";
            FieldName.Name = FieldName.DataPropertyName = "FieldName";        //对应数据库表中的列名称
            FieldName.ConstData_ItemSelectionChanged = false;
            FieldName.TSValueType = enTSTextBoxValueType.String;
            FieldName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Unlike the other lookup columns, this one takes its value and caption from the
            // FieldName and FieldCaption columns of the criteria configuration rather than from
            // ConstValue and ConstText.
            FieldName.ConstValueMemberName = "FieldName";
            FieldName.ClearPromptSetText = string.Empty;
            FieldName.ConstDisplayMemberName = "FieldCaption";
            FieldName.ListColumns.Add(FieldName.ConstDisplayMemberName);
            FieldName.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldName.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldName.ReturnMemberType = enTSTextBoxMemberType.Text;
            // This column uses a List prompt button and is left editable, unlike the drop-down
            // columns around it.
            FieldName.PromptButtonType = enPromptButtonType.List;
            FieldName.ReadOnly = false;
            FieldName.DataPropertyName = "FieldName";
            FieldName.MemoColumnName = string.Empty;
            FieldName.TextColumnName = "FieldCaption";
            FieldName.CustomGetDataMethodFlag = false;
            // The column-level list is the default view of dtCriteriaConfigFiltered, whose sort is
            // not set here. GrdCriteria_CellEnter gives individual cells their own view sorted by
            // FieldCaption.
            FieldName.ConstData = this.dtCriteriaConfigFiltered.DefaultView;
            this.HelpDataTable();
            FieldName.Width = 122;
            #endregion 自动生成3

            #region 自动生成4
            TSDataGridViewTextBoxColumn CompareRunOp = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(CompareRunOp);
            CompareRunOp.HeaderText = "比较";
            // The local variable is CompareRunOp, but the column binds to and is named
            // FieldCompare, so any lookup by name must use FieldCompare.
            CompareRunOp.Name = CompareRunOp.DataPropertyName = "FieldCompare";        //对应数据库表中的列名称
            CompareRunOp.ConstData_ItemSelectionChanged = false;
            CompareRunOp.TSValueType = enTSTextBoxValueType.String;
            CompareRunOp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            CompareRunOp.ConstValueMemberName = "ConstValue";
            CompareRunOp.ClearPromptSetText = string.Empty;
            CompareRunOp.ConstDisplayMemberName = "ConstText";
            CompareRunOp.ListColumns.Add(CompareRunOp.ConstDisplayMemberName);
            CompareRunOp.ValueMember = enTSTextBoxMemberType.ValueText;
            CompareRunOp.LostFocusMember = enTSTextBoxMemberType.ValueText;
            CompareRunOp.ReturnMemberType = enTSTextBoxMemberType.Text;
            CompareRunOp.PromptButtonType = enPromptButtonType.DropDown;
            CompareRunOp.ReadOnly = true;
            CompareRunOp.Width = 60;
            #endregion 自动生成4

            #region 自动生成5
            // CriteriaRelation sits between the compare and value columns only when
            // isCriteriaInitialized is true. Code that relies on column positions must allow for
            // FieldValue and FieldBracketRight moving one place to the right in that case.
            if (this.isCriteriaInitialized)
            {
                TSDataGridViewTextBoxColumn CriteriaRelation = new TSDataGridViewTextBoxColumn();
                grd.Columns.Add(CriteriaRelation);
                CriteriaRelation.HeaderText = "";
                CriteriaRelation.Name = CriteriaRelation.DataPropertyName = "CriteriaRelation";        //对应数据库表中的列名称
                CriteriaRelation.ConstData_ItemSelectionChanged = false;
                // This column is typed Int, unlike the string-typed columns before it, and has an
                // empty header.
                CriteriaRelation.TSValueType = enTSTextBoxValueType.Int;
                CriteriaRelation.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                CriteriaRelation.ConstValueMemberName = "ConstValue";
                CriteriaRelation.ClearPromptSetText = string.Empty;
                CriteriaRelation.ConstDisplayMemberName = "ConstText";
                CriteriaRelation.ListColumns.Add(CriteriaRelation.ConstDisplayMemberName);
                CriteriaRelation.ValueMember = enTSTextBoxMemberType.ValueText;
                CriteriaRelation.LostFocusMember = enTSTextBoxMemberType.ValueText;
                CriteriaRelation.ReturnMemberType = enTSTextBoxMemberType.Text;
                CriteriaRelation.PromptButtonType = enPromptButtonType.DropDown;
                CriteriaRelation.ReadOnly = true;
                CriteriaRelation.Width = 60;
            }
            #endregion 自动生成5

            #region 自动生成6
            TSDataGridViewTextBoxColumn FieldValue = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(FieldValue);
            FieldValue.HeaderText = "值内容";
            FieldValue.Name = FieldValue.DataPropertyName = "FieldValue";        //对应数据库表中的列名称
            FieldValue.ConstData_ItemSelectionChanged = false;
            FieldValue.TSValueType = enTSTextBoxValueType.String;
            // The value column is left-aligned and uses a Blank prompt button, so no list button
            // is offered for free-form values.
            FieldValue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            FieldValue.ConstValueMemberName = "ConstValue";
            FieldValue.ClearPromptSetText = string.Empty;
            FieldValue.ConstDisplayMemberName = "ConstText";
            FieldValue.ListColumns.Add(FieldValue.ConstDisplayMemberName);
            FieldValue.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldValue.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldValue.ReturnMemberType = enTSTextBoxMemberType.Text;
            FieldValue.PromptButtonType = enPromptButtonType.Blank;
            FieldValue.Width = 130;
            FieldValue.CustomGetDataMethodFlag = false;
            #endregion 自动生成6

            #region 自动生成7
            TSDataGridViewTextBoxColumn FieldBracketRight = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(FieldBracketRight);
            FieldBracketRight.HeaderText = "右括号";
            FieldBracketRight.Name = FieldBracketRight.DataPropertyName = "FieldBracketRight";        //对应数据库表中的列名称
            FieldBracketRight.ConstData_ItemSelectionChanged = false;
            FieldBracketRight.TSValueType = enTSTextBoxValueType.String;
            FieldBracketRight.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            FieldBracketRight.ConstValueMemberName = "ConstValue";
            FieldBracketRight.ClearPromptSetText = string.Empty;
            FieldBracketRight.ConstDisplayMemberName = "ConstText";
            FieldBracketRight.ListColumns.Add(FieldBracketRight.ConstDisplayMemberName);
            FieldBracketRight.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldBracketRight.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldBracketRight.ReturnMemberType = enTSTextBoxMemberType.Text;
            FieldBracketRight.PromptButtonType = enPromptButtonType.DropDown;
            FieldBracketRight.ReadOnly = true;
            FieldBracketRight.SaveTextFlag = true;
            FieldBracketRight.DataPropertyName = "FieldBracketRight";
            FieldBracketRight.MemoColumnName = string.Empty;
            FieldBracketRight.TextColumnName = "FieldBracketRightText";
            FieldBracketRight.Width = 50;
            #endregion 自动生成7

            // Without isCriteriaInitialized the method stops here, so FieldMultiLogic and
            // FieldMultiValue only ever exist together with CriteriaRelation.
            if (!this.isCriteriaInitialized)
            {
                return;
            }

            #region 自动生成8
            // The multi-logic column is Int-typed, hidden, and sets SetConstValueAfterSelectFlag,
            // as FieldMultiValue below also does.
            TSDataGridViewTextBoxColumn FieldMultiLogic = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(FieldMultiLogic);
            FieldMultiLogic.HeaderText = "";
            FieldMultiLogic.Name = FieldMultiLogic.DataPropertyName = "FieldMultiLogic";        //对应数据库表中的列名称
            FieldMultiLogic.ConstData_ItemSelectionChanged = false;
            FieldMultiLogic.TSValueType = enTSTextBoxValueType.Int;
            FieldMultiLogic.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            FieldMultiLogic.ConstValueMemberName = "ConstValue";
            FieldMultiLogic.ClearPromptSetText = string.Empty;
            FieldMultiLogic.ConstDisplayMemberName = "ConstText";
            FieldMultiLogic.ListColumns.Add(FieldMultiLogic.ConstDisplayMemberName);
            FieldMultiLogic.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldMultiLogic.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldMultiLogic.ReturnMemberType = enTSTextBoxMemberType.Text;
            FieldMultiLogic.PromptButtonType = enPromptButtonType.DropDown;
            FieldMultiLogic.ReadOnly = true;
            FieldMultiLogic.Width = 150;
            FieldMultiLogic.Visible = false;
            FieldMultiLogic.SetConstValueAfterSelectFlag = true;
            #endregion 自动生成8

            #region 自动生成9
            // Unlike every other column here, this one is given no ConstValue or ConstText member
            // names and no list columns, and it starts hidden.
            TSDataGridViewTextBoxColumn FieldMultiValue = new TSDataGridViewTextBoxColumn();
            grd.Columns.Add(FieldMultiValue);
            FieldMultiValue.HeaderText = "多列值内容";
            FieldMultiValue.Name = FieldMultiValue.DataPropertyName = "FieldMultiValue";        //对应数据库表中的列名称
            FieldMultiValue.ConstData_ItemSelectionChanged = false;
            FieldMultiValue.TSValueType = enTSTextBoxValueType.String;
            FieldMultiValue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            FieldMultiValue.ValueMember = enTSTextBoxMemberType.ValueText;
            FieldMultiValue.LostFocusMember = enTSTextBoxMemberType.ValueText;
            FieldMultiValue.ReturnMemberType = enTSTextBoxMemberType.Text;
            FieldMultiValue.PromptButtonType = enPromptButtonType.Blank;
            FieldMultiValue.Width = 50;
            FieldMultiValue.CustomGetDataMethodFlag = false;
            FieldMultiValue.Visible = false;
            FieldMultiValue.SetConstValueAfterSelectFlag = true;
            #endregion 自动生成9
        }

        /// <summary>
        /// Handles CellEnter. It finds the column by its DataPropertyName, so it keeps working if
        /// the item-name column changes position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdCriteria_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.grdCriteria.Columns[e.ColumnIndex].DataPropertyName != "FieldName") { return; }
            TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)this.grdCriteria[e.ColumnIndex, e.RowIndex];
            // A view is built only when the cell has none. Re-entering the same cell before
            // GrdCriteria_CurrentCellChanged clears it reuses the existing view.
            if (cell.ConstData == null)
            {
                // A new DataView over the same table is created for each cell, so sorting it by
                // FieldCaption leaves the table's DefaultView, used by the column, unchanged.
                DataView dv = new DataView(this.dtCriteriaConfigFiltered);
                dv.Sort = "FieldCaption";
                cell.ConstData = dv;
            }
        }

        /// <summary>
        /// jgz holds the address of the previous current cell. When the address changes and the
        /// previous cell was an item-name cell, that cell's list is cleared, so at most one cell
        /// holds a view at a time. For example, moving from (2,0) to (5,0), where column 2 is
        /// FieldName, clears cell (2,0) and stores (5,0).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdCriteria_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.grdCriteria.CurrentCellAddress != this.jgz)
                {
                    // DataGridView reports (-1,-1) when there is no current cell, so a negative
                    // coordinate skips the clearing. The X and Y checks come first so the Columns
                    // indexer is never called with -1.
                    if (this.jgz.X >= 0 && this.jgz.Y >= 0
                        && this.grdCriteria.Columns[this.jgz.X].DataPropertyName == "FieldName")
                    {
                        TSDataGridViewTextBoxCell headerCell = ((TSDataGridViewTextBoxCell)this.grdCriteria[this.jgz.X, this.jgz.Y]);
                        // Clearing the list lets GrdCriteria_CellEnter build a new sorted view the
                        // next time this cell is entered.
                        headerCell.ConstData = null;
                    }
                    // jgz is updated only inside the change check, so repeated events for the same
                    // cell do nothing.
                    this.jgz = this.grdCriteria.CurrentCellAddress;
                }
            }
            catch (Exception exc)
            {
                // Any exception from the cast or the indexers is shown in a message box instead of
                // escaping the event handler.
                this.ShowMessageBoxForSystemException(exc);
            }
        }
    }
}
