/*
 * Collects a code, name, data type and formula type for a new formula in one project, and sends
 * them as a one-row table to a server procedure. The constructor builds the controls, stores the
 * project ID, fills both combo boxes and collapses the parameter selector, and only then attaches
 * the event handlers. Choosing formula type 2 shows the parameter selector and enlarges the
 * dialog. Add checks the input, builds the row, runs the procedure and closes the dialog only if
 * that call succeeds.
 */
using System;
using System.Data;
using ZalveZa.Helper;

namespace ZalveZa.SM.AdjustPriceProject
{
    public class frmAddBOMDoorFormula : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Project ID from the constructor, written into the ProjectID column of the row that Add
        /// sends.
        /// </summary>
        long mlProjectID;
        private System.ComponentModel.IContainer components = null;

        public frmAddBOMDoorFormula(long lProjectID)
        {
            InitializeComponent();
            mlProjectID = lProjectID;
            // InitData runs before any handler is attached, so binding the combo boxes and
            // collapsing the layout there cannot reach ddFormulaType_SelectedIndexChanged.
            InitData();

            btnCancel.Click += new EventHandler(btnCancel_Click);
            ddFormulaType.SelectedIndexChanged += new EventHandler(ddFormulaType_SelectedIndexChanged);
            btnAdd.Click += new EventHandler(btnAdd_Click);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Only trailing whitespace is trimmed, so a value of nothing but spaces is
                // rejected. Each failed check shows a message and returns, which leaves the dialog
                // open for correction.
                if (txtFormulaCode.Text.TrimEnd() == "")
                {
                    WinFunction.ShowNormalMessage("请填写编码");
                    return;
                }
                if (txtFormulaName.Text.TrimEnd() == "")
                {
                    WinFunction.ShowNormalMessage("请填写名称");
                    return;
                }
                // A parameter is required only for formula type 2, the same type that shows the
                // selector.
                if (Convert.ToInt32(ddFormulaType.SelectedValue) == 2)
                {
                    if (ddBOMDoorParmID.Value4DB == DBNull.Value)
                    {
                        WinFunction.ShowNormalMessage("请选择参数");
                        return;
                    }
                }
                // BOMDoorFormulaID is declared but never assigned, so the row carries DBNull in
                // that column.
                DataTable dtNew = new DataTable();
                dtNew.Columns.Add("BOMDoorFormulaID", typeof(long));
                dtNew.Columns.Add("ProjectID", typeof(long));
                dtNew.Columns.Add("FormulaCode", typeof(string));
                dtNew.Columns.Add("FormulaName", typeof(string));
                dtNew.Columns.Add("FormulaDBType", typeof(int));
                dtNew.Columns.Add("FormulaType", typeof(int));
                dtNew.Columns.Add("BOMDoorParmID", typeof(long));
                DataRow ddr = dtNew.NewRow();
                ddr["ProjectID"] = mlProjectID;
                // The code is trimmed at the end and upper-cased, so "ab1 " is stored as "AB1".
                // The name is stored exactly as typed.
                ddr["FormulaCode"] = txtFormulaCode.Text.TrimEnd().ToUpper();
                ddr["FormulaName"] = txtFormulaName.Text;
                // Unless the user changes it, this is 3, the value preselected in InitData.
                ddr["FormulaDBType"] = ddFormulaDBType.SelectedValue;
                ddr["FormulaType"] = ddFormulaType.SelectedValue;
                // Value4DB is DBNull when nothing is picked. For types other than 2, the parameter
                // column goes out empty whatever the hidden selector still holds.
                ddr["BOMDoorParmID"] = Convert.ToInt32(ddFormulaType.SelectedValue) == 2 ? (object)ddBOMDoorParmID.Value4DB : DBNull.Value;
                dtNew.Rows.Add(ddr);
                DataView resultView = null;
                DataSet resultSet = null;
                // The returned view and set are not read. If this call throws, the catch reports
                // the error and Close is skipped, so the dialog stays open.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106000, dtNew, ref resultView, ref resultSet);
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ddFormulaType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The string form of the bound int ID is compared here, while Add converts it with
                // Convert.ToInt32; both tests pick out the row with ID 2.
                if (ddFormulaType.SelectedValue.ToString() == "2")
                {
                    SetParmVisible(true);
                }
                else
                {
                    SetParmVisible(false);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Switches between two layouts 30 pixels apart. Visible means height 190 with the buttons
        /// at y=151, below the selector at y=120. Hidden means height 160 with the buttons moved up
        /// to y=121, into the space the selector leaves.
        /// </summary>
        private void SetParmVisible(bool bVisible)
        {
            if (bVisible)
            {
                ddBOMDoorParmID.Visible = true;
                this.Height = 190;
                btnAdd.Location = new System.Drawing.Point(19, 151);
                btnCancel.Location = new System.Drawing.Point(122, 151);
            }
            else
            {
                ddBOMDoorParmID.Visible = false;
                this.Height = 160;
                btnAdd.Location = new System.Drawing.Point(19, 121);
                btnCancel.Location = new System.Drawing.Point(122, 121);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds in-memory lookup tables: data type IDs 0 and 3, and formula type IDs 0 to 3,
        /// where only ID 2 needs a parameter. The data type starts at 3. The formula type gets no
        /// explicit selection, which agrees with collapsing the selector at the end.
        /// </summary>
        private void InitData()
        {
            DataTable dtTemp;
            DataRow row = null;
            #region 数据类型
            dtTemp = new DataTable();
            dtTemp.Columns.Add("ID", typeof(int));
            dtTemp.Columns.Add("Name", typeof(string));
            row = dtTemp.NewRow();
            row["ID"] = 0;
            row["Name"] = "字符串";
            dtTemp.Rows.Add(row);
            row = dtTemp.NewRow();
            row["ID"] = 3;
            row["Name"] = "数字";
            dtTemp.Rows.Add(row);
            ddFormulaDBType.DataSource = new DataView(dtTemp);
            ddFormulaDBType.ValueMember = "ID";
            ddFormulaDBType.DisplayMember = "Name";
            ddFormulaDBType.SelectedValue = 3;
            #endregion
            #region 公式类型
            dtTemp = new DataTable();
            dtTemp.Columns.Add("ID", typeof(int));
            dtTemp.Columns.Add("Name", typeof(string));
            row = dtTemp.NewRow();
            row["ID"] = 0;
            row["Name"] = "手写公式";
            dtTemp.Rows.Add(row);
            row = dtTemp.NewRow();
            row["ID"] = 1;
            row["Name"] = "条件公式";
            dtTemp.Rows.Add(row);
            row = dtTemp.NewRow();
            row["ID"] = 2;
            row["Name"] = "参数条件";
            dtTemp.Rows.Add(row);
            row = dtTemp.NewRow();
            row["ID"] = 3;
            row["Name"] = "高级公式";
            dtTemp.Rows.Add(row);
            ddFormulaType.DataSource = new DataView(dtTemp);
            ddFormulaType.ValueMember = "ID";
            ddFormulaType.DisplayMember = "Name";
            #endregion
            // Limits the selector's list to the name column and turns off the manage button that
            // InitializeComponent switched on.
            ddBOMDoorParmID.ListColumns.Clear();
            ddBOMDoorParmID.ListColumns.Add("BOMParmName");
            ddBOMDoorParmID.PopupManageButtonVisible = false;
            SetParmVisible(false);
        }

        public override void PreShowPage()
        {
            // The page reports itself ready right after the base preparation, because all its data
            // is built in the constructor.
            base.PreShowPage();
            OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// The starting Size of 215x190 and the button y of 151 are the expanded layout; the
        /// SetParmVisible(false) call in InitData replaces them before the page is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFormulaCode = new ZalveZa.Controls.TSEditor();
            this.txtFormulaName = new ZalveZa.Controls.TSEditor();
            this.ddBOMDoorParmID = new ZalveZa.Controls.TSEditor();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ddFormulaDBType = new System.Windows.Forms.ComboBox();
            this.lblFormulaDBType = new System.Windows.Forms.Label();
            this.lblFormulaType = new System.Windows.Forms.Label();
            this.ddFormulaType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtFormulaCode
            // 
            this.txtFormulaCode.CanBeEmpty = true;
            this.txtFormulaCode.Caption = "编码";
            this.txtFormulaCode.IncludeNCodeForbidden = false;
            this.txtFormulaCode.Location = new System.Drawing.Point(18, 6);
            this.txtFormulaCode.Name = "txtFormulaCode";
            this.txtFormulaCode.NCodeClassID = 0;
            this.txtFormulaCode.PromptBizObjID = 0;
            this.txtFormulaCode.ResetInputPromptDataNextTime = false;
            this.txtFormulaCode.SelectionStart = 0;
            this.txtFormulaCode.ShowImageBox = false;
            this.txtFormulaCode.Size = new System.Drawing.Size(179, 25);
            this.txtFormulaCode.TabIndex = 40;
            this.txtFormulaCode.Text = "";
            this.txtFormulaCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtFormulaCode.WordWrap = true;
            // 
            // txtFormulaName
            // 
            this.txtFormulaName.CanBeEmpty = true;
            this.txtFormulaName.Caption = "名称";
            this.txtFormulaName.IncludeNCodeForbidden = false;
            this.txtFormulaName.Location = new System.Drawing.Point(18, 37);
            this.txtFormulaName.Name = "txtFormulaName";
            this.txtFormulaName.NCodeClassID = 0;
            this.txtFormulaName.PromptBizObjID = 0;
            this.txtFormulaName.ResetInputPromptDataNextTime = false;
            this.txtFormulaName.SelectionStart = 0;
            this.txtFormulaName.ShowImageBox = false;
            this.txtFormulaName.Size = new System.Drawing.Size(179, 25);
            this.txtFormulaName.TabIndex = 41;
            this.txtFormulaName.Text = "";
            this.txtFormulaName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtFormulaName.WordWrap = true;
            // 
            // ddBOMDoorParmID
            // 
            this.ddBOMDoorParmID.CanBeEmpty = true;
            this.ddBOMDoorParmID.Caption = "参数";
            this.ddBOMDoorParmID.CodeColumnName = "BOMParmCode";
            this.ddBOMDoorParmID.IDColumnName = "BOMDoorParmID";
            this.ddBOMDoorParmID.IncludeNCodeForbidden = false;
            this.ddBOMDoorParmID.Location = new System.Drawing.Point(18, 120);
            this.ddBOMDoorParmID.Name = "ddBOMDoorParmID";
            this.ddBOMDoorParmID.NCodeClassID = 0;
            this.ddBOMDoorParmID.PopupManageButtonVisible = true;
            this.ddBOMDoorParmID.PromptBizObjID = 349;
            this.ddBOMDoorParmID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.BOMParm;
            this.ddBOMDoorParmID.PromptReturnField = "BOMParmName";
            this.ddBOMDoorParmID.ResetInputPromptDataNextTime = false;
            this.ddBOMDoorParmID.SelectionStart = 0;
            this.ddBOMDoorParmID.ShowImageBox = false;
            this.ddBOMDoorParmID.Size = new System.Drawing.Size(179, 25);
            this.ddBOMDoorParmID.TabIndex = 44;
            this.ddBOMDoorParmID.Text = "";
            this.ddBOMDoorParmID.TextColumnName = "BOMParmName";
            this.ddBOMDoorParmID.Visible = false;
            this.ddBOMDoorParmID.WordWrap = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(19, 151);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 45;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(122, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ddFormulaDBType
            // 
            this.ddFormulaDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddFormulaDBType.FormattingEnabled = true;
            this.ddFormulaDBType.Location = new System.Drawing.Point(75, 68);
            this.ddFormulaDBType.Name = "ddFormulaDBType";
            this.ddFormulaDBType.Size = new System.Drawing.Size(122, 20);
            this.ddFormulaDBType.TabIndex = 47;
            // 
            // lblFormulaDBType
            // 
            this.lblFormulaDBType.AutoSize = true;
            this.lblFormulaDBType.Location = new System.Drawing.Point(16, 71);
            this.lblFormulaDBType.Name = "lblFormulaDBType";
            this.lblFormulaDBType.Size = new System.Drawing.Size(53, 12);
            this.lblFormulaDBType.TabIndex = 48;
            this.lblFormulaDBType.Text = "数据类型";
            // 
            // lblFormulaType
            // 
            this.lblFormulaType.AutoSize = true;
            this.lblFormulaType.Location = new System.Drawing.Point(17, 97);
            this.lblFormulaType.Name = "lblFormulaType";
            this.lblFormulaType.Size = new System.Drawing.Size(53, 12);
            this.lblFormulaType.TabIndex = 49;
            this.lblFormulaType.Text = "公式类型";
            // 
            // ddFormulaType
            // 
            this.ddFormulaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddFormulaType.FormattingEnabled = true;
            this.ddFormulaType.Location = new System.Drawing.Point(76, 94);
            this.ddFormulaType.Name = "ddFormulaType";
            this.ddFormulaType.Size = new System.Drawing.Size(121, 20);
            this.ddFormulaType.TabIndex = 50;
            // 
            // frmAddBOMDoorFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ddFormulaType);
            this.Controls.Add(this.lblFormulaType);
            this.Controls.Add(this.lblFormulaDBType);
            this.Controls.Add(this.ddFormulaDBType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.ddBOMDoorParmID);
            this.Controls.Add(this.txtFormulaName);
            this.Controls.Add(this.txtFormulaCode);
            this.DialogSizeAuto = true;
            this.Name = "frmAddBOMDoorFormula";
            this.PageTitle = "添加公式块";
            this.Size = new System.Drawing.Size(215, 190);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private ZalveZa.Controls.TSEditor txtFormulaCode;
        private ZalveZa.Controls.TSEditor txtFormulaName;
        private ZalveZa.Controls.TSEditor ddBOMDoorParmID;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox ddFormulaType;
        private System.Windows.Forms.Label lblFormulaDBType;
        private System.Windows.Forms.Label lblFormulaType;
        private System.Windows.Forms.ComboBox ddFormulaDBType;
    }
}
