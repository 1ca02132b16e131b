/*
 * An owner-drawn combo box bound to a DataView that draws each dropdown row as several text
 * columns with vertical separators, and lets callers pick a row by display text, by a code column
 * or by a value column. Setting DataSource stores the view, measures the widest entry of each
 * listed column across all rows, then hands the view to the base control. The columns shown come
 * from ListColumns when it has entries, otherwise from a one-entry list that follows
 * DisplayMember. OnDrawItem lays out columns from the width list, and the selection setters scan
 * Items in order and set SelectedIndex on the first match.
 */
using System.Collections.Generic;

namespace ZalveZa.UIControl
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class TSComboBoxMultiColumn : TSComboBoxFlat
    {
        private DataView _dataSource;                                               // Holds the _dataSource after it's been set
        private List<string> _listColumns = new List<string>();                // Names of the columns shown in the list
        private List<int> _listColumnWidth = new List<int>();                  // Width of each column
        private List<string> _listMembersFromProperty = new List<string>(); // Holds the DisplayMember, used when no ListColumns are set
        private bool _listColumnWidthAuto = true;                              // Should we calculate the ListColumnWidth ourselves?
        private string _codeMember = "";                                            // Name of the column holding the "code" (not the displayed value or the internal value)

        /// <summary>
        /// Keeps the fallback column list at exactly one name, the current DisplayMember, so an
        /// empty ListColumns still draws that single column; errors are shown through ShowError
        /// instead of being thrown to the caller.
        /// </summary>
        protected override void OnDisplayMemberChanged(EventArgs e)
        {
            base.OnDisplayMemberChanged(e);
            try
            {
                _listMembersFromProperty.Clear();
                _listMembersFromProperty.Add(DisplayMember);
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        [DefaultValue("")]
        public string CodeMember
        {
            get => _codeMember;
            set => _codeMember = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DataView DataSource
        {
            get => _dataSource;
            set
            {
                // Reassigning the same view does nothing, so it is neither measured nor rebound
                // again.
                if (value != _dataSource)
                {
                    _dataSource = value;
                    // Widths are measured from _dataSource before the base control gets the view,
                    // so the width list is already filled at that point.
                    RecalcListColumnWidth();
                    // DataSource here reads this property's getter, which returns the view just
                    // stored.
                    base.DataSource = DataSource;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ComboBox.ObjectCollection Items => (ComboBox.ObjectCollection)base.Items;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<string> ListColumns => _listColumns;

        protected List<string> ListColumnsInternal => _listColumns.Count > 0 ? _listColumns : _listMembersFromProperty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<int> ListColumnWidth
        {
            get
            {
                // Fills the list lazily on first read; if RecalcListColumnWidth bails out (auto
                // off, no rows or no columns), the list comes back empty.
                if (_listColumnWidth.Count == 0)
                {
                    RecalcListColumnWidth();
                }
                return _listColumnWidth;
            }
        }

        [DefaultValue(true)]
        public bool ListColumnWidthAuto
        {
            get => _listColumnWidthAuto;
            set => _listColumnWidthAuto = value;
        }

        public virtual int SelectedIndex
        {
            get => ((ComboBox)this).SelectedIndex;
            set => base.SelectedIndex = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual DataRowView SelectedItem
        {
            get => base.SelectedItem as DataRowView;
            set
            {
                // Rows are matched by reference, not by content; if no item matches, the selection
                // stays as it was.
                for (var i = 0; i < Items.Count; i++)
                {
                    if ((DataRowView)Items[i] == value)
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual string SelectedText
        {
            get
            {
                if (SelectedItem != null)
                {
                    // Returns "" when nothing is selected or DisplayMember is not a column;
                    // trailing spaces are cut, so a cell "Bolt   " gives "Bolt".
                    if (SelectedItem.Row.Table.Columns.Contains(DisplayMember))
                    {
                        return SelectedItem[DisplayMember].ToString().TrimEnd();
                    }
                }
                return "";
            }
            set
            {
                // Matching ignores case and trims: the value " bolt " matches a row whose text is
                // "Bolt  "; only the first match is selected and no match leaves the selection
                // unchanged.
                if (DataSource != null && DataSource.Table.Columns.Contains(DisplayMember))
                {
                    for (var i = 0; i < Items.Count; i++)
                    {

                        if (((DataRowView)Items[i])[DisplayMember].ToString().TrimEnd().ToLower() == value.Trim().ToLower())
                        {
                            SelectedIndex = i;
                            break;
                        }


                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual string SelectedCode
        {
            get
            {
                if (SelectedItem != null)
                {
                    if (SelectedItem.Row.Table.Columns.Contains(CodeMember))
                    {
                        return SelectedItem[CodeMember].ToString().TrimEnd();
                    }
                }
                return "";
            }
            set
            {
                // Same lookup as SelectedText, but against the CodeMember column.
                if (DataSource != null && DataSource.Table.Columns.Contains(CodeMember))
                {
                    for (var i = 0; i < Items.Count; i++)
                    {
                        if (((DataRowView)Items[i])[CodeMember].ToString().TrimEnd().ToLower() == value.Trim().ToLower())
                        {
                            SelectedIndex = i;
                            return;
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual object SelectedValue
        {
            get
            {
                if (SelectedItem != null)
                {
                    // Returns the raw cell, which can be DBNull.Value, not a trimmed string.
                    if (SelectedItem.Row.Table.Columns.Contains(ValueMember))
                    {
                        return SelectedItem[ValueMember];
                    }
                }
                return null;
            }
            set
            {
                // Clearing is done by selecting the first row whose display text is blank; if no
                // such row exists the old selection remains.
                if (value == null || value == DBNull.Value)
                {
                    SelectedText = "";
                    return;
                }
                if (DataSource == null || !DataSource.Table.Columns.Contains(ValueMember))
                {
                    return;
                }
                // The branch used depends on the runtime type of the given value, not of the cell.
                Type type = value.GetType();
                for (var i = 0; i < Items.Count; i++)
                {
                    DataRowView dataRowView = (DataRowView)Items[i];
                    object itemValue = dataRowView[ValueMember];
                    // Numbers compare by decimal value, so an int 5 matches a cell holding 5.00m
                    // or the string "5"; DBNull, blank and non-numeric string cells are skipped
                    // before Convert.ToDecimal is reached, and a bool counts as 1 or 0.
                    if (type == typeof(bool) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(decimal)
                        || type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(uint)
                        || type == typeof(long) || type == typeof(ulong) || type == typeof(short) || type == typeof(ushort))
                    {
                        // Compare numbers by their decimal value, skipping empty entries
                        if (itemValue != DBNull.Value && itemValue.ToString().Trim() != "" && (!(itemValue is string itemText) || decimal.TryParse(itemText, out _)) && Convert.ToDecimal(itemValue) == Convert.ToDecimal(value))
                        {
                            SelectedIndex = i;
                            return;
                        }
                    }
                    else if (type == typeof(char) || type == typeof(string))
                    {
                        // Text and chars compare trimmed and case-insensitive, so 'a' matches a
                        // cell " A ".
                        if (Convert.ToString(itemValue).Trim().ToLower() == Convert.ToString(value).Trim().ToLower())
                        {
                            SelectedIndex = i;
                            return;
                        }
                    }
                    else if (type.IsEnum)
                    {
                        // Enums compare by their integer value, so a member with value 2 matches a
                        // cell holding 2.
                        if (itemValue != DBNull.Value && Convert.ToInt64(itemValue) == Convert.ToInt64(value))
                        {
                            SelectedIndex = i;
                            return;
                        }
                    }
                    else if (Equals(itemValue, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                int index = e.Index;
                // Without a usable row the default drawing is used; rows are read from _dataSource
                // by index, which assumes Items is in the same order as the view.
                if (index < 0 || _dataSource == null || _dataSource.Count == 0 || index + 1 > _dataSource.Count)
                {
                    base.OnDrawItem(e);
                    return;
                }
                var dataRowView = (DataRowView)_dataSource[index];
                e.DrawBackground();
                Color color = ForeColor;
                Color color2 = Color.LightGray;
                // Highlighted rows draw text and separators in BackColor over the highlight; other
                // rows use ForeColor text and light gray separators.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected || (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
                {
                    e.DrawFocusRectangle();
                    color = BackColor;
                    color2 = BackColor;
                }

                using (var pen = new Pen(color2))
                using (var solidBrush = new SolidBrush(color))
                {
                    // The edit part of a DropDownList shows only the DisplayMember text, not all
                    // columns.
                    if (DropDownStyle == ComboBoxStyle.DropDownList && (e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                    {
                        string text = dataRowView[DisplayMember].ToString().TrimEnd();
                        // Zeichnen des Values
                        e.Graphics.DrawString(text, Font, solidBrush, e.Bounds.X + 2, e.Bounds.Y + 1);
                    }
                    else
                    {
                        // Running x offset of the current column within the item bounds.
                        int num = 0;
                        for (int i = 0; i < ListColumnsInternal.Count; i++)
                        {
                            if (i > 0)
                            {
                                // Zeichnen des Trennstrich
                                e.Graphics.DrawLine(pen, e.Bounds.X + num, e.Bounds.Y, e.Bounds.X + num, e.Bounds.Y + e.Bounds.Height);
                            }
                            string text2 = dataRowView[ListColumnsInternal[i]].ToString().TrimEnd();
                            if (text2 != "")
                            {
                                // Zeichnen des zusätzlichen Textes / Columns
                                e.Graphics.DrawString(text2, Font, solidBrush, e.Bounds.X + num + 2, e.Bounds.Y + 1);
                            }
                            // Recalculates when the width list is shorter than the columns or its
                            // first width is zero; if that still leaves too few widths, the offset
                            // stops growing and later columns draw over the same x.
                            if (ListColumnWidth.Count <= i || ListColumnWidth[0] == 0)
                            {
                                RecalcListColumnWidth();
                            }
                            if (i < ListColumnWidth.Count)
                            {
                                // With widths 40 and 60, column one starts at x+2, the separator
                                // sits at x+40 and column two starts at x+42.
                                num += ListColumnWidth[i];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Widens every listed column to its longest trimmed text over all rows and may grow
        /// DropDownWidth to fit; when skipped, the previous widths are kept as they are.
        /// </summary>
        private void RecalcListColumnWidth()
        {
            int num = 0;
            if (!_listColumnWidthAuto || _dataSource == null || _dataSource.Count <= 0 || ListColumnsInternal.Count <= 0)
            {
                return;
            }
            _listColumnWidth.Clear();
            using (Graphics graphics = CreateGraphics())
            {
                var count = _dataSource.Count;
                for (var j = 0; j < count; j++)
                {
                    var dataRowView = _dataSource[j];
                    // Look for max Width of each column
                    for (var i = 0; i < ListColumnsInternal.Count; i++)
                    {
                        // MeasureString returns a float; the cast drops the fraction, so 18.6
                        // pixels becomes 18.
                        var ict = (int)graphics.MeasureString(dataRowView[ListColumnsInternal[i]].ToString().TrimEnd(), Font).Width;
                        // The first row adds one entry per column, later rows only raise an entry
                        // when their text is wider.
                        if (_listColumnWidth.Count > i)
                        {
                            if (ict > _listColumnWidth[i])
                            {
                                _listColumnWidth[i] = ict;
                            }
                        }
                        else
                        {
                            _listColumnWidth.Add(ict);
                        }
                    }
                }
            }
            // Sum up the widths of all columns
            for (var i = 0; i < _listColumnWidth.Count; i++)
            {
                num += _listColumnWidth[i];
            }
            // The dropdown only ever grows: widths 40 and 60 sum to 100, and with DropDownWidth 90
            // it becomes 120; a sum of 80 would leave it at 90.
            if (num > DropDownWidth)
            {
                DropDownWidth = num + 20;
            }

        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The base handler runs between BeginUpdate and EndUpdate, and Invalidate then
            // repaints the control so the edit area shows the newly selected row.
            BeginUpdate();
            base.OnSelectedIndexChanged(e);
            EndUpdate();
            Invalidate();
        }
    }
}
