/*
 * Collects a list of values for a single criteria field, along with a comparison operator and an
 * and/or logic choice, and hands them back to the caller as a one-row DataTable. The caller sets
 * the public properties before the page loads. OnLoad copies them into the editors and calls
 * InitFieldValueGrid, which builds the one value column and fills the grid from MultiValue. The
 * CellBeginEdit handler keeps a blank row available at the bottom so the list can grow. Save
 * commits the grid, validates both editors, joins the non-blank values into a display text and a
 * '\r'-terminated value string, and raises OnPromptReturn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.BaseType;

namespace ZalveZa.UIBase
{
    public partial class CriteriaFieldMultiValue_d : UIPageBase
    {
        private StringDict ConstantFieldNameDesc;


        #region 属性
        /// <summary>
        /// 默认动作类型（可以在调用界面设置好）
        /// </summary>
        public string DefaultOperateType { get; set; }

        /// <summary>
        /// Shown in the read-only caption box at the top of the page.
        /// </summary>
        public string XMLUIText { get; set; }

        /// <summary>
        /// When blank, OnLoad sets the logic editor to 0, which Save turns into the "/" separator.
        /// </summary>
        public string DefaultLogicOperateType { get; set; }

        /// <summary>
        /// A '\r'-separated list that seeds the grid on load. Save overwrites it with each kept
        /// value followed by '\r'.
        /// </summary>
        public string MultiValue { get; set; }

        /// <summary>
        /// Display text produced by Save. It is cut down to 100 characters before it is returned.
        /// </summary>
        public string MultiValueText { get; set; }

        /// <summary>
        /// These three parallel '\r'-separated lists describe the editor column. Their counts must
        /// match, or InitFieldValueGrid returns before adding any column or data source.
        /// </summary>
        public string ConstantItemColumnNames { get; set; }

        public string ConstantItemValues { get; set; }

        public string ConstantItemColumnTypes { get; set; }

        #endregion



        #region 事件处理函数

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // Resizes the hosting container to the page's own designer size.
                if (this.Parent != null)
                    this.Parent.Size = new Size(300, 350);

                txtFieldCaption.Text = XMLUIText;

                txtFieldCompare.Value4DB = DefaultOperateType;

                // A logic value of 0 maps to "/" in btnSave_Click; any other value maps to "&".
                if (string.IsNullOrWhiteSpace(this.DefaultLogicOperateType))
                    txtFieldMultiLogic.Value4DB = 0;
                else
                    txtFieldMultiLogic.Value4DB = DefaultLogicOperateType;

                InitFieldValueGrid();
            }
            catch (System.Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }

        private void InitFieldValueGrid()
        {
            TSDataGridViewTextBoxColumn column;
            TSDataGridViewColumnInfoExt columnInfoEx = null;

            // The constant-item branch runs only when both names and values are non-blank;
            // otherwise a plain left-aligned string column is used.
            if (!string.IsNullOrWhiteSpace(ConstantItemColumnNames) && !string.IsNullOrWhiteSpace(ConstantItemValues))
            {
                string[] columnNameList = ConstantItemColumnNames.Split('\r');
                string[] columnValueList = ConstantItemValues.Split('\r');
                string[] columnTypeList = ConstantItemColumnTypes.Split('\r');

                if (columnNameList.Length != columnValueList.Length)
                    return;

                if (columnNameList.Length != columnTypeList.Length)
                    return;

                object[] arrV = new object[columnNameList.Length];
                DataTable dtConstantItem = new DataTable();

                for (int i = 0; i < columnNameList.Length; i++)
                {
                    // Each type entry is a type name resolved by Type.GetType. Values stay strings
                    // until the ItemArray assignment converts them to the column types.
                    dtConstantItem.Columns.Add(columnNameList[i], Type.GetType(columnTypeList[i]));

                    // Blank values become DBNull so that typed columns can accept them.
                    if (string.IsNullOrWhiteSpace(columnValueList[i]))
                        arrV[i] = DBNull.Value;
                    else
                        arrV[i] = columnValueList[i];
                }

                // This single row is the descriptor passed to CreateNewColumn. It must contain
                // "EditorType" and "FieldName" columns, because both are read by name below.
                DataRow rowConstantItem = dtConstantItem.NewRow();
                rowConstantItem.ItemArray = arrV;
                dtConstantItem.Rows.Add(rowConstantItem);
                dtConstantItem.AcceptChanges();

                Nullable<int> constantEditorType = null;

                // EditorType is optional; when it is blank, null is passed to CreateNewColumn.
                if (!string.IsNullOrWhiteSpace(rowConstantItem["EditorType"].ToString()))
                    constantEditorType = Convert.ToInt32(rowConstantItem["EditorType"]);

                // 创建编辑控件
                column = WinFunction.CreateNewColumn(rowConstantItem, constantEditorType, out columnInfoEx);

                // Prompt-style columns get a ColumnInfoExt carrying ConstantFieldName when
                // CreateNewColumn did not return one.
                if ((column.PromptButtonType == enPromptButtonType.Prompt || column.PromptButtonType == enPromptButtonType.MultiPrompt)
                    && columnInfoEx == null)
                {
                    columnInfoEx = new TSDataGridViewColumnInfoExt();
                    columnInfoEx.ConstantFieldName = rowConstantItem["FieldName"].ToString();
                }

                if (columnInfoEx != null)
                    this.grdFieldValue.ColumnInfoExt.Add(column, columnInfoEx);
            }
            else
            {
                // 创建文本框
                column = new TSDataGridViewTextBoxColumn();
                column.TSValueType = enTSTextBoxValueType.String;
                column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                column.PromptButtonType = enPromptButtonType.None;
            }

            // Both branches converge here. DataPropertyName "FieldValue" binds the column to the
            // single column of the table built below.
            column.HeaderText = "";
            column.Name = "FieldValue";
            column.DataPropertyName = "FieldValue";

            column.UseCheckBox = false;

            // 这个居左能改善观感
            column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            column.Width = 220;

            grdFieldValue.Columns.Add(column);

            this.grdFieldValue.ReadOnly = false;
            this.grdFieldValue.AllowUserToDeleteRows = true;

            // The bound data is always one string column, whatever editor type the column uses.
            DataTable constantList = new DataTable("DTFieldMulitValue");
            constantList.Columns.Add("FieldValue", typeof(string));

            if (!string.IsNullOrWhiteSpace(MultiValue))
            {
                // For example, "A\rB\r" splits into "A", "B" and "". The empty piece is skipped,
                // so the grid gets two rows.
                string[] arrxy = MultiValue.Split('\r');

                for (int iIndex = 0; iIndex < arrxy.Length; iIndex++)
                {
                    string strConstantFKC = arrxy[iIndex];

                    if (!string.IsNullOrWhiteSpace(strConstantFKC))
                        constantList.Rows.Add(new object[] { strConstantFKC });
                }
            }

            this.grdFieldValue.DataSource = constantList.DefaultView;

            this.grdFieldValue.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdFieldValue_CellBeginEdit);
        }

        private void grdFieldValue_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataView dvX;

            try
            {
                if (e.ColumnIndex < 0)
                    return;

                if (e.RowIndex < 0)
                    return;

                // 最后一行上添加空行方便扩充
                if (e.RowIndex != this.grdFieldValue.Rows.Count - 1)
                    return;

                dvX = (DataView)grdFieldValue.DataSource;

                // Editing the first row always appends a blank row.
                if (e.RowIndex == 0)
                {
                    dvX.Table.Rows.Add(new object[] { string.Empty });
                    return;
                }

                object cellValue = this.grdFieldValue["FieldValue", e.RowIndex].Value;

                // If the last row already holds a value, a blank row is appended after it.
                if (cellValue != null && !string.IsNullOrWhiteSpace(cellValue.ToString()))
                {
                    dvX.Table.Rows.Add(new object[] { string.Empty });
                    return;
                }

                if (this.grdFieldValue.Rows.Count < 2)
                    return;

                // If the last row is blank, another row is added only when the row above it has a
                // value. For rows "A","" this adds a row; for "A","","" it stops, so blanks do not
                // pile up.
                if (string.IsNullOrWhiteSpace(this.grdFieldValue["FieldValue", e.RowIndex - 1].Value.ToString()))
                    return;

                dvX.Table.Rows.Add(new object[] { string.Empty });
            }
            catch (System.Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }

        private void txtFieldCompare_BizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Restricts the operator lookup to FieldCompare constants and leaves out Empty and
            // NotEmpty.
            e.CriteriaCustomer = "FieldName='FieldCompare' and ConstValue not in ('Empty', 'NotEmpty')";
        }

        void txtFieldMultiLogic_BizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Restricts the logic lookup to FieldMultiLogic constants.
            e.CriteriaCustomer = "FieldName='FieldMultiLogic'";
        }

        #endregion

        #region 按钮处理函数
        /// <summary>
        /// 按钮“退出”被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }

        /// <summary>
        /// 按钮“保存”被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            String sErrInfo = null;

            try
            {
                // Commits the cell under edit so that its value is in the DataView before the rows
                // are read.
                grdFieldValue.EndEdit();

                StringBuilder err = new StringBuilder();

                // Both validations run before the check below, so their messages are shown
                // together.
                if (!txtFieldCompare.Validation(out sErrInfo))
                    err.AppendLine(sErrInfo);

                if (!txtFieldMultiLogic.Validation(out sErrInfo))
                    err.AppendLine(sErrInfo);

                if (err.Length > 0)
                {
                    WinFunction.ShowErrorMessage(err.ToString());
                    return;
                }

                string andorTag = txtFieldMultiLogic.Value4DB.ToString().TrimEnd() == "0" ? "/" : "&";

                StringBuilder textBuilder = new StringBuilder();

                StringBuilder valueBuilder = new StringBuilder();

                DataView dv = (DataView)grdFieldValue.DataSource;

                if (dv != null)
                {
                    foreach (DataRowView drV in dv)
                    {
                        // Trailing spaces are trimmed, and rows that end up empty are skipped.
                        string crx = ((string)drV["FieldValue"].ToString().TrimEnd());

                        if (crx != "")
                        {

                            // For "A" and "B" with "/", this builds the text "A / B / " and the
                            // value "A\rB\r".
                            textBuilder.AppendFormat("{0} {1} ", crx, andorTag);
                            valueBuilder.AppendFormat("{0}{1}", crx, '\r');
                        }
                    }

                }

                MultiValueText = textBuilder.ToString();
                MultiValue = valueBuilder.ToString();

                // Drops the last two characters, the separator and its trailing space: "A / B / "
                // becomes "A / B ".
                if (MultiValueText.Length > 0)
                    MultiValueText = MultiValueText.Remove(MultiValueText.Length - 2, 2);

                // The 2000-byte limit is checked on the full text, before the 100-character
                // display cut below.
                if (WinFunction.GetStringByteLength(MultiValueText) > 2000)
                {
                    WinFunction.ShowNormalMessage("数值项过多，请删除一些");
                    return;
                }

                DataTable dt = new DataTable();
                dt.Columns.Add("FieldCompare");
                dt.Columns.Add("FieldMultiLogic");
                dt.Columns.Add("FieldMultiValue");
                dt.Columns.Add("FieldValue");


                // Text longer than 100 characters keeps its first 97 characters plus "...",
                // exactly 100 in total. MultiValue is never shortened.
                if (MultiValueText.Length > 100)
                {
                    MultiValueText = MultiValueText.Remove(97);
                    MultiValueText = MultiValueText + "...";
                }
                
                // FieldMultiValue carries the '\r' list and FieldValue the display text. Both
                // editor values are trimmed at the end.
                dt.Rows.Add(new object[] { txtFieldCompare.Value4DB.ToString().TrimEnd(), txtFieldMultiLogic.Value4DB.ToString().TrimEnd(), MultiValue, MultiValueText });

                dt.AcceptChanges();

                // The caller receives both the single row and its table through the prompt-return
                // event.
                PromptReturnArgs e1 = new PromptReturnArgs(dt.Rows[0], dt);
                OnPromptReturn(e1);
            }
            catch (System.Exception x)
            {
                WinFunction.DealWithError(x);
            }

        }

        #endregion

        #region IDisposable成员

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private ERPToolStrip erpToolStrip;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
        private TSEditor txtFieldCaption;
        private TSEditor txtFieldCompare;
        private TSEditor txtFieldMultiLogic;
        private TSDataGridViewExt grdFieldValue;

        /// <summary>
        /// Lays out the page. The compare and logic editors share lookup object 187, and their
        /// BizObjCreated handlers narrow it by FieldName.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CriteriaFieldMultiValue_d));
            this.erpToolStrip = new ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.txtFieldCaption = new TSEditor();
            this.txtFieldCompare = new TSEditor();
            this.txtFieldMultiLogic = new TSEditor();
            this.grdFieldValue = new TSDataGridViewExt();
            this.erpToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFieldValue)).BeginInit();
            this.SuspendLayout();
            // 
            // erpToolStrip
            // 
            this.erpToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.erpToolStrip.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip.Name = "erpToolStrip";
            this.erpToolStrip.Size = new System.Drawing.Size(300, 35);
            this.erpToolStrip.TabIndex = 0;
            this.erpToolStrip.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtFieldCaption
            // 
            this.txtFieldCaption.AlwaysPromptItemModel = false;
            this.txtFieldCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFieldCaption.Caption = "";
            this.txtFieldCaption.IncludeNCodeForbidden = false;
            this.txtFieldCaption.Location = new System.Drawing.Point(5, 50);
            this.txtFieldCaption.Name = "txtFieldCaption";
            this.txtFieldCaption.NCodeClassID = 0;
            this.txtFieldCaption.PromptBizObjID = 0;
            this.txtFieldCaption.ResetInputPromptDataNextTime = false;
            this.txtFieldCaption.SelectionStart = 0;
            this.txtFieldCaption.ShowImageBox = false;
            this.txtFieldCaption.Size = new System.Drawing.Size(290, 23);
            this.txtFieldCaption.TabIndex = 1;
            this.txtFieldCaption.Text = "";
            this.txtFieldCaption.TextBoxReadOnly = true;
            this.txtFieldCaption.WordWrap = true;
            // 
            // txtFieldCompare
            // 
            this.txtFieldCompare.AlwaysPromptItemModel = false;
            this.txtFieldCompare.Caption = "";
            this.txtFieldCompare.CodeColumnName = "ConstValue";
            this.txtFieldCompare.GetFocusMember = enTSTextBoxMemberType.Text;
            this.txtFieldCompare.IDColumnName = "ConstValue";
            this.txtFieldCompare.IncludeNCodeForbidden = false;
            this.txtFieldCompare.Location = new System.Drawing.Point(5, 79);
            this.txtFieldCompare.Name = "txtFieldCompare";
            this.txtFieldCompare.NCodeClassID = 0;
            this.txtFieldCompare.PromptBizObjID = 187;
            this.txtFieldCompare.PromptButtonType = enPromptButtonType.Prompt;
            this.txtFieldCompare.PromptReturnField = "ConstText";
            this.txtFieldCompare.ResetInputPromptDataNextTime = false;
            this.txtFieldCompare.SelectionStart = 0;
            this.txtFieldCompare.ShowImageBox = false;
            this.txtFieldCompare.Size = new System.Drawing.Size(164, 23);
            this.txtFieldCompare.TabIndex = 2;
            this.txtFieldCompare.Text = "";
            this.txtFieldCompare.TextColumnName = "ConstText";
            this.txtFieldCompare.ValueMember = enTSTextBoxMemberType.ID;
            this.txtFieldCompare.WordWrap = true;
            this.txtFieldCompare.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.txtFieldCompare_BizObjCreated);
            // 
            // txtFieldMultiLogic
            // 
            this.txtFieldMultiLogic.AlwaysPromptItemModel = false;
            this.txtFieldMultiLogic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFieldMultiLogic.Caption = "";
            this.txtFieldMultiLogic.GetFocusMember = enTSTextBoxMemberType.Text;
            this.txtFieldMultiLogic.IDColumnName = "ConstValue";
            this.txtFieldMultiLogic.IncludeNCodeForbidden = false;
            this.txtFieldMultiLogic.Location = new System.Drawing.Point(175, 79);
            this.txtFieldMultiLogic.Name = "txtFieldMultiLogic";
            this.txtFieldMultiLogic.NCodeClassID = 0;
            this.txtFieldMultiLogic.PromptBizObjID = 187;
            this.txtFieldMultiLogic.PromptButtonType = enPromptButtonType.Prompt;
            this.txtFieldMultiLogic.PromptReturnField = "ConstText";
            this.txtFieldMultiLogic.ResetInputPromptDataNextTime = false;
            this.txtFieldMultiLogic.SelectionStart = 0;
            this.txtFieldMultiLogic.ShowImageBox = false;
            this.txtFieldMultiLogic.Size = new System.Drawing.Size(120, 23);
            this.txtFieldMultiLogic.TabIndex = 3;
            this.txtFieldMultiLogic.Text = "";
            this.txtFieldMultiLogic.TextColumnName = "ConstText";
            this.txtFieldMultiLogic.TSValueType = enTSTextBoxValueType.Number;
            this.txtFieldMultiLogic.WordWrap = true;
            this.txtFieldMultiLogic.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.txtFieldMultiLogic_BizObjCreated);
            // 
            // grdFieldValue
            // 
            this.grdFieldValue.AllowUserToAddRows = true;
            this.grdFieldValue.AllowUserToCopyRows = false;
            this.grdFieldValue.AllowUserToResizeRows = false;
            this.grdFieldValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdFieldValue.CanPaste = true;
            this.grdFieldValue.ColumnHeadersHeight = 23;
            this.grdFieldValue.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdFieldValue.ColumnNotDisplayQuickFilter")));
            this.grdFieldValue.IncludeNCodeForbidden = false;
            this.grdFieldValue.Location = new System.Drawing.Point(3, 117);
            this.grdFieldValue.Name = "grdFieldValue";
            this.grdFieldValue.RowTemplate.Height = 23;
            this.grdFieldValue.Size = new System.Drawing.Size(294, 230);
            this.grdFieldValue.TabIndex = 4;
            // 
            // CriteriaFieldMultiValue_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdFieldValue);
            this.Controls.Add(this.txtFieldMultiLogic);
            this.Controls.Add(this.txtFieldCompare);
            this.Controls.Add(this.txtFieldCaption);
            this.Controls.Add(this.erpToolStrip);
            this.Name = "CriteriaFieldMultiValue_d";
            this.PageTitle = "多条件设置";
            this.Size = new System.Drawing.Size(300, 350);
            this.erpToolStrip.ResumeLayout(false);
            this.erpToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFieldValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
