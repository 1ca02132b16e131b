/*
 * This part of the grid turns mouse actions on its text-box cells into prompt-button clicks and
 * checkbox toggles. A left mouse-down inside the 20-pixel strip at a cell's right edge raises
 * begin-edit and then a prompt click. If the cell uses a checkbox, the same mouse-down then flips
 * the stored value between true and false, with cancellable begin and end events around the
 * change. A double-click outside that strip on a Prompt or PromptStep cell also raises a prompt
 * click. OnCellPromptClick lets subscribers handle the click first, then shows a column picker or
 * positions a balloon, and HandlePromptReturn feeds a prompt form's result back to the cell at the
 * address read from that form.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
#pragma warning disable      
namespace ZalveZa.UIControl
{
    /// <summary>
    /// 增加了弹出框的设置
    /// </summary>
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        #region [事件]

        /// <summary>
        /// 选中了某个单元格后，并且在单击单元格或者按Enter键提交了编辑单元格数据触发该事件。
        /// 选中了某个单元格后，并且在单击单元格编辑数据之前或者按Enter键提交编辑数据之前触发该事件。
        /// </summary>
        [Category("属性"), Description("选中了某个单元格后，并且在单击单元格或者按Enter键提交了编辑单元格数据触发该事件。")]
        public event DataGridViewCellHandledEventHandler CellPopupManageClicked;

        #endregion

        #region [事件触发操作]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // The current cell is read before the mouse-down is raised, so the later comparison
            // refers to the cell that was current before this click was processed.
            DataGridViewCell currentCell = (DataGridViewCell)GetCurrentCell(this);
            RaiseCellMouseDown(this, e);
            try
            {
                // Negative indexes (a header row or column) end handling here, and so does
                // SuppressPopup; either way no prompt or toggle happens.
                if (GetMouseCellRowIndex(e) < 0 || GetMouseCellColumnIndex(e) < 0 || SuppressPopup)
                {
                    return;
                }
                if (GetMouseButton(e) != MouseButtons.Left)
                {
                    return;
                }

                TSDataGridViewTextBoxCell cellArea = GetCellValueAt(this, GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e)) as TSDataGridViewTextBoxCell;
                if (cellArea == null)
                {
                    return;
                }
                // A click on a cell that is not already current is ignored unless the cell shows a
                // checkbox or has a Popup, PopupAllowPrompt or ComboStep button. The other button
                // types need the cell to be selected by an earlier click.
                if (cellArea != currentCell
                    && !GetUseCheckBox(cellArea)
                    && GetPromptButtonType(cellArea) != enPromptButtonType.Popup
                    && GetPromptButtonType(cellArea) != enPromptButtonType.PopupAllowPrompt
                    && GetPromptButtonType(cellArea) != enPromptButtonType.ComboStep)
                {
                    return;
                }

                Rectangle floatRect = GetCellDisplayBounds(this, GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e), false);
                // The hit test uses coordinates within the cell: x must lie strictly between Width
                // - 20 and Width. For example, with a width of 100, x = 85 opens the prompt, while
                // x = 80 or x = 100 does not. The cell must also have a button type other than
                // None and must not be read-only.
                if (GetMouseX(e) > floatRect.Width - 20
                    && GetMouseX(e) < floatRect.Width
                    && GetMouseY(e) > 0
                    && GetMouseY(e) < floatRect.Height
                    && GetPromptButtonType(cellArea) != enPromptButtonType.None
                    && !IsCellReadOnly(cellArea))
                {
                    DataGridViewCellCancelEventArgs cellEditEvent = new DataGridViewCellCancelEventArgs(GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e));
                    // If a subscriber cancels this begin-edit, the method returns before the
                    // checkbox toggle below as well.
                    RaiseCellBeginEdit(this, cellEditEvent);
                    if (IsCancelRequested(cellEditEvent))
                    {
                        return;
                    }

                    // Only Prompt and PromptStep map to a Prompt click. Every other type that
                    // reaches here, including PopupAllowPrompt and ComboStep, is sent as a Popup
                    // click.
                    enPromptButtonClickType clickType = enPromptButtonClickType.Popup;
                    if (GetPromptButtonType(cellArea) == enPromptButtonType.Prompt
                        || GetPromptButtonType(cellArea) == enPromptButtonType.PromptStep)
                    {
                        clickType = enPromptButtonClickType.Prompt;
                    }
                    CellPromptClickEventArgs cellPromptClickEvent = new CellPromptClickEventArgs(GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e), clickType, true, this);
                    RaiseCellPromptClick(this, cellPromptClickEvent);
                }

                // The checkbox toggle runs whether or not a prompt click was raised above, as long
                // as the cell uses a checkbox and is writable.
                if (!GetUseCheckBox(cellArea) || IsCellReadOnly(cellArea))
                {
                    return;
                }

                DataGridViewCellCancelEventArgs boolEditEvent = new DataGridViewCellCancelEventArgs(GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e));
                RaiseBoolCellBeginEdit(this, boolEditEvent);
                // A cancelled bool begin-edit leaves the value untouched and raises no bool
                // end-edit.
                if (IsCancelRequested(boolEditEvent))
                {
                    return;
                }

                // An empty cell, whether null or DBNull, is treated as unchecked and becomes true
                // on its first click.
                if (GetCellValue(cellArea) == null || GetCellValue(cellArea) == DBNull.Value)
                {
                    SetCellValue(cellArea, true);
                }
                else
                {
                    bool boolValue;
                    // The value is read as trimmed text. Empty text counts as false and the two
                    // word forms map directly, so "false" is stored as true.
                    string text = (string)TrimText(GetCellValue(cellArea).ToString());
                    if (AreStringsEqual(text, ""))
                    {
                        boolValue = false;
                    }
                    else if (CompareStrings(text, "true", true) == 0)
                    {
                        boolValue = true;
                    }
                    else if (CompareStrings(text, "false", true) == 0)
                    {
                        boolValue = false;
                    }
                    else
                    {
                        // Any other text goes through an integer conversion, so a numeric flag
                        // such as 1 is mapped to a bool and then inverted.
                        boolValue = ConvertIntToBool(ConvertToInt(GetCellValue(cellArea)));
                    }
                    // The inverted result is written as a bool, so after a click the cell holds a
                    // bool whatever type it held before.
                    SetCellValue(cellArea, !boolValue);
                }
                // The bool end-edit is raised only after a new value has been written.
                RaiseBoolCellEndEdit(this, new DataGridViewCellEventArgs(GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e)));
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Passes the args to boolCellBeginEditHandler when one is attached. A subscriber that sets
        /// Cancel stops the toggle in OnCellMouseDown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBoolCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (boolCellBeginEditHandler != null)
                {
                    InvokeCellCancelHandler(boolCellBeginEditHandler, this, e);
                }

            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Notifies boolCellEndEditHandler, if one is attached, after a checkbox value has been
        /// flipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBoolCellEndEdit(DataGridViewCellEventArgs e)
        {
            try
            {
                if (boolCellEndEditHandler != null)
                {
                    InvokeCellHandler(boolCellEndEditHandler, this, e);
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            RaiseCellMouseDoubleClick(this, e);
            try
            {
                if (GetMouseCellRowIndex(e) < 0 || GetMouseCellColumnIndex(e) < 0)
                {
                    return;
                }
                if (GetMouseButton(e) != MouseButtons.Left)
                {
                    return;
                }

                Rectangle floatRect = GetCellDisplayBounds(this, GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e), false);
                // A double-click counts only strictly inside the cell and left of the 20-pixel
                // button strip, which mouse-down handles instead. For example, with a width of
                // 100, x must be 1 to 79.
                if (GetMouseX(e) <= 0
                    || GetMouseX(e) >= floatRect.Width - 20
                    || GetMouseY(e) <= 0
                    || GetMouseY(e) >= floatRect.Height)
                {
                    return;
                }

                TSDataGridViewTextBoxCell cellArea = GetCellValueAt(this, GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e)) as TSDataGridViewTextBoxCell;
                if (cellArea == null)
                {
                    return;
                }
                // Popup-style buttons react only to the button strip. Only Prompt and PromptStep
                // cells open their prompt on a double-click.
                if (GetPromptButtonType(cellArea) != enPromptButtonType.Prompt
                    && GetPromptButtonType(cellArea) != enPromptButtonType.PromptStep)
                {
                    return;
                }
                if (IsCellReadOnly(cellArea))
                {
                    return;
                }

                DataGridViewCellCancelEventArgs cellEditEvent = new DataGridViewCellCancelEventArgs(GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e));
                RaiseCellBeginEdit(this, cellEditEvent);
                if (IsCancelRequested(cellEditEvent))
                {
                    return;
                }

                // A double-click always raises a Prompt-type click, never a Popup.
                CellPromptClickEventArgs cellPromptClickEvent = new CellPromptClickEventArgs(GetMouseCellColumnIndex(e), GetMouseCellRowIndex(e), enPromptButtonClickType.Prompt, true, this);
                RaiseCellPromptClick(this, cellPromptClickEvent);
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <param name="args">
        /// The args.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void OnCellPromptClick(CellPromptClickEventArgs args)
        {
            // Subscribers run first, so they can mark the args handled and stop the built-in
            // behaviour below.
            if (cellPromptClickHandler != null)
            {
                InvokeCellPromptClickHandler(cellPromptClickHandler, this, args);
            }

            // The column picker is shown only for an unhandled Popup click that ShouldShowPopup
            // allows. Returning afterwards stops the Prompt branch from also running.
            if (!IsPromptClickHandled(args)
                && ShouldShowPopup(args)
                && GetPromptButtonClickType(args) == enPromptButtonClickType.Popup)
            {
                ShowColumnPicker(args);
                return;
            }

            if (IsPromptClickHandled(args))
            {
                return;
            }

            // For an unhandled Prompt click, only cells whose value type is DateTime get a balloon
            // positioned. Other prompt cells get no built-in action here.
            if (GetPromptButtonClickType(args) == enPromptButtonClickType.Prompt)
            {
                TSDataGridViewTextBoxCell cellTextArea = GetCellValueAt(this, GetPromptClickColumnIndex(args), GetPromptClickRowIndex(args)) as TSDataGridViewTextBoxCell;
                if (cellTextArea != null && GetTSValueType(cellTextArea) == enTSTextBoxValueType.DateTime)
                {
                    PositionBalloon(args);
                }
            }
        }
        #endregion

        #region [事件处理程序]

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandlePromptReturn(object sender, PromptReturnArgs args)
        {
            try
            {
                // The sender is cast to ITSPromptForm to read the cell address it was opened for.
                // A sender of another type makes the cast throw, which is caught below.
                Point downPoint = GetPromptCellAddress((ITSPromptForm)sender);
                ProcessPromptReturn(args, downPoint);
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }
        #endregion
    }
}
