/*
 * Adds a self-drawn alternating style, configuration properties and data binding to the grid.
 * PaintAlternatingCell compares a key column between each row and the row above it, letting the
 * alternatingJudgeHandler subscribers decide first. The DataSource setter suspends
 * binding-complete and column-sum processing, then binds the view and pads the table with blank
 * rows. It then calls RebuildDataViews to build the added, deleted and modified views, and resumes
 * both kinds of processing in its finally block. Setting InputValidateField also rebuilds those
 * views, because their shared row filter comes from GetRowFilter4InputValidateField.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
	public partial class TSDataGridView : System.Windows.Forms.DataGridView, ICreatePromptPageCell
	{
		/// <summary>
		/// 当返回Flse的时候调用，当调用处理结束后，再调用该事件
		/// </summary>
		public event TSParseErrorEventHandler TSParseReturnDataError
		{
			// Adding or removing a handler only changes the parseErrorHandler delegate; nothing is
			// raised here.
			add
			{
				parseErrorHandler += value;
			}
			remove
			{
				parseErrorHandler -= value;
			}
		}

		/// <summary>
		/// 单元格验证有效性
		/// </summary>
		public event CellValidateEventHandler TSCellValidate
		{
			// Handlers are combined into the cellValidateHandler delegate, and any code that
			// raises it invokes them in order.
			add
			{
				cellValidateHandler += value;
			}
			remove
			{
				cellValidateHandler -= value;
			}
		}

		/// <summary>
		/// Paints one cell and sets e.Handled when it draws. When the key value in
		/// AlternatingColumnName matches the row above, it draws no top border, so rows that share
		/// a key look like one block.
		/// </summary>
		private void PaintAlternatingCell(DataGridViewCellPaintingEventArgs e)
		{
			System.Data.DataRowView drvCurrentRow;
			System.Data.DataRowView drvPreRow;
			string strCurrentValue;
			string strPreValue;
			bool bSameValue;
			TSDataGridViewAlternatingEventArgs tsDataGridViewAlternatingEventArgs;
			TSDataGridViewTextBoxColumn textColumn;
			Color backColor;

			// Returns without setting Handled, so the grid does its default painting when the
			// style is off, there is no key column, or another painter already drew the cell.
			if (!UseSelfAlternatingStyle)
				return;
			if (DataSource == null || !DataSource.Table.Columns.Contains(AlternatingColumnName))
				return;
			if (e.Handled)
				return;

			// This covers the first row. If it is also the last row, for example RowCount 1 and
			// row 0, the default painting is kept. Otherwise only the background and the right
			// border are drawn.
			if (e.RowIndex <= 0)
			{
				if (e.RowIndex + 1 == this.RowCount)
					return;
				backColor = this[e.ColumnIndex, e.RowIndex].Selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
				using (Brush aBrush = new SolidBrush(backColor))
				{
					using (Brush gridBrush = new SolidBrush(this.GridColor))
					{
						using (Pen gridPen = new Pen(gridBrush))
						{
							e.Graphics.FillRectangle(aBrush, e.CellBounds);
							e.Graphics.DrawLine(gridPen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
							e.PaintContent(e.ClipBounds);
						}
					}
				}
				e.Handled = true;
				return;
			}

			if (this.Rows[e.RowIndex].IsNewRow)
				return;
			// Both neighbouring rows must be bound to DataRowView items; otherwise the default
			// painting is kept.
			drvPreRow = this.Rows[e.RowIndex - 1].DataBoundItem as System.Data.DataRowView;
			drvCurrentRow = this.Rows[e.RowIndex].DataBoundItem as System.Data.DataRowView;
			if (drvPreRow == null || drvCurrentRow == null)
				return;

			// Trailing spaces are trimmed and the compare ignores case, so "ab " and "AB" count as
			// the same key.
			strPreValue = drvPreRow[AlternatingColumnName].ToString().TrimEnd();
			strCurrentValue = drvCurrentRow[AlternatingColumnName].ToString().TrimEnd();
			tsDataGridViewAlternatingEventArgs = new TSDataGridViewAlternatingEventArgs(drvPreRow.Row, drvCurrentRow.Row);
			OnTSAlternatingJudgeEvent(tsDataGridViewAlternatingEventArgs);
			// A subscriber that sets Handled replaces the string compare with its own IsSame
			// answer.
			if (tsDataGridViewAlternatingEventArgs.Handled)
			{
				bSameValue = tsDataGridViewAlternatingEventArgs.IsSame;
			}
			else
			{
				bSameValue = (string.Compare(strPreValue, strCurrentValue, true) == 0);
			}

			backColor = this[e.ColumnIndex, e.RowIndex].Selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
			if (bSameValue)
			{
				textColumn = this.Columns[e.ColumnIndex] as TSDataGridViewTextBoxColumn;
				using (Brush aBrush = new SolidBrush(backColor))
				{
					using (Brush gridBrush = new SolidBrush(this.GridColor))
					{
						using (Pen gridPen = new Pen(gridBrush))
						{
							e.Graphics.FillRectangle(aBrush, e.CellBounds);
							e.Graphics.DrawLine(gridPen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
							// The bottom border is drawn only on the last row, because every other
							// row's bottom edge is covered by the top border of the next row that
							// differs.
							if (this.RowCount == e.RowIndex + 1)
							{
								e.Graphics.DrawLine(gridPen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
							}
							// In a TSDataGridViewTextBoxColumn with MergeSameValue set, repeated
							// values are left blank, so only the first row of a block shows its
							// text.
							if (textColumn == null || !textColumn.MergeSameValue)
							{
								e.PaintContent(e.ClipBounds);
							}
						}
					}
				}
			}
			else
			{
				using (Brush bBrush = new SolidBrush(backColor))
				{
					using (Brush gridBrush = new SolidBrush(this.GridColor))
					{
						using (Pen gridPen = new Pen(gridBrush))
						{
							e.Graphics.FillRectangle(bBrush, e.CellBounds);
							// Because the key differs from the row above, the top border is drawn
							// to start a new block.
							e.Graphics.DrawLine(gridPen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Top);
							e.Graphics.DrawLine(gridPen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
							if (this.RowCount == e.RowIndex + 1)
							{
								e.Graphics.DrawLine(gridPen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
							}
							e.PaintContent(e.ClipBounds);
						}
					}
				}
			}
			e.Handled = true;
		}

		/// <summary>
		/// 内部名称
		/// </summary>
		[DefaultValue("_ErrorDataBase")]
		public string DefaultErrorSignFieldName
		{
			get
			{
				return defaultFilterText;
			}
			set
			{
				defaultFilterText = value;
			}
		}

		/// <summary>
		/// 内部名称
		/// </summary>
		[DefaultValue("_ErrorDescription")]
		public string DefaultErrorMessageFieldName
		{
			get
			{
				return defaultSortText;
			}
			set
			{
				defaultSortText = value;
			}
		}
		/// <summary>
		/// 行索引号，用于修改行信息的
		/// </summary>
		[DefaultValue("_RowIndex")]
		public string RowIndexName
		{
			get
			{
				return cellFormatText;
			}
			set
			{
				cellFormatText = value;
			}
		}

		/// <summary>
		/// Invokes alternatingJudgeHandler only when at least one handler is attached.
		/// </summary>
		protected void OnTSAlternatingJudgeEvent(TSDataGridViewAlternatingEventArgs e)
		{
			if (alternatingJudgeHandler != null)
			{
				alternatingJudgeHandler(this, e);
			}
		}

		public Color BackColorReadOnlyColumn
		{
			get
			{
				return highlightColor;
			}
			set
			{
				highlightColor = value;
			}
		}

		/// <summary>
		/// 只读列的呈色
		/// </summary>
		[DefaultValue(false)]
		public bool ControlBackColorReadOnlyColumn
		{
			get
			{
				return controlReadOnlyColumnBackColor;
			}
			set
			{
				controlReadOnlyColumnBackColor = value;
			}
		}

		[DefaultValue("")]
		public string InputValidateField
		{ 
			get
			{ 
				return exportFileName;
			}
			set
			{
				if (exportFileName != value)
				{
					exportFileName = value;
					RebuildDataViews();
				}
			}		
		}

		/// <summary>
		/// The getter and setter use the div field.
		/// </summary>
		[DefaultValue(0)]
		public int MinRowCount
		{
			get
			{
				return div;
			}
			set
			{
				if (div != value)
				{
					div = value;
					foreach (DataGridViewColumn c in this.Columns)
					{
						// Columns sort automatically only when the grid is ReadOnly, value is 0
						// and CommonFuntion.TSDataGridAllowSortColumns is true. For example, a
						// ReadOnly grid with value 3 gets NotSortable.
						c.SortMode = (!this.ReadOnly || value != 0 || !CommonFuntion.TSDataGridAllowSortColumns) ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
					}
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool AllowExport
		{
			get
			{
				return allowExport;
			}
			set
			{
				// Enabling export is blocked when the global CommonFuntion flag is off, but
				// disabling is always applied. The export button's visibility follows the stored
				// value.
				if (!CommonFuntion.TSDataGridAllowExport && value)
					return;
				if (allowExport != value)
				{
					allowExport = value;
					exportButton.Visible = value;
				}
			}
		}

		public DataView DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{

				DataTable dataTable = null;
				
				
				// Assigning the same view again returns early, so no rows are added or views
				// rebuilt a second time.
				if (this.dataSource == value)
					return;
				this.dataSource = value;

				
				try
				{
					SuspendDataBindingComplete();
					SuspendComputeColumnSumValue();
					bool bCurrentCellFailed = false;
					// The current cell is first moved to row 0 of the first read-only column, with
					// one retry. If both tries throw, the control is disabled while
					// base.DataSource is set and then given back its old Enabled state.
					DataGridViewColumn columnComapreField = this.Columns.GetFirstColumn(DataGridViewElementStates.ReadOnly);
					if (columnComapreField != null && this.Rows.Count > 0)
					{
						try
						{
							this.CurrentCell = this[columnComapreField.Name, 0];
						}
						catch
						{
							try
							{
								this.CurrentCell = this[columnComapreField.Name, 0];
							}
							catch
							{
								bCurrentCellFailed = true;
							}
						}
					}
					if (bCurrentCellFailed)
					{
						bool oldEnabled = this.Enabled;
						try
						{
							this.Enabled = false;
							base.DataSource = value;
						}
						finally
						{
							this.Enabled = oldEnabled;
						}
					}
					else
					{
						base.DataSource = value;
					}
					if (value != null)
					{

						dataTable = (System.Data.DataTable)this.dataSource.Table;
						
						// An exception thrown here still runs the finally block, so the suspended
						// processing is resumed.
						if (MinRowCount > 0  && InputValidateField == "")
						{
							throw(new ArgumentException("Program error: Must set InputValidateField while MinRowCount more than zero."));
						}	
						// The table is padded up to MinRowCount. For example, a view with 2 rows
						// and MinRowCount 5 gets 3 blank rows.
						if (this.dataSource.Count < MinRowCount)
						{
							for (int i = this.dataSource.Count; i < MinRowCount; i++)
							{
								DataRow newRow = dataTable.NewRow();
								dataTable.Rows.Add(newRow);
							}
						}
						else
						if (AllowUserToAddRows || this.ShowSumLine)
						{
							bool bAddRow = true;
							// The last row of the whole table is checked, not only the rows in the
							// view. If it has DBNull in InputValidateField, it already counts as a
							// blank row, so no addRowCount rows are added.
							if (InputValidateField != "" &&
								dataTable.Columns.Contains(InputValidateField) 
								&& dataTable.Rows.Count > 0 
								&& dataTable.Rows[dataTable.Rows.Count - 1][InputValidateField] == DBNull.Value)
							{
								bAddRow = false;
							}
							if (bAddRow)
							{
								for (int i = 0; i < addRowCount; i++)
								{
									DataRow newRow = dataTable.NewRow();
									dataTable.Rows.Add(newRow);
								}
							}
						}
						RebuildDataViews();
					}
					else
					{
						// With no source, all three tracking views are cleared to null.
						this.addedRowsView = null;
						this.deleteView = null;
						this.dir = null;
					}
				}
				finally
				{
					ResumeComputeColumnSumValue(true);
					// The RowChanged handler is attached on each non-null assignment while
					// ShowSumLine is set.
					if (ShowSumLine && dataTable != null)
						((System.Data.DataTable)dataTable).RowChanged += HandleRowChanged;
					ResumeDataBindingComplete(true);
				}
			}
		}

		/// <summary>
		/// Builds three views over the whole table that track added, deleted and modified-current
		/// rows. All three use the same row filter, so they cover the same subset of rows. It does
		/// nothing when there is no data source.
		/// </summary>
		private void RebuildDataViews()
		{
			string strFilter;
			System.Data.DataTable dataTable;

			if (dataSource == null)
				return;
			strFilter = GetRowFilter4InputValidateField();
			dataTable = (System.Data.DataTable)this.dataSource.Table;
			addedRowsView = new DataView( dataTable);
			addedRowsView.RowStateFilter = System.Data.DataViewRowState.Added;
			addedRowsView.RowFilter = strFilter;
			deleteView = new DataView( dataTable);
			deleteView.RowStateFilter = System.Data.DataViewRowState.Deleted;
			deleteView.RowFilter = strFilter;
			dir = new DataView( dataTable);
			dir.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
			dir.RowFilter = strFilter;
		}
	}
}
