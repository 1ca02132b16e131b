/*
 * Edits a column filter criteria object through a small fixed dialog. The constructor fills two
 * drop-down lists from in-memory tables and preloads all three controls from the criteria. The
 * confirm handler reads the controls back, checks the count, writes the choices into that same
 * criteria object and closes with OK. Cancel closes without touching the criteria, so the caller
 * learns which happened only from DialogResult. Every control and data call goes through private
 * static wrappers that cast their object arguments to a concrete type, so a wrong argument type
 * fails with InvalidCastException at run time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;

namespace ColumnFilterUI
{			
	internal class ColumnFilterForm:Form
    {
		private List<decimal> values;		
		private ColumnFilterSettings.ColumnFilterCriteria criteria;
		private ZalveZa.UIControl.TSDataGridViewTextBoxColumn column;
		private System.ComponentModel.IContainer components;
		private Button btnConfirm;
		private Button btnCancel;
		private Label lblFieldName;
		private ComboBox lstMaxMinType;
		private ComboBox lstMaxItemType;
		private DomainUpDown lstItemCount;
		private GroupBox groupBox1;
		/// <summary>
		/// The criteria is kept by reference and changed in place on confirm; only the header text
		/// is taken from the column here.
		/// </summary>
		public ColumnFilterForm(List<decimal> values, ColumnFilterSettings.ColumnFilterCriteria criteria, ZalveZa.UIControl.TSDataGridViewTextBoxColumn column)
		{
			InitializeComponent();
			this.values=values;
			this.criteria=criteria;
			this.column=column;
			lblFieldName.Text= column.HeaderText;
			// Display and value members are set before DataSource so the binding uses the Text and
			// Value columns from the start.
			lstMaxMinType.DisplayMember="Text";
			lstMaxMinType.ValueMember="Value";
			lstMaxMinType.DataSource=CreateMaxMinTypeTable();
			lstMaxItemType.DisplayMember="Text";
			lstMaxItemType.ValueMember="Value";
			lstMaxItemType.DataSource=CreateMaxItemTypeTable();
			// Selection is applied only after both lists are bound, because a selected value can
			// be matched only against rows already present; each enum is cast to int to match the
			// int Value column.
			lstMaxMinType.SelectedValue=(int)criteria.MaxMinType;
			lstMaxItemType.SelectedValue=(int)criteria.MaxItemType;
			lstItemCount.Text=criteria.ItemCount.ToString();
		}	
		/// <summary>
		/// Builds a two-row table with an int Value column and a string Text column. The first row
		/// holds value 0 and the second holds 1, and the confirm handler casts these numbers to
		/// enMaxMinType.
		/// </summary>
		private DataTable CreateMaxMinTypeTable()
		{
	        DataTable table = new DataTable();
	        AddColumn(GetColumnCollection(table),"Value",ResolveType(typeof(int).TypeHandle));
	        AddColumn(GetColumnCollection(table),"Text",ResolveType(typeof(string).TypeHandle));
	        DataRow row = (DataRow)NewRow2(table);
	        SetRowValue(row,"Value",0);
	        SetRowValue(row,"Text","最大");
	        AddRow(GetRows(table),row);
	        row = (DataRow)NewRow2(table);
	        SetRowValue(row,"Value", 1);
	        SetRowValue(row,"Text", "最小");
	        AddRow(GetRows(table),row);
	        return table;		
		}
		/// <summary>
		/// Uses the same two-column layout; values 0 and 1 are cast to enMaxItemType on confirm, so
		/// the row values decide which enum member is stored.
		/// </summary>
		private DataTable CreateMaxItemTypeTable()
		{
	        DataTable table = new DataTable();
	        AddColumn(GetColumnCollection(table),"Value", ResolveType(typeof(int).TypeHandle));
	        AddColumn(GetColumnCollection(table),"Text", ResolveType(typeof(string).TypeHandle));
		    DataRow row = (DataRow)NewRow2(table);
		    SetRowValue(row,"Value", 0);
		    SetRowValue(row,"Text", "项");
		    AddRow(GetRows(table),row);
		    row = (DataRow)NewRow2(table);
		    SetRowValue(row,"Value", 1);
		    SetRowValue(row,"Text", "百分比");
		    AddRow(GetRows(table),row);
		    return table;
		}
		private void btnConfirm_Click(object sender,EventArgs args)
		{
			try
			{
				// Unboxing to int works because the Value column is typed int; if no item were
				// selected, SelectedValue would be null and the cast would throw into the outer
				// catch.
				int maxMinType=(int)GetSelectedValue(lstMaxMinType);
				int maxItemType=(int)GetSelectedValue(lstMaxItemType);
				string text=(string)GetText(lstItemCount);
				int count=0;
				try
				{
					// Text such as "abc", empty text or a number beyond int range makes the
					// conversion throw; any such failure shows a message and keeps the dialog
					// open.
					count=ParseIntText(text);
				}
				catch
				{
					ShowMessage("必须输入有效的数值。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					FocusControl(lstItemCount);
					return;
				}
				// Only 1 to 500 inclusive passes: "0" and "501" are rejected here, while "10"
				// continues.
				if(count<=0|count>500)
				{
					ShowMessage("数值必须在 1 与 500 之间。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					FocusControl(lstItemCount);
					return;
				}
				// The criteria is written only after every check has passed, so rejected input
				// leaves it as it was.
				SetMaxMinType(criteria,(TSColumnFilterInfo.enMaxMinType)maxMinType);
				SetMaxItemType(criteria,(TSColumnFilterInfo.enMaxItemType)maxItemType);
				SetItemCount(criteria,count);
				SetDialogResult(this,DialogResult.OK);
				CloseForm(this);
			}
			catch(Exception exp)
			{
				// Unexpected failures go to the shared error helper with this form as owner, and
				// the dialog stays open.
				ShowError(this,exp);
			}
		}
		/// <summary>
		/// Leaves the criteria exactly as passed in.
		/// </summary>
		private void btnCancel_Click(object sender,EventArgs args)
		{
			try
			{
				SetDialogResult(this,DialogResult.Cancel);
				CloseForm(this);
			}
			catch(Exception exp)
			{
				ShowError(this,exp);
			}
		}
		/// <summary>
		/// Disposes the component container only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				DisposeObject(components);
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates every control first, then sets the properties with layout suspended, so the many
		/// changes lead to one layout pass at the end.
		/// </summary>
		private void InitializeComponent()
		{
			btnConfirm=new System.Windows.Forms.Button();
			btnCancel=new System.Windows.Forms.Button();
			lblFieldName=new System.Windows.Forms.Label();
			lstMaxMinType=new System.Windows.Forms.ComboBox();
			lstMaxItemType=new System.Windows.Forms.ComboBox();
			lstItemCount=new System.Windows.Forms.DomainUpDown();
			groupBox1=new System.Windows.Forms.GroupBox();
			SuspendControlLayout(this);
			SetAnchor(btnConfirm, System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			SetLocation(btnConfirm, new System.Drawing.Point(120, 74));
			SetControlName(btnConfirm, "btnConfirm");
			SetSize(btnConfirm, new System.Drawing.Size(75, 23));
			SetTabIndex(btnConfirm, 2);
			SetText(btnConfirm, "无筛选");
			SetUseVisualStyleBackColor(btnConfirm, true);
			AddClickHandler(btnConfirm, new System.EventHandler(btnConfirm_Click));
			SetAnchor(btnCancel, System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			SetLocation(btnCancel, new System.Drawing.Point(210, 74));
			SetControlName(btnCancel, "btnCancel");
			SetSize(btnCancel, new System.Drawing.Size(75, 23));
			SetTabIndex(btnCancel, 3);
			SetText(btnCancel, "取消");
			SetUseVisualStyleBackColor(btnCancel, true);
			AddClickHandler(btnCancel, new System.EventHandler(btnCancel_Click));
			SetAutoSize(lblFieldName, true);
			SetLocation(lblFieldName, new System.Drawing.Point(11, 13));
			SetControlName(lblFieldName, "lblFieldName");
			SetSize(lblFieldName, new System.Drawing.Size(41, 12));
			SetTabIndex(lblFieldName, 4);
			SetText(lblFieldName, "");
			SetDropDownStyle(lstMaxMinType, System.Windows.Forms.ComboBoxStyle.DropDownList);
			SetFormattingEnabled(lstMaxMinType, true);
			SetLocation(lstMaxMinType, new System.Drawing.Point(28, 37));
			SetControlName(lstMaxMinType, "lstMaxMinType");
			SetSize(lstMaxMinType, new System.Drawing.Size(77, 20));
			SetTabIndex(lstMaxMinType, 5);
			SetDropDownStyle(lstMaxItemType, System.Windows.Forms.ComboBoxStyle.DropDownList);
			SetFormattingEnabled(lstMaxItemType, true);
			SetLocation(lstMaxItemType, new System.Drawing.Point(202, 37));
			SetControlName(lstMaxItemType, "lstMaxItemType");
			SetSize(lstMaxItemType, new System.Drawing.Size(77, 20));
			SetTabIndex(lstMaxItemType, 6);
			SetLocation(lstItemCount, new System.Drawing.Point(115, 36));
			SetControlName(lstItemCount, "lstItemCount");
			SetSize(lstItemCount, new System.Drawing.Size(77, 21));
			SetTabIndex(lstItemCount, 7);
			SetText(lstItemCount, "");
			SetLocation(groupBox1, new System.Drawing.Point(15, 14));
			SetControlName(groupBox1, "groupBox1");
			SetSize(groupBox1, new System.Drawing.Size(275, 8));
			SetTabIndex(groupBox1, 14);
			SetTabStop(groupBox1, false);
			SetAutoScaleDimensions(this, new System.Drawing.SizeF(6F, 12F));
			SetAutoScaleMode(this, System.Windows.Forms.AutoScaleMode.Font);
			SetClientSize(this, new System.Drawing.Size(307, 110));
			AddControl(GetControls(this), lblFieldName);
			AddControl(GetControls(this), groupBox1);
			AddControl(GetControls(this), lstItemCount);
			AddControl(GetControls(this), lstMaxItemType);
			AddControl(GetControls(this), lstMaxMinType);
			AddControl(GetControls(this), btnCancel);
			AddControl(GetControls(this), btnConfirm);
			SetFormBorderStyle(this, System.Windows.Forms.FormBorderStyle.FixedDialog);
			SetMaximizeBox(this, false);
			SetMinimizeBox(this, false);
			SetFormName(this, "TSColumnFilterMaxTen");
			SetShowInTaskbar(this, false);
			SetStartPosition(this, System.Windows.Forms.FormStartPosition.CenterScreen);
			SetText(this, "列值筛选器");
			ResumeControlLayout(this, false);
			PerformControlLayout(this);
		}
		private static object GetColumnCollection(object table)
		{
			return ((DataTable)table).Columns;
		}

		private static Type ResolveType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Returns the new DataColumn, which the callers ignore.
		/// </summary>
		private static object AddColumn(object columns,object name,Type type)
		{
			return ((DataColumnCollection)columns).Add((string)name,type);
		}

		private static object NewRow2(object table)
		{
			return ((DataTable)table).NewRow();
		}

		/// <summary>
		/// Indexing by name throws if the row's table has no column of that name.
		/// </summary>
		private static void SetRowValue(object row,object columnName,object value)
		{
			((DataRow)row)[(string)columnName]=value;
		}

		private static object GetRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		private static void AddRow(object rows,object row)
		{
			((DataRowCollection)rows).Add((DataRow)row);
		}

		private static object GetSelectedValue(object control)
		{
			return ((ListControl)control).SelectedValue;
		}

		private static object GetText(object control)
		{
			return ((Control)control).Text;
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for a null string, which the range check then rejects.
		/// </summary>
		private static int ParseIntText(object text)
		{
			return Convert.ToInt32((string)text);
		}

		private static DialogResult ShowMessage(object text,object caption,MessageBoxButtons buttons,MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text,(string)caption,buttons,icon);
		}

		/// <summary>
		/// Focus returns false when the control cannot take focus; the callers ignore the result.
		/// </summary>
		private static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		private static void SetMaxMinType(object criteria,TSColumnFilterInfo.enMaxMinType value)
		{
			((ColumnFilterSettings.ColumnFilterCriteria)criteria).MaxMinType=value;
		}

		private static void SetMaxItemType(object criteria,TSColumnFilterInfo.enMaxItemType value)
		{
			((ColumnFilterSettings.ColumnFilterCriteria)criteria).MaxItemType=value;
		}

		private static void SetItemCount(object criteria,int value)
		{
			((ColumnFilterSettings.ColumnFilterCriteria)criteria).ItemCount=value;
		}

		/// <summary>
		/// Setting DialogResult before Close gives the caller of ShowDialog the outcome to read.
		/// </summary>
		private static void SetDialogResult(object form,DialogResult value)
		{
			((Form)form).DialogResult=value;
		}

		private static void CloseForm(object form)
		{
			((Form)form).Close();
		}

		private static void ShowError(object owner,Exception exception)
		{
			ZalveZa.UIControl.CommonFuntion.ShowError(owner,exception);
		}

		private static void DisposeObject(object value)
		{
			((IDisposable)value).Dispose();
		}

		private static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		private static void SetAnchor(object control,AnchorStyles value)
		{
			((Control)control).Anchor=value;
		}

		private static void SetLocation(object control,System.Drawing.Point value)
		{
			((Control)control).Location=value;
		}

		private static void SetControlName(object control,object value)
		{
			((Control)control).Name=(string)value;
		}

		private static void SetSize(object control,System.Drawing.Size value)
		{
			((Control)control).Size=value;
		}

		private static void SetTabIndex(object control,int value)
		{
			((Control)control).TabIndex=value;
		}

		private static void SetText(object control,object value)
		{
			((Control)control).Text=(string)value;
		}

		private static void SetUseVisualStyleBackColor(object button,bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor=value;
		}

		private static void AddClickHandler(object control,object handler)
		{
			((Control)control).Click+=(EventHandler)handler;
		}

		private static void SetAutoSize(object control,bool value)
		{
			((Control)control).AutoSize=value;
		}

		private static void SetDropDownStyle(object comboBox,ComboBoxStyle value)
		{
			((ComboBox)comboBox).DropDownStyle=value;
		}

		private static void SetFormattingEnabled(object control,bool value)
		{
			((ListControl)control).FormattingEnabled=value;
		}

		private static void SetTabStop(object groupBox,bool value)
		{
			((GroupBox)groupBox).TabStop=value;
		}

		private static void SetAutoScaleDimensions(object control,System.Drawing.SizeF value)
		{
			((ContainerControl)control).AutoScaleDimensions=value;
		}

		private static void SetAutoScaleMode(object control,AutoScaleMode value)
		{
			((ContainerControl)control).AutoScaleMode=value;
		}

		private static void SetClientSize(object form,System.Drawing.Size value)
		{
			((Form)form).ClientSize=value;
		}

		private static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}

		private static void AddControl(object controls,object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		private static void SetFormBorderStyle(object form,FormBorderStyle value)
		{
			((Form)form).FormBorderStyle=value;
		}

		private static void SetMaximizeBox(object form,bool value)
		{
			((Form)form).MaximizeBox=value;
		}

		private static void SetMinimizeBox(object form,bool value)
		{
			((Form)form).MinimizeBox=value;
		}

		private static void SetFormName(object control,object value)
		{
			((Control)control).Name=(string)value;
		}

		private static void SetShowInTaskbar(object form,bool value)
		{
			((Form)form).ShowInTaskbar=value;
		}

		private static void SetStartPosition(object form,FormStartPosition value)
		{
			((Form)form).StartPosition=value;
		}

		/// <summary>
		/// Passing false skips the immediate layout; the PerformLayout call that follows forces the
		/// single pass.
		/// </summary>
		private static void ResumeControlLayout(object control,bool value)
		{
			((Control)control).ResumeLayout(value);
		}

		private static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}
	}
}
