/*
 * Runs a dialog that lets the user set up to two comparison conditions on one grid column and
 * writes them back into a FilterCriteria. Each constructor turns the column's values into strings
 * with a leading empty entry, and Initialize then builds the controls, binds the value and
 * comparison combo boxes, and loads the current settings from the criteria. On Confirm, each
 * condition must have both a comparison and a value, or neither. The modes, values and And/Or
 * state are then stored on the criteria and the form closes with DialogResult.OK. For date
 * columns, two extra buttons open a shared balloon prompt under a value box, kept within the
 * primary screen.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PromptCombo;
using r;
using ZalveZa.Properties;
using ZalveZa.UIControl;

#endregion

namespace ColumnFilters
{
    internal class ColumnFilterForm : Form
    {
        private List<string> valueItems;
        private FilterCriteria filterCriteria;
        private TSDataGridViewTextBoxColumn filterColumn;
        /// <summary>
        /// Created on the first prompt click and reused for every later click on either date
        /// button.
        /// </summary>
        private Prompts.BalloonTip promptForm;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        private Button btnConfirm;
        private Button btnCancel;
        private Label lblFieldName;
        private ComboBox lstCompareFirst;
        private PromptComboBox lstValueFirst;
        private PromptComboBox lstValueSecond;
        private ComboBox lstCompareSecond;
        private RadioButton btnAnd;
        private RadioButton btnOr;
        private Button btnPromotDateA;
        private Button btnPromotDateB;
        private GroupBox groupBox1;

        /// <summary>
        /// Builds the value list for numeric columns. The leading empty entry lets the user leave a
        /// value box blank.
        /// </summary>
        public ColumnFilterForm(List<decimal> values, FilterCriteria criteria, TSDataGridViewTextBoxColumn column)
        {
            var items = new List<string>();
            items.Add(string.Empty);
            for (int i = 0; i < values.Count; ++i)
            {
                // The format drops trailing zeros and keeps up to ten decimal places, so 1.50m
                // becomes "1.5" and 2m becomes "2". Values that format the same therefore become a
                // single entry.
                string text = values[i].ToString("0.##########");
                // Removes duplicates with a linear search, so building the list costs time
                // proportional to the square of the value count.
                if (!items.Contains(text))
                    items.Add(text);
            }

            Initialize(items, criteria, column);
        }

        /// <summary>
        /// Builds the value list for date columns. Only the date part is kept.
        /// </summary>
        public ColumnFilterForm(List<DateTime> values, FilterCriteria criteria, TSDataGridViewTextBoxColumn column)
        {
            var items = new List<string>();
            items.Add(string.Empty);
            for (int i = 0; i < values.Count; ++i)
            {
                // The time of day is dropped, so two values on the same day but at different times
                // become a single entry.
                string text = values[i].ToString("yyyy-MM-dd");
                if (!items.Contains(text))
                    items.Add(text);
            }

            Initialize(items, criteria, column);
        }

        /// <summary>
        /// Unlike the other two constructors, this one adds the strings as given, without removing
        /// duplicates or reformatting them.
        /// </summary>
        public ColumnFilterForm(List<string> values, FilterCriteria criteria, TSDataGridViewTextBoxColumn column)
        {
            var items = new List<string>();
            items.Add(string.Empty);
            items.AddRange(values);
            Initialize(items, criteria, column);
        }

        /// <summary>
        /// Shared setup for all three constructors. The value list must already start with the
        /// empty entry.
        /// </summary>
        private void Initialize(List<string> items, FilterCriteria criteria, TSDataGridViewTextBoxColumn column)
        {
            // Must run first, because every control field stays null until InitializeComponent
            // creates it.
            InitializeComponent();
            valueItems = items;
            lstValueFirst.DataSource = items;
            // The second box gets its own copy of the list. WinForms controls bound to the same
            // list object in one binding context share a CurrencyManager, so picking an item in
            // one box would also move the other.
            var secondItems = new List<string>();
            secondItems.AddRange(items);
            lstValueSecond.DataSource = secondItems;
            filterCriteria = criteria;
            // Must be set before CreateCompareModeTable runs below, because that method reads
            // filterColumn to decide whether to add the text-only modes.
            filterColumn = column;
            lblFieldName.Text = column.HeaderText;
            // DisplayMember and ValueMember are set before DataSource, so the binding uses the
            // Text and Value columns from the start.
            lstCompareFirst.DisplayMember = "Text";
            lstCompareFirst.ValueMember = "Value";
            lstCompareFirst.DataSource = CreateCompareModeTable();
            lstCompareSecond.DisplayMember = "Text";
            lstCompareSecond.ValueMember = "Value";
            // Each comparison box gets its own table, for the same shared-position reason as the
            // value lists.
            lstCompareSecond.DataSource = CreateCompareModeTable();
            // The cast to int matches the int Value column, so SelectedValue can find the row. The
            // modes read from the criteria decide which rows start out selected.
            lstCompareFirst.SelectedValue = (int) criteria.byd();
            lstCompareSecond.SelectedValue = (int) criteria.byf();
            // Overrides the designer default, in which btnAnd is always checked.
            if (criteria.byl())
                btnAnd.Checked = true;
            else
                btnOr.Checked = true;
            // Runs after the DataSource is set, so the saved criteria text replaces the first list
            // item that binding would otherwise show.
            lstValueFirst.Text = criteria.byh();
            lstValueSecond.Text = criteria.byj();
            // The prompt buttons are hidden for every value type except DateTime.
            btnPromotDateA.Visible = btnPromotDateB.Visible = column.TSValueType == enTSTextBoxValueType.DateTime;
        }

        /// <summary>
        /// Returns a two-column table in which Value holds the compare-mode number and Text holds
        /// the label shown in the box.
        /// </summary>
        private DataTable CreateCompareModeTable()
        {
            var table = new DataTable();
            AddColumn(GetDataColumns(table), "Value", typeof(int));
            AddColumn(GetDataColumns(table), "Text", typeof(string));
            // Mode 0 has a blank label and stands for "no condition". btnConfirm_Click relies on
            // this, since it treats any mode greater than 0 as an active comparison.
            AddCompareRow(table, 0, "");
            AddCompareRow(table, 1, "=");
            AddCompareRow(table, 2, "<>");
            AddCompareRow(table, 3, ">");
            AddCompareRow(table, 4, ">=");
            AddCompareRow(table, 5, "<");
            AddCompareRow(table, 6, "<=");
            // Modes 7 to 12 are text-matching comparisons, so they are offered only for String
            // columns. Other columns get modes 0 to 6.
            if (GetValueType(filterColumn) == enTSTextBoxValueType.String)
            {
                AddCompareRow(table, 7, "开头是");
                AddCompareRow(table, 8, "开头不是");
                AddCompareRow(table, 9, "结尾是");
                AddCompareRow(table, 10, "结尾不是");
                AddCompareRow(table, 11, "包含");
                AddCompareRow(table, 12, "不包含");
            }

            return table;
        }

        private static void AddCompareRow(DataTable table, int value, string text)
        {
            DataRow row = NewDataRow(table);
            SetRowValue(row, "Value", value);
            SetRowValue(row, "Text", text);
            AddDataRow(GetDataRows(table), row);
        }

        /// <summary>
        /// Checks the two conditions in order and stops at the first bad one, so the criteria are
        /// written only when both conditions pass. Any exception is reported through ShowError and
        /// leaves the form open.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                int firstMode = (int) GetSelectedValue(lstCompareFirst);
                string firstValue = TrimText(GetControlText(lstValueFirst));
                // A chosen comparison needs a non-blank trimmed value. For example, mode 3 with
                // the value "  " is rejected. Mode 0 with the value "5" is also rejected, but mode
                // 0 with a blank value passes and clears that condition.
                if (firstMode > 0)
                {
                    if (IsTextEqual(firstValue, string.Empty))
                    {
                        ShowMessage("筛选必须指定值。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else if (IsTextNotEqual(firstValue, string.Empty))
                {
                    ShowMessage("筛选必须指定比较方式。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Applies the same rules to the second condition.
                int secondMode = (int) GetSelectedValue(lstCompareSecond);
                string secondValue = TrimText(GetControlText(lstValueSecond));
                if (secondMode > 0)
                {
                    if (IsTextEqual(secondValue, string.Empty))
                    {
                        ShowMessage("筛选必须指定值。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else if (IsTextNotEqual(secondValue, string.Empty))
                {
                    ShowMessage("筛选必须指定比较方式。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Writes the first mode through bye and the first value through byi, then the
                // second mode through byg and the second value through byk. The checked state of
                // btnAnd goes through bym.
                SetCompareMode(filterCriteria, (TSColumnFilterInfo.enCompareMode) firstMode);
                SetFilterValueFirst(filterCriteria, firstValue);
                SetCompareModeFirst(filterCriteria, (TSColumnFilterInfo.enCompareMode) secondMode);
                SetFilterValueSecond(filterCriteria, secondValue);
                SetUseOr(filterCriteria, IsRadioChecked(btnAnd));
                // DialogResult is set before Close, so the caller sees OK.
                SetDialogResult(this, DialogResult.OK);
                CloseForm(this);
            }
            catch (Exception ex)
            {
                ShowError(this, ex);
            }
        }

        /// <summary>
        /// Leaves the criteria untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                SetDialogResult(this, DialogResult.Cancel);
                CloseForm(this);
            }
            catch (Exception ex)
            {
                ShowError(this, ex);
            }
        }

        /// <summary>
        /// Opens the prompt for the first value box, anchored one pixel below the box's bottom edge
        /// in screen coordinates.
        /// </summary>
        private void btnPromotDateA_Click(object sender, EventArgs e)
        {
            try
            {
                var args = new PromptClickEventArgs(enPromptButtonClickType.Prompt, true,
                    (ICreatePromptPageControl) lstValueFirst);
                // The point is relative to the combo box and is converted to screen space on the
                // next line, because the prompt is positioned as a separate form.
                Point location = new Point(0, GetControlHeight(lstValueFirst) + 1);
                location = ToScreenPoint(lstValueFirst, location);
                ShowPrompt(args, location, lstValueFirst);
            }
            catch (Exception ex)
            {
                ShowError(this, ex);
            }
        }

        /// <summary>
        /// Same as the first button but for the second value box, anchored exactly at the box's
        /// bottom edge.
        /// </summary>
        private void btnPromotDateB_Click(object sender, EventArgs e)
        {
            try
            {
                var args = new PromptClickEventArgs(enPromptButtonClickType.Prompt, true,
                    (ICreatePromptPageControl) lstValueSecond);
                Point location = new Point(0, GetControlHeight(lstValueSecond));
                location = ToScreenPoint(lstValueSecond, location);
                ShowPrompt(args, location, lstValueSecond);
            }
            catch (Exception ex)
            {
                ShowError(this, ex);
            }
        }

        /// <summary>
        /// Positions and shows the shared balloon prompt and keeps it inside the primary screen's
        /// working area. The BalloonTip is built with the first target it receives.
        /// </summary>
        private void ShowPrompt(PromptClickEventArgs args, Point location, Control target)
        {
            if (promptForm == null)
                promptForm = new Prompts.BalloonTip(target, null);

            // Passes the prompt to the event args as an ITSPromptForm. The cast throws if
            // BalloonTip does not implement that interface.
            SetPromptForm(args, promptForm);
            int left = location.X;
            // Shifts the prompt left if it would overflow on the right. For example, with a
            // working width of 1920, a prompt width of 300 and a left of 1700, the sum 2000
            // exceeds 1920, so left becomes 1620.
            if (left + GetControlWidth(promptForm) > GetWorkingArea(GetPrimaryScreen()).Width)
                left = GetWorkingArea(GetPrimaryScreen()).Width - GetControlWidth(promptForm);
            int top = location.Y;
            // If the prompt would overflow the bottom, it is moved above the anchor by its own
            // height plus this dialog's full height.
            if (top + GetControlHeight(promptForm) > GetWorkingArea(GetPrimaryScreen()).Height)
                top = top - GetControlHeight(promptForm) - GetFormHeight(this);
            SetFormLocation(promptForm, new Point(left, top));
            ShowPromptControl(promptForm);
            // Brought to the front after Show, so it is not hidden behind this dialog.
            BringPromptToFront(promptForm);
        }

        /// <summary>
        /// Disposes the components container when it exists, then lets the base Form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                DisposeObject(components);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all the controls with layout suspended. The comparison boxes use
        /// DropDownList, so only the table's modes can be picked. The value boxes stay editable, so
        /// typed values are allowed. All caption texts are set to empty strings. groupBox1 is only
        /// 8 pixels tall. The form is a fixed dialog with no minimize or maximize box, centered on
        /// screen and kept off the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendControlLayout(this);
            btnConfirm = new Button();
            btnCancel = new Button();
            lblFieldName = new Label();
            lstCompareFirst = new ComboBox();
            lstValueFirst = new PromptComboBox();
            lstCompareSecond = new ComboBox();
            lstValueSecond = new PromptComboBox();
            btnAnd = new RadioButton();
            btnOr = new RadioButton();
            btnPromotDateA = new Button();
            btnPromotDateB = new Button();
            groupBox1 = new GroupBox();
            //  
            // btnConfirm 
            //  
            SetAnchor(btnConfirm, AnchorStyles.Bottom | AnchorStyles.Right);
            SetControlLocation(btnConfirm, new Point(178, 133));
            SetControlName(btnConfirm, "btnConfirm");
            SetControlSize(btnConfirm, new Size(75, 23));
            SetTabIndex(btnConfirm, 2);
            SetControlText(btnConfirm, string.Empty);
            SetUseVisualStyleBackColor(btnConfirm, true);
            AddClickHandler(btnConfirm, new EventHandler(btnConfirm_Click));
            //  
            // btnCancel 
            //  
            SetAnchor(btnCancel, AnchorStyles.Bottom | AnchorStyles.Right);
            SetControlLocation(btnCancel, new Point(268, 133));
            SetControlName(btnCancel, "btnCancel");
            SetControlSize(btnCancel, new Size(75, 23));
            SetTabIndex(btnCancel, 3);
            SetControlText(btnCancel, string.Empty);
            SetUseVisualStyleBackColor(btnCancel, true);
            AddClickHandler(btnCancel, new EventHandler(btnCancel_Click));
            //  
            // lblFieldName 
            //  
            SetAutoSize(lblFieldName, true);
            SetControlLocation(lblFieldName, new Point(13, 14));
            SetControlName(lblFieldName, "lblFieldName");
            SetControlSize(lblFieldName, new Size(41, 12));
            SetTabIndex(lblFieldName, 4);
            SetControlText(lblFieldName, string.Empty);
            //  
            // lstCompareFirst 
            //  
            lstCompareFirst.DropDownStyle = ComboBoxStyle.DropDownList;
            SetFormattingEnabled(lstCompareFirst, true);
            SetControlLocation(lstCompareFirst, new Point(28, 37));
            SetControlName(lstCompareFirst, "lstCompareFirst");
            SetControlSize(lstCompareFirst, new Size(105, 20));
            SetTabIndex(lstCompareFirst, 5);
            //  
            // lstValueFirst 
            //  
            SetFormattingEnabled(lstValueFirst, true);
            SetControlLocation(lstValueFirst, new Point(143, 37));
            SetControlName(lstValueFirst, "lstValueFirst");
            SetControlSize(lstValueFirst, new Size(185, 20));
            SetTabIndex(lstValueFirst, 6);
            //  
            // lstValueSecond 
            //  
            SetFormattingEnabled(lstValueSecond, true);
            SetControlLocation(lstValueSecond, new Point(143, 93));
            SetControlName(lstValueSecond, "lstValueSecond");
            SetControlSize(lstValueSecond, new Size(185, 20));
            SetTabIndex(lstValueSecond, 8);
            //  
            // lstCompareSecond 
            //  
            lstCompareSecond.DropDownStyle = ComboBoxStyle.DropDownList;
            SetFormattingEnabled(lstCompareSecond, true);
            SetControlLocation(lstCompareSecond, new Point(28, 93));
            SetControlName(lstCompareSecond, "lstCompareSecond");
            SetControlSize(lstCompareSecond, new Size(105, 20));
            SetTabIndex(lstCompareSecond, 7);
            //  
            // btnAnd 
            //  
            btnAnd.AutoSize = true;
            btnAnd.Checked = true;
            SetControlLocation(btnAnd, new Point(54, 68));
            SetControlName(btnAnd, "btnAnd");
            SetControlSize(btnAnd, new Size(53, 16));
            SetTabIndex(btnAnd, 9);
            SetTabStop(btnAnd, true);
            SetControlText(btnAnd, string.Empty);
            SetUseVisualStyleBackColor(btnAnd, true);
            //  
            // btnOr 
            //  
            btnOr.AutoSize = true;
            SetControlLocation(btnOr, new Point(119, 68));
            SetControlName(btnOr, "btnOr");
            SetControlSize(btnOr, new Size(53, 16));
            SetTabIndex(btnOr, 10);
            SetTabStop(btnOr, true);
            SetControlText(btnOr, string.Empty);
            SetUseVisualStyleBackColor(btnOr, true);
            //  
            // btnPromotDateA 
            //  
            SetButtonImage(btnPromotDateA, GetPromptImage());
            SetControlLocation(btnPromotDateA, new Point(331, 35));
            SetMargin(btnPromotDateA, new Padding(2));
            SetControlName(btnPromotDateA, "btnPromotDateA");
            SetControlSize(btnPromotDateA, new Size(27, 23));
            SetTabIndex(btnPromotDateA, 11);
            SetUseVisualStyleBackColor(btnPromotDateA, true);
            AddClickHandler(btnPromotDateA, new EventHandler(btnPromotDateA_Click));
            //  
            // btnPromotDateB 
            //  
            SetButtonImage(btnPromotDateB, GetPromptImage());
            SetControlLocation(btnPromotDateB, new Point(331, 91));
            SetMargin(btnPromotDateB, new Padding(2));
            SetControlName(btnPromotDateB, "btnPromotDateB");
            SetControlSize(btnPromotDateB, new Size(27, 23));
            SetTabIndex(btnPromotDateB, 12);
            SetUseVisualStyleBackColor(btnPromotDateB, true);
            AddClickHandler(btnPromotDateB, new EventHandler(btnPromotDateB_Click));
            //  
            // groupBox1 
            //  
            SetControlLocation(groupBox1, new Point(15, 14));
            SetControlName(groupBox1, "groupBox1");
            SetControlSize(groupBox1, new Size(333, 8));
            SetTabIndex(groupBox1, 13);
            SetGroupTabStop(groupBox1, false);
            //  
            // TSColumnCustomFilter 
            //  
            SetAutoScaleDimensions(this, new SizeF(6F, 12F));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetClientSize(this, new Size(366, 169));
            AddControl(GetControls(this), lblFieldName);
            AddControl(GetControls(this), groupBox1);
            AddControl(GetControls(this), btnPromotDateB);
            AddControl(GetControls(this), btnPromotDateA);
            AddControl(GetControls(this), btnOr);
            AddControl(GetControls(this), btnAnd);
            AddControl(GetControls(this), lstValueSecond);
            AddControl(GetControls(this), lstCompareSecond);
            AddControl(GetControls(this), lstValueFirst);
            AddControl(GetControls(this), lstCompareFirst);
            AddControl(GetControls(this), btnCancel);
            AddControl(GetControls(this), btnConfirm);
            SetFormBorderStyle(this, FormBorderStyle.FixedDialog);
            SetMaximizeBox(this, false);
            SetMinimizeBox(this, false);
            SetControlNameByText(this, "TSColumnCustomFilter");
            SetShowInTaskbar(this, false);
            SetStartPosition(this, FormStartPosition.CenterScreen);
            SetControlText(this, string.Empty);
            ResumeControlLayout(this, false);
            PerformControlLayout(this);
        }

        internal static DataColumnCollection GetDataColumns(DataTable table)
        {
            return table.Columns;
        }

        internal static DataColumn AddColumn(DataColumnCollection columns, string name, Type type)
        {
            return columns.Add(name, type);
        }

        internal static DataRow NewDataRow(DataTable table)
        {
            return table.NewRow();
        }

        internal static void SetRowValue(DataRow row, string column, object value)
        {
            row[column] = value;
        }

        internal static DataRowCollection GetDataRows(DataTable table)
        {
            return table.Rows;
        }

        internal static void AddDataRow(DataRowCollection rows, DataRow row)
        {
            rows.Add(row);
        }

        internal static enTSTextBoxValueType GetValueType(TSDataGridViewTextBoxColumn column)
        {
            return column.TSValueType;
        }

        /// <summary>
        /// Returns null when nothing is selected, in which case the int cast in btnConfirm_Click
        /// throws and the error is shown.
        /// </summary>
        internal static object GetSelectedValue(ListControl control)
        {
            return control.SelectedValue;
        }

        internal static string GetControlText(Control control)
        {
            return control.Text;
        }

        /// <summary>
        /// Throws on null text. The exception is caught by the click handler.
        /// </summary>
        internal static string TrimText(string text)
        {
            return text.Trim();
        }

        /// <summary>
        /// Ordinal comparison, so "" and " " differ. That is why callers trim first.
        /// </summary>
        internal static bool IsTextEqual(string first, string second)
        {
            return first == second;
        }

        internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        internal static bool IsTextNotEqual(string first, string second)
        {
            return first != second;
        }

        internal static void SetCompareMode(FilterCriteria criteria, TSColumnFilterInfo.enCompareMode mode)
        {
            criteria.bye(mode);
        }

        internal static void SetFilterValueFirst(FilterCriteria criteria, string value)
        {
            criteria.byi(value);
        }

        internal static void SetCompareModeFirst(FilterCriteria criteria, TSColumnFilterInfo.enCompareMode mode)
        {
            criteria.byg(mode);
        }

        internal static void SetFilterValueSecond(FilterCriteria criteria, string value)
        {
            criteria.byk(value);
        }

        internal static bool IsRadioChecked(RadioButton button)
        {
            return button.Checked;
        }

        internal static void SetUseOr(FilterCriteria criteria, bool value)
        {
            criteria.bym(value);
        }

        internal static void SetDialogResult(Form form, DialogResult result)
        {
            form.DialogResult = result;
        }

        internal static void CloseForm(Form form)
        {
            form.Close();
        }

        internal static void ShowError(Form owner, Exception error)
        {
            CommonFuntion.ShowError(owner, error);
        }

        internal static int GetControlHeight(Control control)
        {
            return control.Height;
        }

        internal static Point ToScreenPoint(Control control, Point point)
        {
            return control.PointToScreen(point);
        }

        internal static void SetPromptForm(PromptClickEventArgs args, object form)
        {
            args.PromptForm = (ITSPromptForm) form;
        }

        /// <summary>
        /// Used on the prompt form to keep its right edge on screen.
        /// </summary>
        internal static int GetControlWidth(Control control)
        {
            return control.Width;
        }

        internal static Screen GetPrimaryScreen()
        {
            return Screen.PrimaryScreen;
        }

        internal static Rectangle GetWorkingArea(Screen screen)
        {
            return screen.WorkingArea;
        }

        /// <summary>
        /// Identical to GetControlHeight. In ShowPrompt it is called with the dialog itself.
        /// </summary>
        internal static int GetFormHeight(Control control)
        {
            return control.Height;
        }

        internal static void SetFormLocation(Form form, Point location)
        {
            form.Location = location;
        }

        internal static void ShowPromptControl(Control control)
        {
            control.Show();
        }

        internal static void BringPromptToFront(Control control)
        {
            control.BringToFront();
        }

        internal static void DisposeObject(IDisposable value)
        {
            value.Dispose();
        }

        internal static void SuspendControlLayout(Control control)
        {
            control.SuspendLayout();
        }

        internal static void SetAnchor(Control control, AnchorStyles anchor)
        {
            control.Anchor = anchor;
        }

        internal static void SetControlLocation(Control control, Point location)
        {
            control.Location = location;
        }

        internal static void SetControlName(Control control, string name)
        {
            control.Name = name;
        }

        internal static void SetControlSize(Control control, Size size)
        {
            control.Size = size;
        }

        internal static void SetTabIndex(Control control, int index)
        {
            control.TabIndex = index;
        }

        internal static void SetControlText(Control control, string text)
        {
            control.Text = text;
        }

        internal static void SetUseVisualStyleBackColor(ButtonBase button, bool value)
        {
            button.UseVisualStyleBackColor = value;
        }

        internal static void AddClickHandler(Control control, EventHandler handler)
        {
            control.Click += handler;
        }

        internal static void SetAutoSize(Control control, bool value)
        {
            control.AutoSize = value;
        }

        internal static void SetFormattingEnabled(ListControl control, bool value)
        {
            control.FormattingEnabled = value;
        }

        internal static void SetTabStop(RadioButton button, bool value)
        {
            button.TabStop = value;
        }

        /// <summary>
        /// Loads the calendar image from the project resources as an object, which SetButtonImage
        /// then casts to Image.
        /// </summary>
        internal static object GetPromptImage()
        {
            return Resources.GetCalendarHot();
        }

        /// <summary>
        /// The cast throws if the object passed in is not an Image.
        /// </summary>
        internal static void SetButtonImage(ButtonBase button, object image)
        {
            button.Image = (Image) image;
        }

        internal static void SetMargin(Control control, Padding margin)
        {
            control.Margin = margin;
        }

        internal static void SetGroupTabStop(GroupBox groupBox, bool value)
        {
            groupBox.TabStop = value;
        }

        internal static void SetAutoScaleDimensions(ContainerControl control, SizeF dimensions)
        {
            control.AutoScaleDimensions = dimensions;
        }

        internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode mode)
        {
            control.AutoScaleMode = mode;
        }

        internal static void SetClientSize(Form form, Size size)
        {
            form.ClientSize = size;
        }

        internal static Control.ControlCollection GetControls(Control control)
        {
            return control.Controls;
        }

        internal static void AddControl(Control.ControlCollection controls, Control control)
        {
            controls.Add(control);
        }

        internal static void SetFormBorderStyle(Form form, FormBorderStyle style)
        {
            form.FormBorderStyle = style;
        }

        internal static void SetMaximizeBox(Form form, bool value)
        {
            form.MaximizeBox = value;
        }

        internal static void SetMinimizeBox(Form form, bool value)
        {
            form.MinimizeBox = value;
        }

        /// <summary>
        /// Despite its name, this sets Name, not Text.
        /// </summary>
        internal static void SetControlNameByText(Control control, string name)
        {
            control.Name = name;
        }

        internal static void SetShowInTaskbar(Form form, bool value)
        {
            form.ShowInTaskbar = value;
        }

        internal static void SetStartPosition(Form form, FormStartPosition position)
        {
            form.StartPosition = position;
        }

        /// <summary>
        /// InitializeComponent passes false and then calls PerformControlLayout, so layout runs
        /// once after all the controls are added.
        /// </summary>
        internal static void ResumeControlLayout(Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(Control control)
        {
            control.PerformLayout();
        }
    }
}
