/*
 * Shows and edits one column of a bound grid through a lookup, where each cell stores one member
 * (ID, code or text) but displays and edits another. GetFormattedValue turns the stored
 * ValueMember into the LostFocusMember text for display. InitializeEditingControl puts the
 * GetFocusMember text into the editor, and ParseFormattedValue maps the edited text back to the
 * ValueMember. Each path first reads a TSInit column of the bound row, then filters a lookup
 * DataView held by the owning column or in the grid's per-cell dictionary. If no lookup DataView
 * is found, the grid's OnCellPromptClick is raised and DataSource is read again. The cell can also
 * render as a check box or as a push button, whose pressed state is shared by the mouse and key
 * handlers and Paint.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZalveZa.UIControl
{
	/// <summary>
	/// Cell that carries its own copy of the prompt, lookup and check box settings; Clone copies
	/// them so that cells made from a template keep them.
	/// </summary>
	public class TSDataGridViewTextBoxCell : System.Windows.Forms.DataGridViewTextBoxCell, ITSDataGridViewCellColumn
	{
		/// <summary>
		/// Fill colour of the drop arrow that PaintPopupBtn draws for the popup and combo prompt
		/// kinds.
		/// </summary>
		private readonly Color arrowColor = Color.FromArgb(49, 106, 197);
		/// <summary>
		/// Set when InitializeEditingControl attaches the editor and cleared in
		/// DetachEditingControl; Paint draws the prompt button strip only while it is true, so the
		/// strip appears only during editing.
		/// </summary>
		private bool _isInitializeflag;
		/// <summary>
		/// True only while InitializeEditingControl runs, including the base call that sets the
		/// editor text; its finally block clears it even when that method fails.
		/// </summary>
		internal bool isInitializing;
		internal string displayText = "";
		internal object cachedValue;
		/// <summary>
		/// Pressed state of the GridCellButton face. A left mouse down or a Space key down sets it,
		/// and Paint reads it to draw the pushed look. Mouse up or Space up fires the click only
		/// while it is set. Leaving the cell or the mouse leaving clears it without a click.
		/// </summary>
		private bool _isMouseDown;
		private enTSTextBoxValueType _TSValueType;
		private bool _CanBeEmpty;
		private string _MaxValue = "";
		private string _MinValue = "";
		private bool _IsPercent;
		private bool _IsCode;
		private bool _IsNChar;
		/// <summary>
		/// Only the ListColumns getter exposes this list, so callers fill it in place; Clone copies
		/// its entries into the clone's own list.
		/// </summary>
		private List<string> _ListColumns = new List<string>(2);
		private string _TextColumnName = "";
		private string _IDColumnName = "";
		private string _CodeColumnName = "";
		private string _PromptReturnField = "";
		private bool _PromptStepAllowNotExists;
		/// <summary>
		/// Defaults: the cell shows the text when not focused, edits the code, and stores the ID.
		/// </summary>
		private enTSTextBoxMemberType _LostFocusMember = enTSTextBoxMemberType.Text;
		private enTSTextBoxMemberType _GetFocusMember = enTSTextBoxMemberType.Code;
		private enTSTextBoxMemberType _ValueMember = enTSTextBoxMemberType.ID;
		/// <summary>
		/// Names of columns in the bound row's own table that already hold this cell's ID, code or
		/// text; every translation path reads them before it turns to the lookup DataView.
		/// </summary>
		private string _TSInitIDColumn = "";
		private string _TSInitCodeColumn = "";
		private string _TSInitTextColumn = "";
		private bool _TextBoxReadOnly;
		private enPromptButtonType _PromptButtonType;
		private bool _UseCheckBox;
		private bool _ShowCheckBoxFalseValue;
		/// <summary>
		/// When true, DataSource is kept in the grid's per-cell dictionary even if the column is
		/// marked uniform.
		/// </summary>
		private bool _DataSourceByCell;
		private string _CellButtonText = "";
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void DetachEditingControl()
		{
			base.DetachEditingControl();
			// Clearing the flag stops Paint from drawing the prompt strip once the editor is gone.
			_isInitializeflag = false;
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Row and column indices are formatted with the current culture; for a shared or
			// template cell RowIndex is -1.
			return "TSDataGridViewTextBoxCell { ColumnIndex=" + ColumnIndex.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", RowIndex=" + RowIndex.ToString(System.Globalization.CultureInfo.CurrentCulture) + " }";
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
		{
			// The base handler runs first; only a writable check box cell then reacts, and only to
			// Space.
			base.OnKeyPress(e, rowIndex);
			try
			{
				if (this.ReadOnly == false)
				{
					if (this.UseCheckBox == true)
					{
						if (Convert.ToChar(e.KeyChar) == ' ' && this.ReadOnly == false)
						{
							// DBNull counts as unchecked, so the first Space on an empty cell
							// stores true.
							if (this.Value == System.DBNull.Value)
							{
								this.Value = true;
							}
							else
							{
								// Convert.ToBoolean reads both bool and numeric values, so a
								// stored 0 becomes true and a stored 5 becomes false.
								this.Value = !Convert.ToBoolean(this.Value);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception here, such as a value Convert.ToBoolean cannot read, is shown
				// through CommonFuntion.ShowError; the Value assignment is then skipped, so the
				// value stays as it was.
				CommonFuntion.ShowError(this, ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void InitializeEditingControl(int rowIndex
			, object initialFormattedValue
			, DataGridViewCellStyle dataGridViewCellStyle)
		{
			string fieldName;
			// Set before the base call so that the flag also covers the base's own setting of the
			// editor text.
			isInitializing = true;
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			
			try
			{
				// Lets Paint draw the prompt strip beside the editor for as long as the editor
				// stays attached.
				this._isInitializeflag = true;
				// Assumes the editing control is a TextBox and the grid is a TSDataGridView; the
				// grid's InitializeEditor receives both the editor and this cell.
				TextBox I_TextBox = (TextBox)this.DataGridView.EditingControl;
				((TSDataGridView)this.DataGridView).InitializeEditor(I_TextBox, this);
				
				// The popup kinds always lock the editor text, whatever TextBoxReadOnly says;
				// every other kind follows TextBoxReadOnly.
				if (this.PromptButtonType == enPromptButtonType.Popup
					|| this.PromptButtonType == enPromptButtonType.PopupAllowPrompt
				)
				{
					I_TextBox.ReadOnly = true;
				}
				else
					I_TextBox.ReadOnly = this.TextBoxReadOnly;
				
				if (I_TextBox.ReadOnly)
				{
					I_TextBox.Cursor = Cursors.Default;
				}
				else
				{
					I_TextBox.Cursor = Cursors.IBeam;
				}
				
				// The editor text is replaced only for a non-blank value when the edited member
				// differs from the displayed one and the prompt is one of the four lookup kinds.
				// Example: LostFocusMember Text and GetFocusMember Code mean a cell showing the
				// item name opens with its code. In any other case the editor keeps the formatted
				// text the base put there.
				if ((initialFormattedValue != null 
				     && initialFormattedValue != System.DBNull.Value
				     && initialFormattedValue.ToString().Trim() != ""
				     && this.GetFocusMember != this.LostFocusMember )
				    && (this.PromptButtonType == enPromptButtonType.Popup
				        || this.PromptButtonType == enPromptButtonType.PopupAllowPrompt
				        || this.PromptButtonType == enPromptButtonType.PromptStep
				        || this.PromptButtonType == enPromptButtonType.ComboStep
				       )
				   )
				{
					// First source: the bound row's own TSInit column for GetFocusMember. This
					// needs a DataRowView, so rows bound to other item types go straight to the
					// lookup.
					DataRowView dataRowView = this.DataGridView.Rows[rowIndex].DataBoundItem as DataRowView;
					object tmpItem = null;
					
					if (dataRowView != null)
					{
						
						System.Data.DataColumnCollection tmpColumns = dataRowView.Row.Table.Columns;
						
						fieldName = "";
						switch (GetFocusMember)
						{
							case enTSTextBoxMemberType.ID:
								fieldName = TSInitIDColumn;
								break;
							case enTSTextBoxMemberType.Code:
								fieldName = TSInitCodeColumn;
								break;
							case enTSTextBoxMemberType.Text:
							default:
								fieldName = TSInitTextColumn;
								break;
						}
						
						if (!String.IsNullOrEmpty(fieldName)
						    && tmpColumns.Contains(fieldName)
						   )
						{
							// The row's value is converted to string and trailing blanks are
							// trimmed; a DBNull gives "", which still counts as found and skips
							// the lookup.
							tmpItem = dataRowView[fieldName].ToString().TrimEnd();
						}
						else if (this.PromptButtonType == enPromptButtonType.Popup
						         || this.PromptButtonType == enPromptButtonType.PopupAllowPrompt
						         || this.PromptButtonType == enPromptButtonType.ComboStep
						        )
						{
							if (ZalveZa.AppConfig.Settings.DisplayMoreInfo)
							{
								// The warning, shown only when DisplayMoreInfo is on, names the
								// column's DataPropertyName and the three TSInit properties that
								// must be set.
								MessageBox.Show(string.Format("请指定列[{0}]的 TSInitIDColumn, TSInitCodeColumn 以及 TSInitTextColumn", this.OwningColumn.DataPropertyName)
								                , "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								// The empty exception leaves through the catch below to ShowError,
								// so the editor keeps the base text. When DisplayMoreInfo is off,
								// the code falls through to the lookup instead.
								throw new Exception("");
							}
						}
					}
					
					if (tmpItem == null)
					{
						// With no lookup view yet, the grid's OnCellPromptClick is raised as a
						// Popup click with the false flag. A handler may attach a DataSource,
						// which is why DataSource is tested again right after.
						if (this.DataSource == null)
						{
							TSDataGridView I_TSDataGridView = (TSDataGridView)this.DataGridView;
							CellPromptClickEventArgs promptArgs = new CellPromptClickEventArgs(this.ColumnIndex, rowIndex, enPromptButtonClickType.Popup, false, I_TSDataGridView);
							I_TSDataGridView.OnCellPromptClick(promptArgs);
						}
						
						if (this.DataSource != null)
						{
							// The lookup filter looks for the row whose ValueMember column equals
							// the cell's stored Value.
							string fieldInitial = "";
							switch (this.ValueMember)
							{
								case enTSTextBoxMemberType.Code:
									fieldInitial = this.CodeColumnName;
									break;
								case enTSTextBoxMemberType.Text:
									fieldInitial = this.TextColumnName;
									break;
								case enTSTextBoxMemberType.ID:
								default:
									fieldInitial = this.IDColumnName;
									break;
							}
							
							System.Data.DataColumnCollection tmpColumns = this.DataSource.Table.Columns;
							if (fieldInitial != ""
							    && tmpColumns.Contains(fieldInitial)
							   )
							{
								// A separate DataView on the same table is used, so the filter
								// does not touch the RowFilter or sort of the shared DataSource
								// view; the finally block disposes of it.
								System.Data.DataView inDataView = new System.Data.DataView(this.DataSource.Table);
								try
								{
									Type valueType = this.Value.GetType();
									// String and DateTime values are compared as text, with single
									// quotes doubled; for example, Value O'Neil gives
									// Convert(Code,'System.String')='O''Neil'. Other types are
									// compared by plain concatenation; for example, 42 gives
									// ID=42.
									if (valueType == typeof(string) || valueType == typeof(DateTime))
									{
										inDataView.RowFilter = string.Format("Convert({0},'System.String')='{1}'", fieldInitial, this.Value.ToString().Replace("'", "''"));
									}
									else
									{
										inDataView.RowFilter = fieldInitial + "=" + this.Value.ToString();
									}
									
									// Only a single match is used; no match or several matches
									// leave tmpItem null, and the editor keeps the base text.
									if (inDataView.Count == 1)
									{
										fieldName = "";
										switch (this.GetFocusMember)
										{
											case enTSTextBoxMemberType.ID:
												fieldName = this.IDColumnName;
												break;
											case enTSTextBoxMemberType.Code:
												fieldName = this.CodeColumnName;
												break;
											case enTSTextBoxMemberType.Text:
											default:
												fieldName = this.TextColumnName;
												break;
										}
										
										if (fieldName != ""
										    && tmpColumns.Contains(fieldName))
										{
											tmpItem = inDataView[0][fieldName].ToString().TrimEnd();
										}
									}
								}
								finally
								{
									if (inDataView != null)
									{
										inDataView.Dispose();
									}
								}
							}
						}
						
					}
					
					if (tmpItem != null)
					{
						I_TextBox.Text = tmpItem.ToString().TrimEnd();
					}
				}
				
			}
			catch (Exception ex)
			{
				// Any failure, including the configuration warning above, is shown, and the editor
				// keeps whatever text was already set.
				CommonFuntion.ShowError(this, ex);
			}
			finally
			{
				this.isInitializing = false;
			}
		}
		
		/// <summary>
		/// Turns the edited text back into the stored value. Null and DBNull become DBNull, and
		/// check box marks become booleans. When the edited member differs from the stored one, the
		/// text is translated through the TSInit column or the lookup. Anything else goes through
		/// the blank and decimal handling and then the base parse.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			object backValue = null;
			
			// Null input is stored as DBNull.
			if (formattedValue == null)
			{
				return System.DBNull.Value;
			}
			
			if (formattedValue == System.DBNull.Value)
			{
				return System.DBNull.Value;
			}
			
			// A check box cell shows its value as the Wingdings mark (GetFormattedValue): the mark reads back as true.
			if (this.UseCheckBox && formattedValue is string)
			{
				// Any other string, whether the false mark or "", reads as false. ChangeType then
				// converts the result to the cell's ValueType, so an int column gets 1 or 0, and a
				// missing ValueType falls back to bool.
				return Convert.ChangeType((string)formattedValue == "ü", this.ValueType ?? typeof(bool));
			}
			
			try
			{
				// Translation is needed only when the edited member differs from the stored member
				// and the cell has a prompt at all. Otherwise the typed text is itself the value.
				if (GetFocusMember != ValueMember
				    && this.PromptButtonType != enPromptButtonType.None
				   )
				{
					string fieldName = "";
					// Picks the TSInit column that holds the stored member (ValueMember), the
					// reverse of the choice InitializeEditingControl makes.
					switch (this.ValueMember) {
						case enTSTextBoxMemberType.ID:
							fieldName = TSInitIDColumn;
							break;
						case enTSTextBoxMemberType.Code:
							fieldName = TSInitCodeColumn;
							break;
						case enTSTextBoxMemberType.Text:
						default:
							fieldName = TSInitTextColumn;
							break;
					}
					
					// Prompt types other than the popup kinds need a TSInit column for ValueMember
					// to translate. Without one, the typed text is parsed as is, below: out of this
					// try, so that a text that does not parse is told once, by the grid's DataError.
					if (PromptButtonType != enPromptButtonType.Popup
					    && PromptButtonType != enPromptButtonType.PopupAllowPrompt
					    && PromptButtonType != enPromptButtonType.ComboStep
					    && fieldName == ""
					   )
					{
						goto parseAsIs;
					}
					
					// On this path the result is the value the bound row already holds in that
					// TSInit column; the typed text is not used here.
					DataRowView dataRowView = this.DataGridView.Rows[this.RowIndex].DataBoundItem as DataRowView;
					if (dataRowView != null)
					{
						
						System.Data.DataColumnCollection tmpColumns = dataRowView.Row.Table.Columns;
						if (!String.IsNullOrEmpty(fieldName)
						    && tmpColumns.Contains(fieldName))
						{
							backValue = dataRowView[fieldName].ToString().TrimEnd();
						}
						
					}
					
					if (backValue == null)
					{
						// With no lookup view, the grid is asked for one through the same Popup
						// prompt event as in InitializeEditingControl, and DataSource is then
						// checked again.
						if (this.DataSource == null)
						{
							TSDataGridView I_TSDataGridView = (TSDataGridView)this.DataGridView;
							CellPromptClickEventArgs promptArgs = new CellPromptClickEventArgs(this.ColumnIndex, this.RowIndex, enPromptButtonClickType.Popup, false, I_TSDataGridView);
							I_TSDataGridView.OnCellPromptClick(promptArgs);
						}
						
						if (this.DataSource != null)
						{
							string fieldInitial = "";
							// Reverse lookup: the filter runs on the GetFocusMember column, the
							// member the user typed, and the ValueMember column is returned.
							switch (GetFocusMember)
							{
								case enTSTextBoxMemberType.Code:
									fieldInitial = this.CodeColumnName;
									break;
								case enTSTextBoxMemberType.Text:
									fieldInitial = this.TextColumnName;
									break;
								case enTSTextBoxMemberType.ID:
								default:
									fieldInitial = this.IDColumnName;
									break;
							}
							
							System.Data.DataColumnCollection tmpColumns = this.DataSource.Table.Columns;
							if (fieldInitial != ""
							    && tmpColumns.Contains(fieldInitial)
							   )
							{
								
								System.Data.DataView dataSource = new System.Data.DataView(this.DataSource.Table);
								try
								{
									// The editor usually hands back a string, so the text form of
									// the filter applies, with quotes doubled as in
									// InitializeEditingControl.
									Type valueType = formattedValue.GetType();
									if (valueType == typeof(string) || valueType == typeof(DateTime))
									{
										dataSource.RowFilter = string.Format("Convert({0},'System.String')='{1}'", fieldInitial, formattedValue.ToString().Replace("'", "''"));
									}
									else
									{
										dataSource.RowFilter = fieldInitial + "=" + formattedValue.ToString();
									}
									
									// Only a unique match gives a value; with no match or several,
									// backValue stays null and the text goes on to the plain parse
									// below.
									if (dataSource.Count == 1)
									{
										fieldName = "";
										switch (this.ValueMember)
										{
											case enTSTextBoxMemberType.ID:
												fieldName = this.IDColumnName;
												break;
											case enTSTextBoxMemberType.Code:
												fieldName = this.CodeColumnName;
												break;
											case enTSTextBoxMemberType.Text:
											default:
												fieldName = this.TextColumnName;
												break;
										}
										
										if (fieldName != ""
										    && tmpColumns.Contains(fieldName))
										{
											backValue = dataSource[0][fieldName].ToString().TrimEnd();
										}
									}
								}
								finally
								{
									if (dataSource != null)
									{
										dataSource.Dispose();
									}
								}
							}
						}
					}
				}
				
			}
			catch (Exception ex2)
			{
				// An error is shown and parsing goes on; because backValue is then usually null,
				// execution reaches the plain parse below.
				CommonFuntion.ShowError(this, ex2);
			}
			
			// A non-empty translated value is returned as its string form. An empty one stays ""
			// only for string or DateTime columns and becomes DBNull otherwise. For example, a
			// DBNull in an int TSInit column gives "", so the cell gets DBNull.
			if (backValue != null)
			{
				if (backValue.ToString() != "")
				{
					return backValue;
				}
				if (this.OwningColumn.ValueType == typeof(string)
				    || this.OwningColumn.ValueType == typeof(System.DateTime))
				{
					return backValue;
				}
				return System.DBNull.Value;
			}
			
			parseAsIs:
			// Text made only of whitespace is reduced to "" before the base parse; a blank cell of any
			// other column type stores DBNull, because "" would not convert.
			if (formattedValue.GetType() == typeof(string)
			    && formattedValue.ToString().Trim() == "")
			{
				formattedValue = "";
				if (this.ValueType != typeof(string))
				{
					return System.DBNull.Value;
				}
			}
			
			// The base parse (Mono's) reads no group separator: a decimal value shown as "1,200.00" (#,##0.00) is read
			// back with the style's provider, as it was shown; text that does not read so is left to the base parse.
			decimal shownDecimal;
			if (formattedValue is string && this.Value is decimal
			    && decimal.TryParse((string)formattedValue, System.Globalization.NumberStyles.Number, cellStyle.FormatProvider, out shownDecimal))
			{
				return shownDecimal;
			}
			
			// Reached for plain cells, for translations that found nothing, and for text that was
			// not read as a decimal.
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
		
		/// <summary>
		/// Produces the display text. For check box cells it gives a mark in the Wingdings font.
		/// Otherwise it maps the stored ValueMember to the LostFocusMember text, using the bound
		/// row's TSInit column first and then a unique match in the lookup view. If neither gives a
		/// result, the base text is shown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			object backValue = null;
			// The base formatting runs first, and its result is the fallback for every branch
			// below.
			backValue = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
			
			// Negative rows, such as the template or a shared row, get the plain base text with no
			// lookup.
			if (rowIndex < 0)
			{
				return backValue;
			}
			
			if (this.UseCheckBox)
			{
				// 如果是布尔类型,进行布尔转换.
				bool isBool = false;
				// Checked means the text "true" in any case, or any nonzero integer. For example,
				// "1" and "-3" are checked, while "0", "yes" and "" are not.
				if (backValue != null
				    && backValue != System.DBNull.Value
				    && backValue.ToString() != "")
				{
					string strBackValue = backValue.ToString().Trim().ToLower();
					int numBackValue;
					if (strBackValue == "true")
					{
						isBool = true;
					} else if (Int32.TryParse(strBackValue, out numBackValue))
					{
						isBool = Convert.ToBoolean(numBackValue);
					}
				}
				if (isBool)
				{
					// The mark is drawn one point larger than the cell font, with a cached
					// Wingdings font, and centred. The style comes in by reference, so this
					// overrides the column's own alignment for this cell.
					cellStyle.Font = GetCheckBoxFont(cellStyle.Font.Size+1);
					cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					return char.Parse("ü").ToString();
				}
				else if (this.ShowCheckBoxFalseValue)
				{
					cellStyle.Font = GetCheckBoxFont(cellStyle.Font.Size+1);
					cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					// The false mark appears only when ShowCheckBoxFalseValue is on; otherwise an
					// unchecked cell shows nothing.
					return char.Parse("¨").ToString();
				}
				return "";
			}
			
			if (backValue != null && backValue.GetType() == typeof(string))
			{
				// Trailing blanks from fixed-width text are removed before the empty test.
				backValue = Convert.ToString(backValue).TrimEnd();
			}
			
			// Null or empty text needs no lookup.
			if (backValue == null || backValue.ToString() == "")
			{
				return backValue;
			}
			
			// Cells without a prompt show the stored value as it is.
			if (this.PromptButtonType == enPromptButtonType.None)
			{
				return backValue;
			}
			
			string fieldName = "";
			// Picks the TSInit column for the displayed member. Here an unknown member falls back
			// to the ID column, whereas the other switches fall back to text.
			switch (this.LostFocusMember) {
				case enTSTextBoxMemberType.Code:
					fieldName = TSInitCodeColumn;
					break;
				case enTSTextBoxMemberType.Text:
					fieldName = TSInitTextColumn;
					break;
				case enTSTextBoxMemberType.ID:
				default:
					fieldName = TSInitIDColumn;
					break;
			}
			
			// Prompt kinds other than popup and combo need a TSInit column to show a different
			// member; without one the stored value is shown as it is.
			if (this.PromptButtonType != enPromptButtonType.Popup
			    && this.PromptButtonType != enPromptButtonType.PopupAllowPrompt
			    && this.PromptButtonType != enPromptButtonType.ComboStep
			    && fieldName == "")
			{
				return backValue;
			}
			
			// If the TSInit column is the cell's own bound column (names compared ignoring case),
			// the value is already the display text.
			if (fieldName.ToLower() == this.OwningColumn.DataPropertyName.ToLower())
			{
				return backValue;
			}
			
			object tmpItem = null;
			// The bound row's TSInit value is used only when it is not blank after trimming; a
			// blank falls through to the lookup.
			DataRowView dataRowView = this.DataGridView.Rows[rowIndex].DataBoundItem as DataRowView;
			if (dataRowView != null)
			{
				System.Data.DataColumnCollection rowColumns = dataRowView.Row.Table.Columns;
				if (!String.IsNullOrEmpty(fieldName)
				    && rowColumns.Contains(fieldName))
				{
					tmpItem = dataRowView[fieldName].ToString().TrimEnd();
				}
			}
			
			if (tmpItem != null && tmpItem.ToString().Trim() != "")
			{
				return tmpItem;
			}
			
			// rowIndex is passed in because a shared cell formats many rows, so the lookup view
			// has to be found for that row and not for this cell's own RowIndex.
			System.Data.DataView dataSource = DataSourceInner(rowIndex);
			// Same prompt request as in the editing path; a handler may attach a view, which is
			// then looked up again for this row.
			if (dataSource == null)
			{
				TSDataGridView I_TSDataGridView = (TSDataGridView)this.DataGridView;
				CellPromptClickEventArgs promptArgs = new CellPromptClickEventArgs(this.ColumnIndex, rowIndex, enPromptButtonClickType.Popup, false, I_TSDataGridView);
				I_TSDataGridView.OnCellPromptClick(promptArgs);
				dataSource = DataSourceInner(rowIndex);
			}
			
			if (dataSource != null)
			{
				string valueField = "";
				switch (this.ValueMember) {
					case enTSTextBoxMemberType.Code:
						valueField = CodeColumnName;
						break;
					case enTSTextBoxMemberType.Text:
						valueField = TextColumnName;
						break;
					case enTSTextBoxMemberType.ID:
					default:
						valueField = IDColumnName;
						break;
				}
				
				System.Data.DataColumnCollection tmpColumns = dataSource.Table.Columns;
				// The lookup matches the stored value against the ValueMember column of the view's
				// table.
				if (valueField != "" && tmpColumns.Contains(valueField))
				{
					System.Data.DataView inDataView = new System.Data.DataView(dataSource.Table);
					try
					{
						// A text comparison is used when either the lookup column or the value is
						// a string or DateTime; for example, ID 7 against an int column gives
						// ID=7, and against a string column gives Convert(ID,'System.String')='7'.
						Type columnType = tmpColumns[valueField].DataType;
						if (columnType == typeof(string)
						    || columnType == typeof(DateTime)
						    || value.GetType() == typeof(string)
						    || value.GetType() == typeof(DateTime))
						{
							inDataView.RowFilter = string.Format("Convert({0},'System.String')='{1}'", valueField, value.ToString().Replace("'", "''"));
						}
						else
						{
							inDataView.RowFilter = valueField + "=" + value.ToString();
						}
						
						// Only a unique match gives the displayed member's text; no match or
						// several matches fall back to the base text.
						if (inDataView.Count == 1)
						{
							string textField = "";
							switch (this.LostFocusMember) {
								case enTSTextBoxMemberType.Code:
									textField = CodeColumnName;
									break;
								case enTSTextBoxMemberType.Text:
									textField = TextColumnName;
									break;
								case enTSTextBoxMemberType.ID:
								default:
									textField = IDColumnName;
									break;
							}
							
							if (textField != "" && tmpColumns.Contains(textField))
							{
								tmpItem = inDataView[0][textField].ToString().TrimEnd();
							}
						}
					}
					finally
					{
						if (inDataView != null)
						{
							inDataView.Dispose();
						}
					}
				}
			}
			
			if (tmpItem != null)
			{
				return tmpItem;
			}
			return backValue;
		}
		
		/// <summary>
		/// Fonts keyed by point size and shared by all cells; each size is created once and kept
		/// for the life of the process.
		/// </summary>
		private static readonly Dictionary<float, Font> _checkBoxFonts = new Dictionary<float, Font>();
		
		/// <summary>
		/// Returns the cached Wingdings font for the size, creating it on first use;
		/// GetFormattedValue passes the cell font size plus one.
		/// </summary>
		private static Font GetCheckBoxFont(float size)
		{
			Font font;
			if (!_checkBoxFonts.TryGetValue(size, out font))
			{
				font = new Font("Wingdings", size);
				_checkBoxFonts.Add(size, font);
			}
			return font;
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.Data.DataView DataSourceInner(int rowIndex)
		{
			// When a shared cell has RowIndex -1, this test only matches rowIndex -1, so real rows
			// go through the search below.
			if (this.RowIndex == rowIndex)
			{
				return this.DataSource;
			}
			
			if (this.DataGridView == null)
				return null;
			
			TSDataGridView I_TSDataGridView = (TSDataGridView)this.DataGridView;
			TSDataGridViewTextBoxColumn I_TSDataGridViewTextBoxColumn = (TSDataGridViewTextBoxColumn)this.DataGridView.Columns[this.ColumnIndex];
			
			// Per-cell views apply when this cell asks for them or when the column is not uniform;
			// the column's view is used only in the remaining case.
			if ((this.DataSourceByCell == true)
			    || ( I_TSDataGridViewTextBoxColumn.DataSourceUuniform == false))
			{
				System.Data.DataView found = null;
				// A linear scan over every per-cell entry; the first entry at the same row and
				// column wins, and if there is none the result is null.
				foreach (KeyValuePair<TSDataGridViewTextBoxCell, System.Data.DataView> pair in I_TSDataGridView.GetCellDataViews())
				{
					if (pair.Key.RowIndex != rowIndex)
						continue;
					if (pair.Key.ColumnIndex != this.ColumnIndex)
						continue;
					found = pair.Value;
					break;
				}
				return found;
			}
			
			// The column's DataSource is cast to DataView, so the column must hold a DataView or
			// null.
			return (System.Data.DataView)I_TSDataGridViewTextBoxColumn.DataSource;
		}
		
		public string TSInitIDColumn
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._TSInitIDColumn; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._TSInitIDColumn = value; }
		}
		
		public string TSInitCodeColumn
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._TSInitCodeColumn; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._TSInitCodeColumn = value; }
		}
		
		public string TSInitTextColumn
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._TSInitTextColumn; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._TSInitTextColumn = value; }
		}
		
		public string CellButtonText
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._CellButtonText; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._CellButtonText = value; }
		}
		
		/// <summary>
		/// Drives check box behaviour in OnKeyPress, GetFormattedValue and ParseFormattedValue.
		/// </summary>
		public bool UseCheckBox
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._UseCheckBox; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (this._UseCheckBox != value) {
					this._UseCheckBox = value;
				}
			}
		}
		
		public bool ShowCheckBoxFalseValue
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._ShowCheckBoxFalseValue; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (this._ShowCheckBoxFalseValue != value) {
					this._ShowCheckBoxFalseValue = value;
				}
			}
		}
		
		public enTSTextBoxValueType TSValueType
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._TSValueType; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._TSValueType = value; }
		}
		
		public bool CanBeEmpty
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._CanBeEmpty; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// A change reruns FormatNullValue on the current lookup view, adding or removing
				// its blank row. With no grid or no view nothing else happens, as for a fresh
				// clone.
				if (this._CanBeEmpty != value)
				{
					this._CanBeEmpty = value;
				
					if (this.DataSource != null)
					{
						FormatNullValue(this.DataSource);
					}
				}
			}
		}
		
		public string MinValue
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._MinValue; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._MinValue = value; }
		}
		
		public string MaxValue
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._MaxValue; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._MaxValue = value; }
		}
		
		public bool IsCode
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._IsCode; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._IsCode = value; }
		}
		
		public bool IsNChar
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._IsNChar; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._IsNChar = value; }
		}
		
		public bool IsPercent
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._IsPercent; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._IsPercent = value; }
		}
		
		/// <summary>
		/// Ignored for the popup kinds, whose editor InitializeEditingControl always makes
		/// read-only.
		/// </summary>
		public bool TextBoxReadOnly
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._TextBoxReadOnly; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (this._TextBoxReadOnly != value) {
					this._TextBoxReadOnly = value;
				}
			}
		}
		
		public bool DataSourceByCell
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._DataSourceByCell; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (this._DataSourceByCell != value) {
					this._DataSourceByCell = value;
				}
			}
		}
		
		/// <summary>
		/// Selects the behaviour of the whole cell. None means plain text, the popup and combo
		/// kinds mean lookup translation, and GridCellButton means a push button, while any kind
		/// other than None narrows the editor by 20 pixels.
		/// </summary>
		public enPromptButtonType PromptButtonType
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._PromptButtonType; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (this._PromptButtonType != value) {
					this._PromptButtonType = value;
				}
			}
		}
		
		public enTSTextBoxMemberType LostFocusMember
		{
			
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._LostFocusMember; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._LostFocusMember = value; }
			
		}
		
		public enTSTextBoxMemberType GetFocusMember
		{
			
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._GetFocusMember; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._GetFocusMember = value; }
			
		}
		
		public enTSTextBoxMemberType ValueMember
		{
			
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._ValueMember; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._ValueMember = value; }
			
		}
		
		/// <summary>
		/// Column of the lookup table that holds the text member; FormatNullValue also uses it to
		/// find or add the blank row.
		/// </summary>
		public string TextColumnName
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._TextColumnName; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._TextColumnName = value; }
		}
		
		public string IDColumnName
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._IDColumnName; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._IDColumnName = value; }
		}
		
		public string CodeColumnName
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._CodeColumnName; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._CodeColumnName = value; }
		}
		
		public string PromptReturnField
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._PromptReturnField; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this._PromptReturnField = value; }
		}
		
		public bool PromptStepAllowNotExists
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this._PromptStepAllowNotExists; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (this._PromptStepAllowNotExists != value) {
					this._PromptStepAllowNotExists = value;
				}
			}
		}
		
		public string Format
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (string) this.Style.Format; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this.Style.Format = (string) value; }
		}
		
		public DataGridViewContentAlignment Alignment
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this.Style.Alignment; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this.Style.Alignment = value; }
		}

		public List<string> ListColumns
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ListColumns; }
		}

		/// <summary>
		/// The lookup view for this cell. It is the column's view when the column is uniform and
		/// the cell is not marked per cell. Otherwise it is this cell instance's entry in the
		/// grid's dictionary, or null if there is none or no grid.
		/// </summary>
		public System.Data.DataView DataSource
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// A cell outside a grid, such as a template or a fresh clone, has no lookup view.
				if (this.DataGridView == null) return null;
				TSDataGridView I_TSDataGridView = (TSDataGridView)this.DataGridView;
				TSDataGridViewTextBoxColumn I_TSDataGridViewTextBoxColumn
					= (TSDataGridViewTextBoxColumn)this.DataGridView.Columns[this.ColumnIndex];
				
				if (this.DataSourceByCell == false
				    && I_TSDataGridViewTextBoxColumn.DataSourceUuniform)
				{
					return (System.Data.DataView)I_TSDataGridViewTextBoxColumn.DataSource;
				}
				
				if (I_TSDataGridView.GetCellDataViews().ContainsKey(this))
				{
					return I_TSDataGridView.GetCellDataViews()[this];
				}
				return null;
			}
			
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// Setting a view on a cell outside a grid has no effect.
				if (this.DataGridView == null) return;
				
				TSDataGridViewTextBoxColumn I_TSDataGridViewTextBoxColumn
					= (TSDataGridViewTextBoxColumn)this.DataGridView.Columns[this.ColumnIndex];
				
				if (this.DataSourceByCell == false
				    && I_TSDataGridViewTextBoxColumn.DataSourceUuniform)
				{
					// On the uniform path the column takes the view, and FormatNullValue is not
					// run from here.
					I_TSDataGridViewTextBoxColumn.DataSource = value;
					return;
				}
				
				TSDataGridView I_TSDataGridView = (TSDataGridView)this.DataGridView;
				if (I_TSDataGridView.GetCellDataViews().ContainsKey(this))
				{
					// Assigning the same view again returns early and skips FormatNullValue.
					if (I_TSDataGridView.GetCellDataViews()[this] == value)
					{
						return;
					}
					I_TSDataGridView.GetCellDataViews()[this] = value;
				}
				else
				{
					I_TSDataGridView.GetCellDataViews().Add(this, value);
				}
				
				// Each newly assigned per-cell view gets its blank row added or removed to match
				// CanBeEmpty.
				FormatNullValue(value);
			}
		}
		
		/// <summary>
		/// Keeps the lookup table's blank row in line with CanBeEmpty. When CanBeEmpty is on and
		/// there is no blank row, a row with DBNull text is inserted at the top. When it is off,
		/// the single blank row is deleted. The change goes to the underlying table, so every view
		/// of that table sees it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FormatNullValue(System.Data.DataView value)
		{
			if (value == null)
			{
				return;
			}
			
			// Tables without the TextColumnName column are left as they are.
			if (!value.Table.Columns.Contains(TextColumnName))
			{
				return;
			}
			
			if (this.CanBeEmpty)
			{
				System.Data.DataView dataView = new System.Data.DataView(value.Table);
				try
				{
					// Convert(...,'System.String') leaves DBNull as null, so the IS NULL test lets
					// this filter match both the inserted DBNull row and rows whose text is already
					// empty.
					dataView.RowFilter = string.Format("Convert({0},'System.String')='' OR {0} IS NULL", this.TextColumnName);
					
					// Example: a table of 3 rows with no blank text becomes 4 rows, with the
					// DBNull row first; if a blank row already exists, nothing is added.
					if (dataView.Count == 0)
					{
						System.Data.DataRow dataRow = dataView.Table.NewRow();
						dataRow[this.TextColumnName] = System.DBNull.Value;
						dataView.Table.Rows.InsertAt(dataRow, 0);
					}
				}
				finally
				{
					if (dataView != null)
					{
						dataView.Dispose();
					}
				}
			}
			else
			{
				System.Data.DataView dataView = new System.Data.DataView(value.Table);
				try
				{
					dataView.RowFilter = string.Format("Convert({0},'System.String')='' OR {0} IS NULL", this.TextColumnName);
					
					// A blank row is deleted only when there is exactly one; with two or more, all
					// of them stay.
					if (dataView.Count == 1)
					{
						dataView[0].Delete();
					}
				}
				finally
				{
					if (dataView != null)
					{
						dataView.Dispose();
					}
				}
			}
		}
		
		/// <summary>
		/// base.Clone creates the same cell type, and the settings are then copied across. The
		/// clone has no grid yet, so the CanBeEmpty setter cannot reach a lookup view. The
		/// auto-properties at the end of the class are not copied, so a clone starts with their
		/// defaults.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)base.Clone();
			cell.TSInitCodeColumn = this.TSInitCodeColumn;
			cell.TSInitTextColumn = this.TSInitTextColumn;
			cell.TSInitIDColumn = this.TSInitIDColumn;
			cell.TSValueType = this.TSValueType;
			cell.CanBeEmpty = this.CanBeEmpty;
			cell.MinValue = this.MinValue;
			cell.MaxValue = this.MaxValue;
			cell.IsCode = this.IsCode;
			cell.IsNChar = this.IsNChar;
			cell.IsPercent = this.IsPercent;
			cell.TextBoxReadOnly = this.TextBoxReadOnly;
			cell.PromptButtonType = this.PromptButtonType;
			cell.LostFocusMember = this.LostFocusMember;
			cell.GetFocusMember = this.GetFocusMember;
			cell.ValueMember = this.ValueMember;
			cell.TextColumnName = this.TextColumnName;
			cell.IDColumnName = this.IDColumnName;
			cell.CodeColumnName = this.CodeColumnName;
			cell.PromptReturnField = this.PromptReturnField;
			cell.UseCheckBox = this.UseCheckBox;
			cell.ShowCheckBoxFalseValue = this.ShowCheckBoxFalseValue;
			cell._DataSourceByCell = this.DataSourceByCell;
			cell.CellButtonText = this.CellButtonText;
			
			// Entries are added to the clone's own list, so the two cells do not share one list.
			if (this.ListColumns != null && this.ListColumns.Count > 0)
			{
				int count = this.ListColumns.Count;
				for (int i = 0; i < count; i++)
				{
					cell.ListColumns.Add(this.ListColumns[i]);
				}
			}
			return cell;
		}
		
		/// <summary>
		/// A left press on a GridCellButton cell marks the button pressed and repaints it; the
		/// click itself fires on release.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			base.OnMouseDown(e);
			try
			{
				if (this.PromptButtonType == enPromptButtonType.GridCellButton)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						_isMouseDown = true;
						((TSDataGridView)this.DataGridView).InvalidateCell(this);
					}
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
		{
			base.OnMouseUp(e);
			try
			{
				if (this.PromptButtonType == enPromptButtonType.GridCellButton)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						// The click fires only if the press began on this cell and was not
						// cancelled by leaving it; the state is then cleared and the cell
						// repainted.
						if (_isMouseDown)
						{
							this.DataGridView_OnClickCellButton();
						}
						_isMouseDown = false;
						if (this.DataGridView != null)
						{
							this.DataGridView.InvalidateCell(this);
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
		/// The mouse leaving cancels a press without a click.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(int rowIndex)
		{
			base.OnMouseLeave(rowIndex);
			try
			{
				if (this.PromptButtonType == enPromptButtonType.GridCellButton)
				{
					_isMouseDown = false;
					((TSDataGridView)this.DataGridView).InvalidateCell(this);
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}
		
		/// <summary>
		/// Leaving the cell also cancels a press without a click.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnLeave(int rowIndex, bool throughMouseClick)
		{
			base.OnLeave(rowIndex, throughMouseClick);
			try
			{
				if (this.PromptButtonType == enPromptButtonType.GridCellButton)
				{
					_isMouseDown = false;
					((TSDataGridView)this.DataGridView).InvalidateCell(this);
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
		{
			base.OnKeyDown(e, rowIndex);
			try
			{
				if (this.PromptButtonType == enPromptButtonType.GridCellButton)
				{
					// Space acts like a left press, so the button can be worked from the keyboard.
					if (e.KeyCode == Keys.Space)
					{
						_isMouseDown = true;
						((TSDataGridView)this.DataGridView).InvalidateCell(this);
					}
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
		{
			
			base.OnKeyUp(e, rowIndex);
			try
			{
				if (this.PromptButtonType == enPromptButtonType.GridCellButton)
				{
					if (e.KeyCode == Keys.Space)
					{
						// Releasing Space fires the click only after a matching Space press on
						// this cell.
						if (_isMouseDown)
						{
							this.DataGridView_OnClickCellButton();
						}
						_isMouseDown = false;
						((TSDataGridView)this.DataGridView).InvalidateCell(this);
					}
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}
		
		/// <summary>
		/// Read-only cells raise no click. Otherwise the grid's OnTSGridCellButtonClick gets this
		/// cell's column and row, but only when the grid is a TSDataGridView.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DataGridView_OnClickCellButton()
		{
			if (this.ReadOnly)
			{
				return;
			}
			TSDataGridView owner = this.DataGridView as TSDataGridView;
			if( owner != null )
			{
				owner.OnTSGridCellButtonClick(
					new DataGridViewCellEventArgs(this.ColumnIndex, this.RowIndex)
				);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void PositionEditingControl( bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow) 
		{
			Rectangle recf;
			// Any prompt kind leaves 20 pixels free on the right for the strip that Paint draws;
			// for example, a cell 100 wide gets an editor 80 wide.
			if (this.PromptButtonType != enPromptButtonType.None)
			{
				recf = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - 20, cellBounds.Height);
			}
			else
			{
				recf = cellBounds;
			}
			
			base.PositionEditingControl(setLocation, setSize, recf, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
		}
		
		
		
		/// <summary>
		/// A GridCellButton cell is painted as a button and shows CellButtonText instead of its
		/// value; other cells use the base painting. While the editor is attached, Paint then
		/// covers the rightmost 20 pixels with the prompt strip: an arrow, a calendar image or a
		/// prompt image.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (this.PromptButtonType == enPromptButtonType.GridCellButton)
			{
				TSDataGridView tSDataGridView = (TSDataGridView)this.DataGridView;
				bool isCurrentCell = false;
				if (object.ReferenceEquals(this, tSDataGridView.CurrentCell))
				{
					isCurrentCell = true;
				}
				
				// The button face is inset 3 pixels on the left and top and 4 on the right and
				// bottom, inside the cell's background and border.
				System.Drawing.Rectangle recf = new Rectangle(cellBounds.Left + 3,
				                                              cellBounds.Top + 3,
				                                              cellBounds.Width - 7,
				                                              cellBounds.Height - 7);
				// Only the background and border are painted by the base, so the cell's value text
				// is not drawn.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Background| DataGridViewPaintParts.Border);
				
				if (this.ReadOnly)
				{
					System.Windows.Forms.ControlPaint.DrawButton(graphics, recf, ButtonState.Flat);
				}
				else
				{
					if (_isMouseDown)
					{
						// The pushed face is drawn one pixel up and to the left and one pixel
						// larger, which shifts it against the normal face.
						System.Windows.Forms.ControlPaint.DrawButton(graphics
						                                             , new Rectangle(recf.Left-1, recf.Top-1, recf.Width+1, recf.Height+1)
						                                             , ButtonState.Pushed );
					}
					else
					{
						System.Windows.Forms.ControlPaint.DrawButton(graphics
						                                             , new Rectangle(recf.Left, recf.Top, recf.Width+1, recf.Height+1)
						                                             , ButtonState.Normal );
					}
					
					// The current cell gets a black outline and a focus rectangle 2 pixels inside
					// the face.
					if (isCurrentCell)
					{
						using (System.Drawing.Pen borderPen_0 = new Pen(Color.Black)) {
							graphics.DrawRectangle(borderPen_0, new Rectangle(recf.Left-1, recf.Top-1, recf.Width+1, recf.Height+1));
						}
						System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics, new Rectangle(recf.Left+2, recf.Top+2, recf.Width-4, recf.Height-4) );
					}
				}
				
				if (!string.IsNullOrEmpty(this.CellButtonText))
				{
					// The text is centred on the face, with the horizontal offset clamped at 0 so
					// that wider text starts at the left edge. For example, a face 93 wide and
					// text 40 wide give an offset of 26.5.
					SizeF sizef = graphics.MeasureString(this.CellButtonText, cellStyle.Font);
					using (System.Drawing.SolidBrush fgc_brush = new SolidBrush(cellStyle.ForeColor))
					{
						graphics.DrawString(
						this.CellButtonText
						, cellStyle.Font
						, fgc_brush
						, new RectangleF(
							(float)(recf.Left + Math.Max(0f,(recf.Width-sizef.Width)/2f))
							, (float)(recf.Top + (recf.Height-sizef.Height)/2f)
							, (float)recf.Width
							, (float)recf.Height
						)
						, new StringFormat(StringFormatFlags.NoWrap)
						);
					}
				}
			}
			else
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			}
			
			try
			{
				// The strip is drawn only while the editor is attached, the grid is not
				// suppressing popups, and the cell has a prompt kind.
				if (this._isInitializeflag
				    && (!((TSDataGridView)this.DataGridView).SuppressPopup )
				    && (this.PromptButtonType != enPromptButtonType.None)
				   )
				{
					using (System.Drawing.Pen borderPen = new Pen(System.Drawing.SystemColors.ButtonShadow))
					{
						// A separator line just left of the 19-pixel strip, followed by a light
						// fill over the strip.
						graphics.DrawLine(borderPen, cellBounds.Right - 20 - 1
						                  , cellBounds.Y
						                  , cellBounds.Right - 20 - 1
						                  , cellBounds.Bottom- 2 );
					}
					
					using (System.Drawing.SolidBrush fgc_brush = new SolidBrush(SystemColors.ControlLight))
					{
						graphics.FillRectangle(fgc_brush
						                       , new Rectangle(cellBounds.Right - 20
						                                       , cellBounds.Y
						                                       , 19
						                                       , cellBounds.Height-1
						                                      )
						                      );
					}
					
					// The popup and combo kinds get a drawn arrow; other kinds get a calendar
					// image for DateTime cells and a prompt image otherwise.
					if ((this.PromptButtonType == enPromptButtonType.Popup)
					    || (this.PromptButtonType == enPromptButtonType.PopupAllowPrompt)
					    || (this.PromptButtonType == enPromptButtonType.ComboStep)
					   )
					{
						PaintPopupBtn(graphics, cellBounds, cellStyle );
					}
					else
					{
						if (this.TSValueType == enTSTextBoxValueType.DateTime)
						{
							graphics.DrawImage(Properties.Resources.GetCalendarHot(),cellBounds.Right - 20, cellBounds.Y);
						} else {
							graphics.DrawImage(Properties.Resources.GetPromptHot(),cellBounds.Right - 20, cellBounds.Y);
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
		/// Draws a downward triangle 8 pixels wide and 4 tall, centred in the 20-pixel strip. Its
		/// centre x is Right-11, and h is half the cell height rounded half to even, so a height of
		/// 21 gives 10.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PaintPopupBtn(Graphics graphics, Rectangle cellBounds, DataGridViewCellStyle cellStyle)
		{
			PointF[] points = new PointF[3];
			
			int w = cellBounds.Right-10-1, h;
			
			h = (int)Math.Round(cellBounds.Height / 2d);
			
			points[0] = new Point(w -4, cellBounds.Y + h -2);
			points[1] = new Point(w, cellBounds.Y + h +2);
			points[2] = new Point(w + 4, cellBounds.Y + h -2);
			using (System.Drawing.Brush bordBrush = new SolidBrush(arrowColor))
			{
				graphics.FillPolygon(bordBrush, points);
			}
		}

		/// <summary>Related-field value kept on the cell when rows are copied.</summary>
		public object FixedRelationField { get; set; }

		// State and settings the 071 grids (TSDataGridViewExt, AdapterResultGrid) read and set on a cell.
		public System.Data.DataView ConstData { get; set; }
		public bool IsAdded { get; set; }
		public bool DirectInputEnabled { get; set; }
		public string PromptValueField { get; set; }
		public string DisplayColumn { get; set; } = "";
		public string SourceColumn1 { get; set; } = "";
		public string SourceColumn2 { get; set; } = "";
		public string SourceColumn3 { get; set; } = "";
		public string TargetColumn1 { get; set; } = "";
		public string TargetColumn2 { get; set; } = "";
		public string TargetColumn3 { get; set; } = "";
		/// <summary>
		/// True only for the Number and Int value types; DateTime and text cells are not numeric.
		/// </summary>
		public bool IsNumeric { get { return this.TSValueType == enTSTextBoxValueType.Number || this.TSValueType == enTSTextBoxValueType.Int; } }
	}
}
