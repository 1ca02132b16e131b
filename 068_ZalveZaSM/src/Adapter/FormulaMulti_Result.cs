/*
 * Keeps the per-row fields of a door BOM formula grid consistent with that row's formula type
 * (BOMDoorFormulaType, where DBNull counts as 0). SetAdapterControl must be called once with a
 * FormulaMultiResult control to attach the handlers; nothing below runs before that. Three
 * handlers share one column table keyed by DataPropertyName: value changes clear cells that don't
 * apply to the row, formatting greys them, and begin-edit refuses to edit them. The two prompt
 * handlers read the formula type of the first selected row and use it to narrow the child item
 * lookup. Every handler catches its own exceptions and passes them to WinFunction.DealWithError,
 * so no exception escapes into the grid's event loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.BLSteel;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.WP;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 参数公式关系采集器
    /// </summary>
    public class FormulaMulti_Result : AdapterResultGrid
    {
        /// <summary>
        /// Hands the grid to the base adapter; the handlers below reach it through grdMain.
        /// </summary>
        public FormulaMulti_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void CellPromptReturnDoNotShow(object sender, CellPromptReturnArgs args)
        {
        }
        /// <summary>
        /// 委托事件设置
        /// </summary>
        /// <param name="control"></param>
        public void SetAdapterControl(IAdapterControl control)
        {
            // Precondition: control must be a FormulaMultiResult, otherwise the as-cast yields
            // null and the next line throws a NullReferenceException. Each call adds another set
            // of subscriptions, so calling it twice makes every handler run twice per event.
            FormulaMultiResult uc = (control as FormulaMultiResult);
            // The attached handler has an empty body, so CellPromptReturn has a subscriber that
            // does nothing.
            uc.grdMain.CellPromptReturn += new CellPromptReturnEventHandler(CellPromptReturnDoNotShow);

            #region 公式值类型委托设置

            //公式类型改变时，公式类型影响到其他值
            uc.grdMain.CellValueChanged += new DataGridViewCellEventHandler(uc_CellValueChanged);

            //弹出时重置列的数据源
            uc.grdMain.CellPopupGetDataSource += new DataGridViewCellEventHandler(grdMain_CellPopupGetDataSource);

            // Adds an ItemType page parameter to the ChildItemNCodeID prompt, derived from the
            // selected row's formula type.
            uc.grdMain.CellPromptParmsNeed += new CellPromptParmsNeedEventHandler(grdMain_CellPromptParmsNeed);

            //按公式类型过滤弹出选择的数据
            uc.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(grdMain_CellPromptBizObjCreated);

            //修改值格式及相关行的可访问性
            uc.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);

            //控制不适用的列不可编辑
            uc.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);

            #endregion 公式值类型委托设置
        }

        #region 公式类型改变时，公式类型影响到其他值

        /// <summary>
        /// 公式类型改变时，公式类型影响到其他值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void uc_CellValueChanged(object sender, DataGridViewCellEventArgs args)
        {
            try
            {
                // Header cells report index -1, and the handler also calls itself with synthesized
                // args, so both indexes are checked before any cell lookup.
                if (args.RowIndex > -1 && args.ColumnIndex > -1)
                {
                    // DBNull is read as type 0. A value that Convert.ToInt32 rejects, or a grid
                    // without a BOMDoorFormulaType column, throws and ends in the catch block
                    // without clearing anything.
                    int formulaType = (grdMain["BOMDoorFormulaType", args.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(grdMain["BOMDoorFormulaType", args.RowIndex].Value);
                    // The switch compares DataPropertyName, not the column's Name, so a column
                    // qualifies only if it is bound to one of these fields.
                    string columnName = grdMain.Columns[args.ColumnIndex].DataPropertyName;

                    bool set = false;

                    // Decides whether the changed cell is inapplicable for this row. For example,
                    // with formulaType 1, ItemAttrib4Formula is cleared while ItemAttrib1Formula
                    // and ItemAttrib2Formula keep their values. With formulaType 2, every
                    // attribute and GT column listed here is cleared.
                    switch (columnName)
                    {
                        case "ItemAttrib1Formula":
                            if (formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        // Unlike the formatting and begin-edit tables, MeterialSeriesNCodeID is
                        // cleared here only by formula type 1 or 2, not by a set
                        // ChildItemValueMode.
                        case "ItemAttrib4Formula":
                        case "MeterialSeriesNCodeID":
                        case "InStallDirection":
                        case "DoorIncisionQty":
                            if (formulaType == 1 || formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ItemAttrib2Formula":
                        case "ItemAttrib3Formula":
                        case "ItemAttrib5Formula":
                        case "ItemAttrib6Formula":
                        case "GTStyleFormula":
                        case "GTFittingFormula":
                        case "GTModelFormula":
                            if (formulaType == 0 || formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        // Checking Columns.Contains first keeps the ChildItemValueMode lookup from
                        // throwing on grids that lack that column. Once a value mode is chosen,
                        // any child item ID typed into this row is wiped.
                        case "ChildItemNCodeID":
                            if (grdMain.Columns.Contains("ChildItemValueMode") && grdMain["ChildItemValueMode", args.RowIndex].Value != DBNull.Value)
                            {
                                set = true;
                            }

                            break;

                        // Choosing a value mode resets the child item ID, its code and the
                        // material series, so a new value mode never sits beside a stale item.
                        // Setting the mode back to DBNull leaves those cells untouched.
                        case "ChildItemValueMode":
                            if (grdMain[args.ColumnIndex, args.RowIndex].Value != DBNull.Value)
                            {
                                grdMain["ChildItemNCodeID", args.RowIndex].Value = DBNull.Value;
                                grdMain["MeterialSeriesNCodeID", args.RowIndex].Value = DBNull.Value;
                                grdMain["ChildItemNCode", args.RowIndex].Value = DBNull.Value;
                            }

                            break;

                        // When the type changes, the handler is replayed for every other column of
                        // the same row, so cells that no longer apply are cleared at once.
                        // Skipping BOMDoorFormulaType prevents endless recursion. Skipping
                        // ChildItemValueMode keeps a type change from wiping the child item
                        // fields.
                        case "BOMDoorFormulaType":
                            foreach (DataGridViewColumn column in grdMain.Columns)
                            {
                                if (column.DataPropertyName != "BOMDoorFormulaType" && column.DataPropertyName != "ChildItemValueMode")
                                {
                                    uc_CellValueChanged(sender, new DataGridViewCellEventArgs(column.Index, args.RowIndex));
                                }
                            }

                            break;
                    }

                    if (set)
                    {
                        // ID-style columns are reset to DBNull, while the formula text columns are
                        // reset to an empty string.
                        if (columnName == "ChildItemNCodeID" || columnName == "MeterialSeriesNCodeID" || columnName == "ChildItemValueMode")
                        {
                            grdMain[args.ColumnIndex, args.RowIndex].Value = DBNull.Value;
                        }
                        else
                        {
                            grdMain[args.ColumnIndex, args.RowIndex].Value = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed; any cells already cleared before the
                // failure stay cleared.
                WinFunction.DealWithError(ex);
            }
        }

        #endregion 公式类型改变时，公式类型影响到其他值

        #region 弹出时重置列的数据源

        /// <summary>
        /// 弹出时重置列的数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void grdMain_CellPopupGetDataSource(object sender, DataGridViewCellEventArgs args)
        {
            try
            {
                // Runs for whichever column raised the popup, with no check of its name. A column
                // that is not a TSDataGridViewTextBoxColumn throws InvalidCastException, which
                // lands in the catch block.
                TSDataGridViewTextBoxColumn formView = (TSDataGridViewTextBoxColumn)grdMain.Columns[args.ColumnIndex];
                // The column's DataSource is cleared before every popup, so none carries over from
                // an earlier one.
                formView.DataSource = null;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion  弹出时重置列的数据源

        #region 按公式类型设置弹出参数
        /// <summary>
        /// 按公式类型设置弹出参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs args)
        {
            try
            {
                if (args.ColumnIndex > -1 && args.RowIndex > -1)
                {
                    // Only the ChildItemNCodeID prompt receives parameters; all other columns get
                    // none from this handler.
                    if (grdMain.Columns[args.ColumnIndex].DataPropertyName.Equals("ChildItemNCodeID"))
                    {
                        // The type is read from the first selected row returned by
                        // ReadSelectedLine, not from args.RowIndex.
                        List<DataRow> drSelectResult = ReadSelectedLine();
                        // With no selection the user gets a message and the prompt gets no
                        // ItemType parameter.
                        if (drSelectResult.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效行");
                            return;
                        }

                        // Maps the formula type to the prompt's ItemType by adding one: 0 gives
                        // "1", 1 gives "2", 2 gives "3". Any other type adds nothing.
                        switch ((drSelectResult[0]["BOMDoorFormulaType"] == DBNull.Value) ? 0 : Convert.ToInt32(drSelectResult[0]["BOMDoorFormulaType"]))
                        {
                            case 0:
                                args.PageParms.Add("ItemType", "1");
                                break;
                            case 1:
                                args.PageParms.Add("ItemType", "2");
                                break;
                            case 2:
                                args.PageParms.Add("ItemType", "3");
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion  按公式类型设置弹出参数

        #region 按公式类型过滤弹出数据

        /// <summary>
        /// 按公式类型过滤弹出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs args)
        {
            try
            {
                if (args.ColumnIndex > -1 && args.RowIndex > -1)
                {
                    string cname = grdMain.Columns[args.ColumnIndex].DataPropertyName;
                    // Both the ID and the code column share one filter, so either lookup offers
                    // the same items.
                    if (cname.Equals("ChildItemNCodeID") || cname.Equals("ChildItemNCode"))
                    {
                        List<DataRow> drSelectResult = ReadSelectedLine();
                        if (drSelectResult.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效行");
                            return;
                        }

                        // The same one-higher mapping as the prompt parameters: type 0 filters on
                        // ItemType = 1 and so on, always limited to rows with NCodeForbidden = 0.
                        // Other types leave CriteriaCustomer as it was.
                        switch ((drSelectResult[0]["BOMDoorFormulaType"] == DBNull.Value) ? 0 : Convert.ToInt32(drSelectResult[0]["BOMDoorFormulaType"]))
                        {
                            case 0:
                                args.CriteriaCustomer = "NCodeForbidden = 0 and ItemType = 1";
                                break;
                            case 1:
                                args.CriteriaCustomer = "NCodeForbidden = 0 and ItemType = 2";
                                break;
                            case 2:
                                args.CriteriaCustomer = "NCodeForbidden = 0 and ItemType = 3";
                                break;
                        }
                    }
                    else if (cname.Equals("ChildItemValueMode"))
                    {
                        // The value mode lookup is limited to the listed NCodeClassID values,
                        // whatever the formula type.
                        args.CriteriaCustomer = "NCodeClassID in (2061,2068,2067)";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion  按公式类型过滤弹出数据

        #region 修改值格式及相关行的可访问性
        /// <summary>
        /// 修改值格式及相关行的可访问性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs args)
        {
            try
            {
                // CellFormatting fires on every repaint of a cell, so this check and the lookups
                // below run often; they only read cells and never write them.
                if (args.RowIndex > -1 && args.ColumnIndex > -1)
                {
                    int formulaType = (grdMain["BOMDoorFormulaType", args.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(grdMain["BOMDoorFormulaType", args.RowIndex].Value);
                    string columnName = grdMain.Columns[args.ColumnIndex].DataPropertyName;

                    bool set = false;

                    // This table must stay in step with the one in grdMain_CellBeginEdit so that
                    // greyed cells are also locked. It covers ChildItemNCode, which the
                    // value-change handler does not. It also greys MeterialSeriesNCodeID when a
                    // value mode is set.
                    switch (columnName)
                    {
                        case "ItemAttrib1Formula":
                            if (formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ItemAttrib4Formula":
                        case "InStallDirection":
                        case "DoorIncisionQty":
                            if (formulaType == 1 || formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ItemAttrib2Formula":
                        case "ItemAttrib3Formula":
                        case "ItemAttrib5Formula":
                        case "ItemAttrib6Formula":
                        case "GTStyleFormula":
                        case "GTFittingFormula":
                        case "GTModelFormula":
                            if (formulaType == 0 || formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ChildItemNCodeID":
                        case "ChildItemNCode":
                            if (grdMain.Columns.Contains("ChildItemValueMode") && grdMain["ChildItemValueMode", args.RowIndex].Value != DBNull.Value)
                            {
                                set = true;
                            }

                            break;

                        case "MeterialSeriesNCodeID":
                            // && binds tighter than ||, so the value mode check is grouped on its
                            // own. For example, type 0 with ChildItemValueMode filled still greys
                            // the material series column.
                            if (formulaType == 1 || formulaType == 2 ||
                                grdMain.Columns.Contains("ChildItemValueMode") && grdMain["ChildItemValueMode", args.RowIndex].Value != DBNull.Value)
                            {
                                set = true;
                            }

                            break;
                    }

                    if (set)
                    {
                        // Only the background changes; the cell stays editable as far as
                        // formatting is concerned, and grdMain_CellBeginEdit does the blocking.
                        args.CellStyle.BackColor = Color.LightGray;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion  修改值格式及相关行的可访问性

        #region 控制不适用的列不可编辑
        /// <summary>
        /// 控制不适用的列不可编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs args)
        {
            try
            {
                if (args.RowIndex > -1 && args.ColumnIndex > -1)
                {
                    // Same DBNull-as-0 rule as the other handlers, so a new row with no type is
                    // treated as type 0. For example, ItemAttrib2Formula is locked while
                    // ItemAttrib4Formula is editable.
                    int formulaType = (grdMain["BOMDoorFormulaType", args.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(grdMain["BOMDoorFormulaType", args.RowIndex].Value);
                    string columnName = grdMain.Columns[args.ColumnIndex].DataPropertyName;//列名

                    bool set = false;

                    // This must match the greyed columns in grdMain_CellFormatting.
                    switch (columnName)
                    {
                        case "ItemAttrib1Formula":
                            if (formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ItemAttrib4Formula":
                        case "InStallDirection":
                        case "DoorIncisionQty":
                            if (formulaType == 1 || formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ItemAttrib2Formula":
                        case "ItemAttrib3Formula":
                        case "ItemAttrib5Formula":
                        case "ItemAttrib6Formula":
                        case "GTStyleFormula":
                        case "GTFittingFormula":
                        case "GTModelFormula":
                            if (formulaType == 0 || formulaType == 2)
                            {
                                set = true;
                            }

                            break;

                        case "ChildItemNCodeID":
                        case "ChildItemNCode":
                            if (grdMain.Columns.Contains("ChildItemValueMode") && grdMain["ChildItemValueMode", args.RowIndex].Value != DBNull.Value)
                            {
                                set = true;
                            }

                            break;

                        case "MeterialSeriesNCodeID":
                            if (formulaType == 1 || formulaType == 2 ||
                                grdMain.Columns.Contains("ChildItemValueMode") && grdMain["ChildItemValueMode", args.RowIndex].Value != DBNull.Value)
                            {
                                set = true;
                            }

                            break;
                    }

                    // Cancel stops only the user from entering edit mode. Code can still assign
                    // these cells, as uc_CellValueChanged does when it clears them.
                    if (set)
                    {
                        args.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves Cancel unchanged, so the edit proceeds after the error is
                // reported.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion 控制不适用的列不可编辑
    }
}
