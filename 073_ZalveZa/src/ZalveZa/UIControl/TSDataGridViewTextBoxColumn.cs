/*
 * Defines a grid text box column whose extra settings live in two places: many are kept on its
 * TSDataGridViewTextBoxCell template, and the rest are stored on the column itself. When a
 * template-backed property changes, the setter writes the template first. It then writes the cell
 * in this column's position on each row already in the grid, so old rows and rows added later
 * agree. DataSource keeps its DataView in the owning TSDataGridView's per-column map rather than
 * on the column. Assigning it adds or removes a leading empty row in that view's table, depending
 * on CanBeEmpty. UpperHeaderText and Visible tell the owning TSDataGridView when they change, and
 * CanBeEmpty, ReadOnly and Visible raise their own change events.
 */
namespace ZalveZa.UIControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// The base DataGridViewTextBoxColumn supplies the stock column behaviour. The class also
    /// implements ITSDataGridViewCellColumn, whose MaxInputLength is answered through an explicit
    /// implementation further down.
    /// </summary>
    public class TSDataGridViewTextBoxColumn : DataGridViewTextBoxColumn, ITSDataGridViewCellColumn
    {
        /// <summary>
        /// The constructor sets this to "", so a fresh column never reports null. The setter
        /// compares before it stores, so assigning the same text again sends no notification to the
        /// grid.
        /// </summary>
        private string m_upperHeaderText;
        /// <summary>
        /// These four flags are plain storage. Apart from their own properties, only Clone reads
        /// them, and Clone copies each of them to the new column. m_PopupManageButtonVisible is not
        /// copied.
        /// </summary>
        private bool m_NeedSum;
        private bool m_NotAllowFilter;
        private bool m_AlternatingSameHide;
        private bool m_DataSourceUuniform;
        private bool m_PopupManageButtonVisible;
        /// <summary>
        /// Both start as null and hold whatever reference is assigned. Changing them raises no
        /// event, and Clone does not copy them.
        /// </summary>
        private TSColumnSortInfo m_SortInfo;
        private TSColumnFilterInfo m_FilterInfo;

        /// <summary>
        /// All three events are raised only when a setter sees a real change, and each passes this
        /// column as the sender.
        /// </summary>
        public event EventHandler CanBeEmptyChanged;

        public event EventHandler ReadOnlyChanged;

        public event EventHandler VisibleChanged;

        /// <summary>
        /// The constructor runs for columns made in code and for clones, because base.Clone builds
        /// a fresh instance of the same type.
        /// </summary>
        public TSDataGridViewTextBoxColumn()
        {
            // Every template-backed property reads this template through CastCell, so the template
            // must exist before any of those properties is touched.
            this.CellTemplate = new TSDataGridViewTextBoxCell();
            // DataGridViewColumn accepts no MinimumWidth below 2 and throws for smaller values, so
            // 2 lets the column be dragged as narrow as the base class allows.
            base.MinimumWidth = 2;
            // This default goes through the property setter, which only stores the flag.
            this.DataSourceUuniform = true;
            // An empty string rather than null, so the first UpperHeaderText assignment compares
            // against text and the getter returns "" for an untouched column.
            this.m_upperHeaderText = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TSDataGridViewTextBoxCell CastCell()
        {
            return (TSDataGridViewTextBoxCell) this.CellTemplate;
        }

        [Browsable(false)]
        public bool PopupManageButtonVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_PopupManageButtonVisible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_PopupManageButtonVisible = value;
            }
        }

        /// <summary>
        /// Holds the assigned reference as is, with no change notification. It is null until
        /// something assigns it.
        /// </summary>
        public TSColumnSortInfo SortInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_SortInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_SortInfo = value;
            }
        }

        /// <summary>
        /// Like SortInfo, this is a bare reference holder that starts as null and is not copied by
        /// Clone.
        /// </summary>
        public TSColumnFilterInfo FilterInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_FilterInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_FilterInfo = value;
            }
        }

        /// <summary>
        /// Raised from the CanBeEmpty setter only after the template and the existing rows already
        /// hold the new value. An override that skips this base call stops the event from being
        /// raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCanBeEmptyChanged(EventArgs e)
        {
            if (this.CanBeEmptyChanged != null)
            {
                this.CanBeEmptyChanged(this, e);
            }
        }

        /// <summary>
        /// Called by the ReadOnly override after base.ReadOnly has taken the new value, so handlers
        /// reading ReadOnly see the updated state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnReadOnlyChanged(EventArgs e)
        {
            if (this.ReadOnlyChanged != null)
            {
                this.ReadOnlyChanged(this, e);
            }
        }

        /// <summary>
        /// Called by the Visible override before the owning grid gets its notification, so
        /// column-level handlers run first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnVisibleChanged(EventArgs e)
        {
            if (this.VisibleChanged != null)
            {
                this.VisibleChanged(this, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // base.Clone creates an instance of this same runtime type, so this cast holds. The
            // constructor has already run on that instance, so its defaults are in place before
            // the copies below.
            TSDataGridViewTextBoxColumn localColumn = (TSDataGridViewTextBoxColumn) base.Clone();
            // The clone has no DataGridView yet, so this assignment goes through the setter
            // without sending any OnColumnUpperHeaderTextChanged notification.
            localColumn.UpperHeaderText = this.UpperHeaderText;
            localColumn.NeedSum = this.NeedSum;
            localColumn.NotAllowFilter = this.NotAllowFilter;
            localColumn.AlternatingSameHide = this.AlternatingSameHide;
            localColumn.DataSourceUuniform = this.DataSourceUuniform;
            return localColumn;
        }

        /// <summary>
        /// An explicit interface member that forwards both ways to the base text box column's
        /// MaxInputLength. Code using the interface and code using the column therefore share one
        /// value, and the base property handles it.
        /// </summary>
        int ITSDataGridViewCellColumn.MaxInputLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.MaxInputLength;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.MaxInputLength = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // 0x40 is only the builder's starting capacity of 64 characters. A long column name
            // makes it grow; it does not truncate.
            StringBuilder builder = new StringBuilder(0x40);
            builder.Append("TSDataGridViewTextBoxColumn { Name=");
            builder.Append(base.Name);
            builder.Append(", Index=");
            // A column not yet added to a grid has Index -1, so a detached column prints
            // "Index=-1".
            builder.Append(this.Index.ToString(CultureInfo.CurrentCulture));
            builder.Append(" }");
            return builder.ToString();
        }

        [Category("??"), Description("????????????,?????????????,?????????.")]
        public bool AlternatingSameHide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_AlternatingSameHide;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_AlternatingSameHide = value;
            }
        }

        [DefaultValue(true), Description("??????(?????),??????????,???????..."), Category("??")]
        public virtual bool CanBeEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // CastCell returns null only when CellTemplate is null. A template of the wrong
                // type has already thrown inside CastCell.
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().CanBeEmpty;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The comparison goes through the getter. With a null template, the setter
                // therefore throws InvalidOperationException before anything is written, and
                // assigning an unchanged value does nothing.
                if (this.CanBeEmpty != value)
                {
                    // The template is written first so that rows the grid creates later take their
                    // cells from a template that already carries the new value.
                    this.CastCell().CanBeEmpty = value;
                    if (base.DataGridView != null)
                    {
                        // The count is read once. When the grid allows user-added rows it includes
                        // the new-row placeholder, so that row's cell is updated as well.
                        DataGridViewRowCollection rows = (DataGridViewRowCollection)base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; ++i)
                        {
                            // SharedRow returns the row without unsharing it, and a cell on a
                            // shared row stands for every row sharing it, so one write can reach
                            // several rows. A cell in this column that is not a
                            // TSDataGridViewTextBoxCell is skipped.
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.CanBeEmpty = value;
                            }
                        }
                    }
                    // Only the flag changes here. The leading empty row in the DataSource table is
                    // added or removed only when DataSource is assigned, so changing CanBeEmpty
                    // later leaves that table as it is.
                    this.OnCanBeEmptyChanged(EventArgs.Empty);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Category("??"), DefaultValue(false), TypeConverter(typeof(StringConverter)), Description("?? ?? ???.")]
        public System.Data.DataView DataSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A column that is not in a grid reports null, as does a column whose grid has no
                // entry for it.
                if (base.DataGridView != null)
                {
                    // A direct cast: if the column sits in a plain DataGridView rather than a
                    // TSDataGridView, this line throws InvalidCastException.
                    TSDataGridView dataGridView = (TSDataGridView) base.DataGridView;
                    if (dataGridView.GetColumnDataViews().ContainsKey(this))
                    {
                        return dataGridView.GetColumnDataViews()[this];
                    }
                    return null;
                }
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // needSettings records whether the map actually changed, so the empty-row step
                // runs only for a new or different view.
                bool needSettings = false;
                // On a detached column the assigned view is dropped: nothing is stored, no
                // empty-row step runs, and the getter keeps returning null.
                if (base.DataGridView != null)
                {
                    TSDataGridView dataGridView = (TSDataGridView) base.DataGridView;
                    if (dataGridView.GetColumnDataViews().ContainsKey(this))
                    {
                        // DataView does not overload ==, so this is a reference comparison.
                        // Assigning the same view object twice skips the update and the empty-row
                        // step.
                        if (dataGridView.GetColumnDataViews()[this] != value)
                        {
                            dataGridView.GetColumnDataViews()[this] = value;
                            needSettings = true;
                        }
                    }
                    else
                    {
                        // The first assignment always adds an entry, even for null. A null entry
                        // makes the getter return null, and the empty-row step does nothing for
                        // it.
                        dataGridView.GetColumnDataViews().Add(this, value);
                        needSettings = true;
                    }
                }
                if (needSettings)
                {
                    // The step runs after the map already holds the view, so grid code that looks
                    // the view up while the table changes gets the new one.
                    this.DataSource_DataSource(value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataSource_DataSource(System.Data.DataView DataView)
        {
            // Nothing happens when the view is null or when its table has no column named
            // TextColumnName. In either case the table is left untouched.
            if ((DataView != null) && DataView.Table.Columns.Contains(this.TextColumnName))
            {
                // The column name sits inside brackets in the filter expression, so backslash and
                // closing bracket are escaped, backslash first so the escape added for a bracket
                // is not doubled. Example: a column named a]b becomes [a\]b]. The expression
                // matches rows whose text, converted to string, is empty or null.
                string filter = string.Format("IsNull(Convert([{0}],'System.String'),'')=''", this.TextColumnName.Replace(@"\", @"\\").Replace("]", @"\]"));
                // CanBeEmpty is read from the template here, so the template's current value
                // decides which branch runs.
                if (this.CanBeEmpty)
                {
                    // The temporary view is built over the whole table, not over the passed view.
                    // The passed view's RowFilter and Sort do not affect the count. Disposing the
                    // temporary view leaves the rows it changed in the table.
                    using (System.Data.DataView ds = new System.Data.DataView(DataView.Table))
                    {
                        ds.RowFilter = filter;
                        // Example: text values "A", DBNull and "" give a count of 2, so no row is
                        // added. Values "A" and "B" give 0, so one empty row is inserted.
                        if (ds.Count == 0)
                        {
                            // NewRow fills the other columns with their defaults. Only the text
                            // column is set to DBNull, and the row goes to the front of the
                            // table's row collection. Where it appears in the passed view depends
                            // on that view's own Sort.
                            DataRow row = ds.Table.NewRow();
                            row[this.TextColumnName] = DBNull.Value;
                            ds.Table.Rows.InsertAt(row, 0);
                        }
                    }
                }
                else
                {
                    using (System.Data.DataView ds = new System.Data.DataView(DataView.Table))
                    {
                        ds.RowFilter = filter;
                        // Only a single empty row is removed. With two or more empty rows, or
                        // none, the table is left as it is.
                        if (ds.Count == 1)
                        {
                            // Deleting through the view row removes it outright if it was added
                            // since the last AcceptChanges, such as a row inserted by the branch
                            // above. Otherwise the row stays in the table marked Deleted until
                            // changes are accepted.
                            ds[0].Delete();
                        }
                    }
                }
            }
        }

        [Category("??"), Description("?????????????.")]
        public bool DataSourceUuniform
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataSourceUuniform;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DataSourceUuniform = value;
            }
        }

        [Category("??"), DefaultValue(false), Description("?????,??,????,?????.")]
        public bool NeedSum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_NeedSum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_NeedSum = value;
            }
        }

        [Category("??"), Description("?????????.")]
        public bool NotAllowFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_NotAllowFilter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_NotAllowFilter = value;
            }
        }

        [Category("??"), Description("??????????????.")]
        public string UpperHeaderText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_upperHeaderText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String != is ordinal equality, so null and "" count as different. Assigning ""
                // over null updates the field and notifies the grid.
                if (this.m_upperHeaderText != value)
                {
                    this.m_upperHeaderText = value;
                    // An "as" cast: if the column is detached or the grid is not a TSDataGridView,
                    // the text is stored and no one is told.
                    TSDataGridView dataGridView = base.DataGridView as TSDataGridView;
                    if (dataGridView != null)
                    {
                        // The field is updated before the grid is told, so a grid handler that
                        // reads UpperHeaderText sees the new text.
                        dataGridView.OnColumnUpperHeaderTextChanged(new DataGridViewColumnEventArgs(this));
                    }
                }
            }
        }

        [DefaultValue(true), Browsable(false)]
        public bool UseCheckBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().UseCheckBox;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.UseCheckBox != value)
                {
                    this.CastCell().UseCheckBox = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.UseCheckBox = value;
                            }
                        }
                    }
                }
            }
        }

        [DefaultValue(false), Browsable(false)]
        public bool ShowCheckBoxFalseValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().ShowCheckBoxFalseValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.ShowCheckBoxFalseValue != value)
                {
                    this.CastCell().ShowCheckBoxFalseValue = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.ShowCheckBoxFalseValue = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string TSInitIDColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().TSInitIDColumn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (TSInitIDColumn != value)
                {
                    this.CastCell().TSInitIDColumn = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.TSInitIDColumn = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string TSInitCodeColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().TSInitCodeColumn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (TSInitCodeColumn != value)
                {
                    this.CastCell().TSInitCodeColumn = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.TSInitCodeColumn = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string TSInitTextColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().TSInitTextColumn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (TSInitTextColumn != value)
                {
                    this.CastCell().TSInitTextColumn = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.TSInitTextColumn = value;
                            }
                        }
                    }
                }
            }
        }

        [DefaultValue(0), Category("??"), Description("????????")]
        public enTSTextBoxValueType TSValueType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().TSValueType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.TSValueType != value)
                {
                    this.CastCell().TSValueType = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.TSValueType = value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), Description("?????????????")]
        public string MinValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().MinValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.MinValue != value)
                {
                    this.CastCell().MinValue = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.MinValue = value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), Description("?????????????")]
        public string MaxValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().MaxValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.MaxValue != value)
                {
                    this.CastCell().MaxValue = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.MaxValue = value;
                            }
                        }
                    }
                }
            }
        }

        [Description("????????"), DefaultValue(false), Category("??")]
        public bool IsCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().IsCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.IsCode != value)
                {
                    this.CastCell().IsCode = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.IsCode = value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), Description("??????NChar?.")]
        public bool IsNChar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().IsNChar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.IsNChar != value)
                {
                    this.CastCell().IsNChar = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.IsNChar = value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), DefaultValue(false), Description("??????????(%).")]
        public bool IsPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().IsPercent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.IsPercent != value)
                {
                    this.CastCell().IsPercent = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.IsPercent = value;
                            }
                        }
                    }
                }
            }
        }

        [DefaultValue(false), Category("??"), Description("??????ReadOnly?.")]
        public bool TextBoxReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().TextBoxReadOnly;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.TextBoxReadOnly != value)
                {
                    this.CastCell().TextBoxReadOnly = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.TextBoxReadOnly = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false), DefaultValue(0), Category("??"), Description("?????????????,????????????????.")]
        public enPromptButtonType PromptButtonType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().PromptButtonType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.PromptButtonType != value)
                {
                    this.CastCell().PromptButtonType = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.PromptButtonType = value;
                            }
                        }
                    }
                }
            }
        }

        [Description("?????????????.\r\r??????????LostFocus???,????????????????."), DefaultValue(0), Category("??")]
        public enTSTextBoxMemberType LostFocusMember
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().LostFocusMember;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LostFocusMember != value)
                {
                    this.CastCell().LostFocusMember = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.LostFocusMember = value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), DefaultValue(0), Description("?????????????.")]
        public enTSTextBoxMemberType GetFocusMember
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().GetFocusMember;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.GetFocusMember != value)
                {
                    this.CastCell().GetFocusMember = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.GetFocusMember = value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), Description("????????????."), DefaultValue(0)]
        public enTSTextBoxMemberType ValueMember
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().ValueMember;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.ValueMember != value)
                {
                    this.CastCell().ValueMember = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.ValueMember = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string TextColumnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().TextColumnName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.TextColumnName != value)
                {
                    this.CastCell().TextColumnName = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.TextColumnName = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string IDColumnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().IDColumnName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (IDColumnName != value)
                {
                    this.CastCell().IDColumnName = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.IDColumnName = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string CodeColumnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().CodeColumnName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (CodeColumnName != value)
                {
                    this.CastCell().CodeColumnName = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.CodeColumnName = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public string PromptReturnField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return (string) this.CastCell().PromptReturnField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (PromptReturnField != value)
                {
                    this.CastCell().PromptReturnField = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection)base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; ++i)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.PromptReturnField = (string)value;
                            }
                        }
                    }
                }
            }
        }

        [Category("??"), Description("???????.\r\r???????????,???????\r?????????????????,???????(?????)."), DefaultValue(false)]
        public bool PromptStepAllowNotExists
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().PromptStepAllowNotExists;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.PromptStepAllowNotExists != value)
                {
                    this.CastCell().PromptStepAllowNotExists = value;
                    if (base.DataGridView != null)
                    {
                        DataGridViewRowCollection rows = (DataGridViewRowCollection) base.DataGridView.Rows;
                        int cnt = rows.Count;
                        for (int i = 0; i < cnt; i++)
                        {
                            TSDataGridViewTextBoxCell cell = rows.SharedRow(i).Cells[this.Index] as TSDataGridViewTextBoxCell;
                            if (cell != null)
                            {
                                cell.PromptStepAllowNotExists = value;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public List<string> ListColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.CastCell() == null)
                {
                    throw new InvalidOperationException("TSDataGridViewTextBoxColumn CellTemplate Required.");
                }
                return this.CastCell().ListColumns;
            }
        }

        public override bool ReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.ReadOnly;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the current value does nothing, so ReadOnlyChanged fires only on a
                // real switch.
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;
                    this.OnReadOnlyChanged(EventArgs.Empty);
                }
            }
        }

        public override bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (base.Visible != value)
                {
                    base.Visible = value;
                    this.OnVisibleChanged(EventArgs.Empty);
                    TSDataGridView dataGridView = base.DataGridView as TSDataGridView;
                    if (dataGridView != null)
                    {
                        // The grid is notified last, after VisibleChanged handlers have run. A
                        // grid that is not a TSDataGridView, or a detached column, gets no
                        // notification.
                        dataGridView.RaiseNotification(EventArgs.Empty);
                    }
                }
            }
        }
		
		/// <summary>
		/// Reads and writes the column's DefaultCellStyle, whose getter creates a style when none
		/// exists. A cell style that sets its own Format still takes precedence over this one.
		/// </summary>
		public string Format
    {
        get
        {
            return this.DefaultCellStyle.Format;
        }
        set
        {
            this.DefaultCellStyle.Format = value;
        }
    }

    /// <summary>
    /// Like Format, this goes through DefaultCellStyle. Cells whose own style sets Alignment are
    /// not affected.
    /// </summary>
    public DataGridViewContentAlignment Alignment
    {
        get
        {
            return this.DefaultCellStyle.Alignment;
        }
        set
        {
            this.DefaultCellStyle.Alignment = value;
        }
    }

        // Settings of the column that the grid reads (group caption, statistics, merging, header check box).
        public string ColumnGroup { get; set; } = "";
        public bool EnableStat { get; set; }
        public bool IsDefaultSumComputeType { get; set; }
        public bool MergeSameValue { get; set; }
        public bool ShowCheckBoxOfHear { get; set; }

        // Settings the 071 criteria and result grids give the column (AdapterCriteriaGridBase, AdapterResultGrid,
        // UIResultConfig, TSDataGridViewExt); they are kept on the column only.
        public bool ConstPrompt { get; set; }
        /// <summary>
        /// A DataView held directly on the column. It is separate from DataSource, which lives in
        /// the grid's map and triggers the empty-row step, whereas assigning this triggers nothing.
        /// </summary>
        public System.Data.DataView ConstData { get; set; }
        public bool ConstData_ItemSelectionChanged { get; set; }
        /// <summary>
        /// The string settings in this block start as "" rather than null, so readers get text on a
        /// fresh column.
        /// </summary>
        public string ConstValueMemberName { get; set; } = "";
        public string ConstDisplayMemberName { get; set; } = "";
        public string ClearPromptSetText { get; set; } = "";
        public bool CustomGetDataMethodFlag { get; set; }
        /// <summary>
        /// These two start as Text and are column-only. They are independent of the template-backed
        /// LostFocusMember, GetFocusMember and ValueMember.
        /// </summary>
        public enTSTextBoxMemberType ReturnMemberType { get; set; } = enTSTextBoxMemberType.Text;
        public enTSTextBoxMemberType MemberType { get; set; } = enTSTextBoxMemberType.Text;
        /// <summary>
        /// Column-only, and independent of TSValueType, which is kept on the cell template and
        /// pushed to the rows.
        /// </summary>
        public enTSTextBoxValueType DetailValueType { get; set; } = enTSTextBoxValueType.Default;
        public bool SaveTextFlag { get; set; }
        public bool SetConstValueAfterSelectFlag { get; set; }
        public string MemoColumnName { get; set; } = "";
        /// <summary>
        /// Unlike the other flags in this block, this one starts as true.
        /// </summary>
        public bool AllowNegative { get; set; } = true;
        public bool Multiline { get; set; }
        public bool Unalterable { get; set; }
        public bool ShowPromptButtonAlways { get; set; }
        public bool DefaultReadOnly { get; set; }
        public string PluginNameOfLabelControl { get; set; } = "";
        public string TSParentColumn { get; set; } = "";
        public string TSChildColumn { get; set; } = "";
        public string TSImageFileColumn { get; set; } = "";
        public bool PopupAdd { get; set; }
        /// <summary>
        /// Each column instance creates its own DataGridViewButtonColumn here. This class does not
        /// add it to any grid, and Clone gives the copy a fresh one.
        /// </summary>
        public DataGridViewColumn PopupButton { get; set; } = new DataGridViewButtonColumn();

        /// <summary>
        /// Field-like events: code outside this class can only subscribe and unsubscribe, and only
        /// code inside the class can invoke them.
        /// </summary>
        public event EventHandler PopupButtonPush;
        public event EventHandler EditingControlShowing;
        public event EventHandler FKEditingControlShowing;
    }
}
