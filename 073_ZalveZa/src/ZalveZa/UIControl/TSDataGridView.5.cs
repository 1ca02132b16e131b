/*
 * Handles a text-box cell's lookup prompt in the grid. It writes a row picked in a prompt back
 * into the cell, its editing box and the grid row's bound data. It also places and fills the
 * balloon tip and the column list popup shown under a clicked cell. ProcessPromptReturn picks its
 * source columns from the cell's prompt button type and member settings, and writes only values
 * whose normalised text changed. PositionBalloon and ShowColumnPicker share one screen-clamping
 * placement and record the clicked cell in dragStartPoint, which the two popup forwarders later
 * read to raise the add and manage events for the same cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Runtime.CompilerServices;


namespace ZalveZa.UIControl
{
    /// <summary>
    /// Data DataGridView
    /// </summary>
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        #region 提示
        /// <summary>
        /// 处理提示消息
        /// </summary>
        /// <param name="e">返回的数据</param>
        /// <param name="promptCellAddress">显示提示窗体的单元格坐标</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ProcessPromptReturn(PromptReturnArgs e, Point promptCellAddress)
        {
            // The selected prompt row supplies every new value, and its table's columns decide
            // which configured field names can be read from it.
            DataRow row = (DataRow)GetSelectedDataRow(e);
            DataTable table = (DataTable)GetDataRowTable(row);
            // promptCellAddress holds the column index in X and the row index in Y, and every grid
            // lookup below uses that order.
            TSDataGridViewTextBoxCell tsCell = (TSDataGridViewTextBoxCell)GetCellValueAt(this, promptCellAddress.X, promptCellAddress.Y);

            //是否使用返回字段
            bool useReturnField = true;
            // Values come from the cell's Text, Code or Id column names only when the cell does
            // not allow step-not-exists and its button is one of the four popup or step kinds. In
            // every other case the single prompt return field feeds both the cell and the editor.
            if (!AllowsStepNotExists(tsCell))
            {
                enPromptButtonType buttonType = GetPromptButtonType(tsCell);
                if (buttonType == enPromptButtonType.Popup
                    || buttonType == enPromptButtonType.PopupAllowPrompt
                    || buttonType == enPromptButtonType.PromptStep
                    || buttonType == enPromptButtonType.ComboStep)
                {
                    useReturnField = false;
                }
            }

            // This is set whenever a cell, grid cell or bound field really changes. Together with
            // a multi-select result, it decides whether the return event is raised at the end.
            bool needSetValue = false;
            string valueField = "";
            if (useReturnField)
            {
                valueField = (string)GetPromptReturnField(tsCell);
            }
            else
            {
                // The value member picks the column written into the cell: Text and Code map to
                // their own column names, and any other member falls back to the Id column.
                switch (GetValueMember(tsCell))
                {
                    case enTSTextBoxMemberType.Text:
                        valueField = (string)GetTextColumnName(tsCell);
                        break;
                    case enTSTextBoxMemberType.Code:
                        valueField = (string)GetCodeColumnName(tsCell);
                        break;
                    default:
                        valueField = (string)GetIdColumnName(tsCell);
                        break;
                }
            }

            // These are the selected row's columns, and every field name read from the prompt row
            // is checked against them first.
            DataColumnCollection columns = (DataColumnCollection)GetTableColumns(table);//列的集合

            //将数据写入表格
            if (AreStringsDifferent(valueField, "") && ContainsDataColumn(columns, valueField))
            {
                // This is reached only with a non-empty field name that exists in the selected
                // row's table. Both sides pass through ToUpperText and TrimEndChars before the
                // comparison, so cell "ab" against field "AB" counts as unchanged: the cell is
                // left alone and needSetValue stays false.
                object fieldValue = GetDataRowField(row, valueField);
                string cellText = "";
                string newText = "";
                if (GetCellValue(tsCell) != null)
                {
                    cellText = (string)TrimEndChars(ToUpperText(GetCellValue(tsCell).ToString()), new char[0]);
                }
                if (fieldValue != null)
                {
                    newText = (string)TrimEndChars(ToUpperText(fieldValue.ToString()), new char[0]);
                }
                if (AreStringsDifferent(cellText, newText))
                {
                    SetCellValue(tsCell, fieldValue);
                    needSetValue = true;
                }
            }

            //将数据写入编辑框
            TextBox c = (TextBox)GetEditingControl(this);
            // Only a cell being edited has an editing box to refresh. HandleEditorEnter is
            // detached from TextChanged around the writes below and reattached afterwards, so
            // filling the box from the prompt does not run that handler.
            if (c != null)
            {
                //禁用文本写入事件
                UnsubscribeTextChanged(c, new EventHandler(HandleEditorEnter));

                string focusField = "";
                if (useReturnField)
                {
                    focusField = (string)GetPromptReturnField(tsCell);
                }
                else
                {
                    // The focus member chooses which column's text appears in the editing box,
                    // independently of the value member, and it also falls back to the Id column.
                    switch (GetFocusMemberType(tsCell))
                    {
                        case enTSTextBoxMemberType.Code:
                            focusField = (string)GetCodeColumnName(tsCell);
                            break;
                        case enTSTextBoxMemberType.Text:
                            focusField = (string)GetTextColumnName(tsCell);
                            break;
                        default:
                            focusField = (string)GetIdColumnName(tsCell);
                            break;
                    }
                }

                // There are three fallbacks, tried in order: the focus column of the selected row;
                // for a DateTime cell, the first column of the selected row; otherwise the cell's
                // own current value. If none applies, the box keeps its text.
                if (AreStringsDifferent(focusField, "") && ContainsDataColumn(columns, focusField))
                {
                    SetControlText(c, TrimEndChars(GetDataRowField(row, focusField).ToString(), new char[0]));
                }
                else if (GetTSValueType(tsCell) == enTSTextBoxValueType.DateTime && row != null)//时间
                {
                    SetControlText(c, TrimEndChars(GetDataRowValueAt(row, 0).ToString(), new char[0]));
                }
                else if (GetCellValue(tsCell) != null)
                {
                    SetControlText(c, TrimEndChars(GetCellValue(tsCell).ToString(), new char[0]));
                }

                //允许文本写入事件
                SubscribeTextChanged(c, new EventHandler(HandleEditorEnter));
            }

            //写入绑定的行
            if (!useReturnField)
            {
                // This runs only on the popup/step path: the grid row's bound DataRowView receives
                // the selected row's Text, Code and Id values in the cell's init columns. A grid
                // row not bound to a DataRowView skips this whole block.
                DataRowView rowView = GetRowDataBoundItem(GetGridRowAt(GetGridRows(this), promptCellAddress.Y)) as DataRowView;
                if (rowView != null)
                {
                    // propertyName is the prompt cell's own bound column. An init column equal to
                    // it is skipped, because that column was already written through the cell
                    // above.
                    string propertyName = (string)GetColumnDataPropertyName(GetGridColumnAt(GetGridColumns(this), promptCellAddress.X));
                    DataColumnCollection viewColumns = (DataColumnCollection)GetTableColumns(GetDataRowTable(GetDataRowViewRow(rowView)));

                    //文本
                    object initTextColumn = GetTSInitTextColumn(tsCell);
                    object textColumn = GetTextColumnName(tsCell);
                    // A copy needs four things: a non-empty init column other than the cell's own
                    // property, that init column present in the bound table, a non-empty text
                    // column, and that text column present in the selected row's table.
                    if (!IsNullOrEmptyText(initTextColumn)
                        && AreStringsDifferent(initTextColumn, propertyName)
                        && ContainsDataColumn(viewColumns, initTextColumn)
                        && !IsNullOrEmptyText(textColumn)
                        && ContainsDataColumn(columns, textColumn))
                    {
                        object newValue = GetDataRowField(row, textColumn);
                        object oldValue = GetDataRowViewField(rowView, initTextColumn);
                        string oldText = "";
                        string newText = "";
                        if (oldValue != null)
                        {
                            oldText = (string)TrimEndChars(ToUpperText(oldValue.ToString()), new char[0]);
                        }
                        if (newValue != null)
                        {
                            newText = (string)TrimEndChars(ToUpperText(newValue.ToString()), new char[0]);
                        }
                        // When the grid has a column with the init column's name, the value is
                        // written through that grid cell; otherwise it goes straight into the
                        // DataRowView field. Both routes set needSetValue.
                        if (AreStringsDifferent(oldText, newText))
                        {
                            if (ContainsGridColumn(GetGridColumns(this), initTextColumn))
                            {
                                SetCellValue(GetCellValueByColumnName(this, initTextColumn, promptCellAddress.Y), newValue);
                            }
                            else
                            {
                                SetDataRowViewField(rowView, initTextColumn, newValue);
                            }
                            needSetValue = true;
                        }
                    }

                    //代码
                    object initCodeColumn = GetTSInitCodeColumn(tsCell);
                    object codeColumn = GetCodeColumnName(tsCell);
                    // The same rules and write routes as the text block apply here to the code
                    // column pair.
                    if (!IsNullOrEmptyText(initCodeColumn)
                        && AreStringsDifferent(initCodeColumn, propertyName)
                        && ContainsDataColumn(viewColumns, initCodeColumn)
                        && !IsNullOrEmptyText(codeColumn)
                        && ContainsDataColumn(columns, codeColumn))
                    {
                        object newValue = GetDataRowField(row, codeColumn);
                        object oldValue = GetDataRowViewField(rowView, initCodeColumn);
                        string oldText = "";
                        string newText = "";
                        if (oldValue != null)
                        {
                            oldText = (string)TrimEndChars(ToUpperText(oldValue.ToString()), new char[0]);
                        }
                        if (newValue != null)
                        {
                            newText = (string)TrimEndChars(ToUpperText(newValue.ToString()), new char[0]);
                        }
                        if (AreStringsDifferent(oldText, newText))
                        {
                            if (ContainsGridColumn(GetGridColumns(this), initCodeColumn))
                            {
                                SetCellValue(GetCellValueByColumnName(this, initCodeColumn, promptCellAddress.Y), newValue);
                            }
                            else
                            {
                                SetDataRowViewField(rowView, initCodeColumn, newValue);
                            }
                            needSetValue = true;
                        }
                    }

                    //数据ID
                    object initIdColumn = GetTSInitIdColumn(tsCell);
                    object idColumn = GetIdColumnName(tsCell);
                    // The id column pair follows the same rules again. The three blocks are
                    // independent, so any subset of them may write.
                    if (!IsNullOrEmptyText(initIdColumn)
                        && AreStringsDifferent(initIdColumn, propertyName)
                        && ContainsDataColumn(viewColumns, initIdColumn)
                        && !IsNullOrEmptyText(idColumn)
                        && ContainsDataColumn(columns, idColumn))
                    {
                        object newValue = GetDataRowField(row, idColumn);
                        object oldValue = GetDataRowViewField(rowView, initIdColumn);
                        string oldText = "";
                        string newText = "";
                        if (oldValue != null)
                        {
                            oldText = (string)TrimEndChars(ToUpperText(oldValue.ToString()), new char[0]);
                        }
                        if (newValue != null)
                        {
                            newText = (string)TrimEndChars(ToUpperText(newValue.ToString()), new char[0]);
                        }
                        if (AreStringsDifferent(oldText, newText))
                        {
                            if (ContainsGridColumn(GetGridColumns(this), initIdColumn))
                            {
                                SetCellValue(GetCellValueByColumnName(this, initIdColumn, promptCellAddress.Y), newValue);
                            }
                            else
                            {
                                SetDataRowViewField(rowView, initIdColumn, newValue);
                            }
                            needSetValue = true;
                        }
                    }
                }
            }

            // A multi-select result raises the event even when nothing changed, for example when
            // several rows are chosen and the first already matches the cell.
            if (needSetValue == true || GetDTMultiSelect(e) != null)//写入成功或多选
            {
                // The args carry the column and row indices, plus the selected row and the
                // multi-select table read again from e.
                CellPromptReturnArgs args = new CellPromptReturnArgs(promptCellAddress.X, promptCellAddress.Y, (DataRow)GetSelectedDataRow(e), (DataTable)GetDTMultiSelect(e));
                RaiseCellPromptReturn(this, args);
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionBalloon(CellPromptClickEventArgs e)
        {
            // With the last argument false the full cell rectangle is returned, and the tip is
            // anchored one pixel left of the cell and at its bottom edge.
            Rectangle cellDisplayRect = GetCellDisplayBounds(this, GetPromptClickColumnIndex(e), GetPromptClickRowIndex(e), false);
            DataGridViewCell cell = (DataGridViewCell)GetCellValueAt(this, GetPromptClickColumnIndex(e), GetPromptClickRowIndex(e));
            // The balloon tip is created once on the editing control and reused. Later calls only
            // pass it the trimmed cell text, and Convert.ToString turns a null cell value into an
            // empty string.
            if (balloonTip != null)
            {
                ForwardToPromptTextSink(balloonTip, TrimText(Convert.ToString(GetCellValue(cell))));
            }
            else
            {
                balloonTip = new global::Prompts.BalloonTip((Control)GetEditingControl(this), (string)TrimText(Convert.ToString(GetCellValue(cell))));
            }

            Point location = new Point(cellDisplayRect.X - 1, cellDisplayRect.Bottom);
            location = ConvertPointToScreen(this, location);
            // If the tip would run past the bottom of the primary screen's working area, it moves
            // above the cell, lifted by its own height plus the row height. Example: bottom 700,
            // tip height 100 and area height 768 give 800 > 768, so Y becomes 700 − 100 − 22 = 578
            // for a 22-pixel row.
            if (location.Y + GetControlHeight(balloonTip) > GetScreenWorkingArea(GetPrimaryScreen()).Height)
            {
                location = new Point(location.X, location.Y - GetControlHeight(balloonTip) - GetRowHeight(GetGridRowAt(GetGridRows(this), GetPromptClickRowIndex(e))));
            }
            // Horizontal overflow pins the tip's right edge to the working area. Example: X 1000,
            // width 200 and area width 1024 give X = 1024 − 200 = 824.
            if (location.X + GetControlWidth(balloonTip) > GetScreenWorkingArea(GetPrimaryScreen()).Width)
            {
                location = new Point(GetScreenWorkingArea(GetPrimaryScreen()).Width - GetControlWidth(balloonTip), location.Y);
            }

            SetFormLocation(balloonTip, location);
            ShowControl(balloonTip);
            // dragStartPoint stores the column index in X and the row index in Y. The popup
            // forwarders build their event args from it, and e receives the tip as its prompt
            // form.
            dragStartPoint = new Point(GetPromptClickColumnIndex(e), GetPromptClickRowIndex(e));
            BringControlToFront(balloonTip);
            SetPromptForm(e, balloonTip);
        }

        /// <summary>
        /// 显示列表关键在此
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowColumnPicker(CellPromptClickEventArgs e)
        {
            Rectangle cellDisplayRect = GetCellDisplayBounds(this, GetPromptClickColumnIndex(e), GetPromptClickRowIndex(e), false);
            int width = cellDisplayRect.Width;
            // The list popup is built once with the editing control, the cell width and the column
            // index. Later calls only update the column index it holds, so it keeps its first
            // width.
            if (columnPopup == null)
            {
                columnPopup = new global::Controls.BindableListControl((Control)GetEditingControl(this), width, GetPromptClickColumnIndex(e));
                AttachAmHandler(columnPopup, new EventHandler(ForwardColumnPopupClosed));
                DetachAmHandler(columnPopup, new EventHandler(ForwardColumnPopupSelected));
            }
            else
            {
                ApplyAmIntValue(columnPopup, GetPromptClickColumnIndex(e));
            }

            Point location = new Point(cellDisplayRect.X - 1, cellDisplayRect.Bottom);
            location = ConvertPointToScreen(this, location);
            // Placement uses the same flip-above and right-edge clamp as the balloon tip.
            if (location.Y + GetControlHeight(columnPopup) > GetScreenWorkingArea(GetPrimaryScreen()).Height)
            {
                location = new Point(location.X, location.Y - GetControlHeight(columnPopup) - GetRowHeight(GetGridRowAt(GetGridRows(this), GetPromptClickRowIndex(e))));
            }
            if (location.X + GetControlWidth(columnPopup) > GetScreenWorkingArea(GetPrimaryScreen()).Width)
            {
                location = new Point(GetScreenWorkingArea(GetPrimaryScreen()).Width - GetControlWidth(columnPopup), location.Y);
            }
            SetFormLocation(columnPopup, location);

            TSDataGridViewTextBoxCell dgtCell = GetCellValueAt(this, GetPromptClickColumnIndex(e), GetPromptClickRowIndex(e)) as TSDataGridViewTextBoxCell;
            // The popup takes the clicked cell's list columns and data source on every show, so
            // one popup instance serves each prompt column.
            columnPopup.ListColumns = dgtCell.ListColumns;
            ApplyAmDataView(columnPopup, GetCellDataSource(dgtCell));

            TSDataGridViewTextBoxColumn column = GetGridColumnAt(GetGridColumns(this), GetCellColumnIndex(dgtCell)) as TSDataGridViewTextBoxColumn;
            // The manage button is shown only for a TSDataGridViewTextBoxColumn that enables it;
            // any other column type hides it.
            if (column != null)
            {
                ApplyAmBool(columnPopup, IsPopupManageButtonVisible(column));
            }
            else
            {
                ApplyAmBool(columnPopup, false);
            }

            // The popup is shown, brought to front and handed to e before any row is preselected.
            ShowControl(columnPopup);
            dragStartPoint = new Point(GetPromptClickColumnIndex(e), GetPromptClickRowIndex(e));
            BringControlToFront(columnPopup);
            SetPromptForm(e, columnPopup);

            // Preselection runs only for PromptStep and ComboStep buttons. Other kinds keep
            // whatever selection the popup already has.
            if (GetPromptButtonType(dgtCell) != enPromptButtonType.PromptStep && GetPromptButtonType(dgtCell) != enPromptButtonType.ComboStep)
            {
                return;
            }

            // With no data view, the selection is cleared to -1.
            if (columnPopup == null || GetAmValue(columnPopup) == null)
            {
                if (columnPopup != null)
                {
                    SetAmSelectedIndex(columnPopup, -1);
                }
                return;
            }

            //查找与编辑框文本相同的行
            int selectedIndex = -1;
            // The default selection is the first row when the view has rows, otherwise -1.
            if (GetDataViewCount(GetAmValue(columnPopup)) > 0)
            {
                selectedIndex = 0;
            }
            DataGridViewTextBoxEditingControl tb = GetEditingControl(this) as DataGridViewTextBoxEditingControl;
            if (tb != null)
            {
                // The trimmed editor text is compared, ignoring case in the current culture, with
                // each list column of each row. The first row with any matching column wins and
                // the search stops; for example, text "ab" against rows "AA" and "AB" selects
                // index 1. Empty text keeps the default.
                string text = (string)TrimText(GetControlText(tb));
                if (AreStringsDifferent(text, ""))
                {
                    int count = GetDataViewCount(GetAmValue(columnPopup));
                    for (int index = 0; index < count; index++)
                    {
                        DataRowView rowView = (DataRowView)GetDataViewRowAt(GetAmValue(columnPopup), index);
                        bool found = false;
                        foreach (string columnName in dgtCell.ListColumns)
                        {
                            string fieldText = (string)TrimEndChars(GetDataRowViewField(rowView, columnName).ToString(), new char[0]);
                            if (EqualsWithComparison(text, fieldText, StringComparison.CurrentCultureIgnoreCase))
                            {
                                selectedIndex = index;
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
            }
            SetAmSelectedIndex(columnPopup, selectedIndex);
        }

        #region 添加手动创建Cell的弹窗
        /// <summary>
        /// This raises the popup-manage event for the cell recorded in dragStartPoint when the last
        /// popup was shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ForwardColumnPopupSelected(object sender, EventArgs e)
        {
            DataGridViewCellHandledEventArgs args = new DataGridViewCellHandledEventArgs(dragStartPoint.X, dragStartPoint.Y);
            RaiseCellPopupManageClicked(this, args);
        }

        /// <summary>
        /// This raises the popup-add event for the same recorded cell, using its column and row
        /// indices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ForwardColumnPopupClosed(object sender, EventArgs e)
        {
            DataGridViewCellHandledEventArgs args = new DataGridViewCellHandledEventArgs(dragStartPoint.X, dragStartPoint.Y);
            RaiseCellPopupAddClicked(this, args);
        }

         /// <summary>
         /// The add-click delegate is called only when something is subscribed, so raising the
         /// event with no listener does nothing.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCellPopupAddClicked(DataGridViewCellHandledEventArgs e)
        {
            if (cellPopupAddClickedHandler != null)
            {
                cellPopupAddClickedHandler(this, e);//使用委托
            }            
        }

         /// <summary>
         /// The manage event follows the same pattern, calling ShowCellPopupManage only when it has
         /// subscribers.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCellPopupManageClicked(DataGridViewCellHandledEventArgs e)
        {
            if (ShowCellPopupManage != null)
            {
                ShowCellPopupManage(this, e);
            }
        }
        #endregion
    }
}
