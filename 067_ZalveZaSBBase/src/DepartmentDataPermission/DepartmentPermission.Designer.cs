using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Drawing;

namespace ZalveZa.SBBase.DepartmentDataPermission
{
    public partial class DepartmentPermission : UserControl
    {
        TreeNode selectNode;
        long selectedUserID;
        private bool _isSuperAdmin;
        private bool autoOpen;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbPermission;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox gbCustomerData;
        private System.Windows.Forms.Panel panel3;
        private ZalveZa.Controls.TSDataGridViewExt grdPermission;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.CheckBox cbHasPermission;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.LinkLabel lkDelete;
        private System.Windows.Forms.LinkLabel lkAdd;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZalveZa.Controls.TSDataGridViewExt grdAllCustomer;
        private System.Windows.Forms.Label lblMessage;
        public TSCheckBox ckbHasAllDepartmentRight;
        public ZalveZa.SBBase.CustomerDataPermission.ITSEditorNew txtEmpNCodeID;
        public ZalveZa.SBBase.CustomerDataPermission.ITSEditorNew txtRegion;
        public ZalveZa.SBBase.CustomerDataPermission.ITSEditorNew txtCustomer;
        public TSCheckBox ckbHasAutoAddDepartmentRight;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbPermission = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grdAllCustomer = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbHasPermission = new System.Windows.Forms.CheckBox();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.lkDelete = new System.Windows.Forms.LinkLabel();
            this.lkAdd = new System.Windows.Forms.LinkLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbCustomerData = new System.Windows.Forms.GroupBox();
            this.grdPermission = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckbHasAutoAddDepartmentRight = new ZalveZa.UIControl.TSCheckBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.ckbHasAllDepartmentRight = new ZalveZa.UIControl.TSCheckBox();
            this.txtEmpNCodeID = new ZalveZa.SBBase.CustomerDataPermission.ITSEditorNew();
            this.txtRegion = new ZalveZa.SBBase.CustomerDataPermission.ITSEditorNew();
            this.txtCustomer = new ZalveZa.SBBase.CustomerDataPermission.ITSEditorNew();
            this.gbPermission.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllCustomer)).BeginInit();
            this.panel5.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.gbCustomerData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPermission)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPermission
            // 
            this.gbPermission.Controls.Add(this.panel2);
            this.gbPermission.Controls.Add(this.panel1);
            this.gbPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPermission.Location = new System.Drawing.Point(3, 3);
            this.gbPermission.Name = "gbPermission";
            this.gbPermission.Size = new System.Drawing.Size(975, 570);
            this.gbPermission.TabIndex = 1;
            this.gbPermission.TabStop = false;
            this.gbPermission.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.gbCustomerData);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(969, 519);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.pnlButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(373, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(596, 519);
            this.panel3.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grdAllCustomer);
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(47, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(549, 519);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            this.groupBox1.Visible = false;
            // 
            // grdAllCustomer
            // 
            this.grdAllCustomer.AllowUserToDeleteRows = false;
            this.grdAllCustomer.AllowUserToOrderColumns = true;
            this.grdAllCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAllCustomer.IncludeNCodeForbidden = false;
            this.grdAllCustomer.Location = new System.Drawing.Point(5, 77);
            this.grdAllCustomer.Name = "grdAllCustomer";
            this.grdAllCustomer.ReadOnly = true;
            this.grdAllCustomer.RowTemplate.Height = 23;
            this.grdAllCustomer.Size = new System.Drawing.Size(539, 437);
            this.grdAllCustomer.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtEmpNCodeID);
            this.panel5.Controls.Add(this.btnSearch);
            this.panel5.Controls.Add(this.cbHasPermission);
            this.panel5.Controls.Add(this.txtRegion);
            this.panel5.Controls.Add(this.txtCustomer);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(5, 19);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(539, 58);
            this.panel5.TabIndex = 5;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(441, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 33);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "手工查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // cbHasPermission
            // 
            this.cbHasPermission.AutoSize = true;
            this.cbHasPermission.Location = new System.Drawing.Point(175, 37);
            this.cbHasPermission.Name = "cbHasPermission";
            this.cbHasPermission.Size = new System.Drawing.Size(156, 16);
            this.cbHasPermission.TabIndex = 11;
            this.cbHasPermission.Text = "";
            this.cbHasPermission.UseVisualStyleBackColor = true;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.lkDelete);
            this.pnlButton.Controls.Add(this.lkAdd);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(47, 519);
            this.pnlButton.TabIndex = 0;
            this.pnlButton.Visible = false;
            // 
            // lkDelete
            // 
            this.lkDelete.AutoSize = true;
            this.lkDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lkDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkDelete.Location = new System.Drawing.Point(1, 253);
            this.lkDelete.Name = "lkDelete";
            this.lkDelete.Size = new System.Drawing.Size(45, 12);
            this.lkDelete.TabIndex = 1;
            this.lkDelete.TabStop = true;
            this.lkDelete.Text = "删 除";
            // 
            // lkAdd
            // 
            this.lkAdd.AutoSize = true;
            this.lkAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lkAdd.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkAdd.Location = new System.Drawing.Point(1, 164);
            this.lkAdd.Name = "lkAdd";
            this.lkAdd.Size = new System.Drawing.Size(45, 12);
            this.lkAdd.TabIndex = 0;
            this.lkAdd.TabStop = true;
            this.lkAdd.Text = "添 加";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(370, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 519);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // gbCustomerData
            // 
            this.gbCustomerData.Controls.Add(this.grdPermission);
            this.gbCustomerData.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbCustomerData.Location = new System.Drawing.Point(0, 0);
            this.gbCustomerData.Margin = new System.Windows.Forms.Padding(5);
            this.gbCustomerData.Name = "gbCustomerData";
            this.gbCustomerData.Padding = new System.Windows.Forms.Padding(5);
            this.gbCustomerData.Size = new System.Drawing.Size(370, 519);
            this.gbCustomerData.TabIndex = 0;
            this.gbCustomerData.TabStop = false;
            this.gbCustomerData.Text = "";
            // 
            // grdPermission
            // 
            this.grdPermission.AllowUserToDeleteRows = false;
            this.grdPermission.AllowUserToOrderColumns = true;
            this.grdPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPermission.IncludeNCodeForbidden = false;
            this.grdPermission.Location = new System.Drawing.Point(5, 19);
            this.grdPermission.Name = "grdPermission";
            this.grdPermission.ReadOnly = true;
            this.grdPermission.RowTemplate.Height = 23;
            this.grdPermission.Size = new System.Drawing.Size(360, 495);
            this.grdPermission.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ckbHasAutoAddDepartmentRight);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.ckbHasAllDepartmentRight);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(969, 31);
            this.panel1.TabIndex = 0;
            // 
            // ckbHasAutoAddDepartmentRight
            // 
            this.ckbHasAutoAddDepartmentRight.Caption = "";
            this.ckbHasAutoAddDepartmentRight.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbHasAutoAddDepartmentRight.CaptionValidation = "";
            this.ckbHasAutoAddDepartmentRight.Checked = false;
            this.ckbHasAutoAddDepartmentRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHasAutoAddDepartmentRight.Location = new System.Drawing.Point(456, 6);
            this.ckbHasAutoAddDepartmentRight.Name = "ckbHasAutoAddDepartmentRight";
            this.ckbHasAutoAddDepartmentRight.ReadOnly = false;
            this.ckbHasAutoAddDepartmentRight.Size = new System.Drawing.Size(288, 22);
            this.ckbHasAutoAddDepartmentRight.TabIndex = 14;
            this.ckbHasAutoAddDepartmentRight.Text = "";
            this.ckbHasAutoAddDepartmentRight.Value4DB = ((object)(0));
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lblMessage.Location = new System.Drawing.Point(85, 19);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(215, 12);
            this.lblMessage.TabIndex = 12;
            this.lblMessage.Text = "超级管理员赋权时不允许选择部门！";
            this.lblMessage.Visible = false;
            // 
            // ckbHasAllDepartmentRight
            // 
            this.ckbHasAllDepartmentRight.Caption = "";
            this.ckbHasAllDepartmentRight.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbHasAllDepartmentRight.CaptionValidation = "";
            this.ckbHasAllDepartmentRight.Checked = false;
            this.ckbHasAllDepartmentRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHasAllDepartmentRight.Location = new System.Drawing.Point(3, 3);
            this.ckbHasAllDepartmentRight.Name = "ckbHasAllDepartmentRight";
            this.ckbHasAllDepartmentRight.ReadOnly = false;
            this.ckbHasAllDepartmentRight.Size = new System.Drawing.Size(399, 22);
            this.ckbHasAllDepartmentRight.TabIndex = 11;
            this.ckbHasAllDepartmentRight.Text = "";
            this.ckbHasAllDepartmentRight.Value4DB = ((object)(0));
            // 
            // txtEmpNCodeID
            // 
            this.txtEmpNCodeID.AlwaysPromptItemModel = false;
            this.txtEmpNCodeID.CaculateCanEdit = false;
            this.txtEmpNCodeID.CanBeEmpty = true;
            this.txtEmpNCodeID.Caption = "员工编码";
            this.txtEmpNCodeID.CaptionForeColor = System.Drawing.Color.Black;
            this.txtEmpNCodeID.CodeColumnName = "NCode";
            this.txtEmpNCodeID.FormatString = "";
            this.txtEmpNCodeID.fTVNCodeClassID = 9;
            this.txtEmpNCodeID.IDColumnName = "NCodeItemID";
            this.txtEmpNCodeID.IncludeNCodeForbidden = false;
            this.txtEmpNCodeID.Location = new System.Drawing.Point(14, 31);
            this.txtEmpNCodeID.Name = "txtEmpNCodeID";
            this.txtEmpNCodeID.NCodeClassID = 9;
            this.txtEmpNCodeID.PopupManageButtonVisible = true;
            this.txtEmpNCodeID.PromptBizObjID = 10011;
            this.txtEmpNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.MutiFunctional;
            this.txtEmpNCodeID.ResetInputPromptDataNextTime = false;
            this.txtEmpNCodeID.SelectionStart = 0;
            this.txtEmpNCodeID.ShowImageBox = false;
            this.txtEmpNCodeID.Size = new System.Drawing.Size(151, 23);
            this.txtEmpNCodeID.TabIndex = 13;
            this.txtEmpNCodeID.Text = "";
            this.txtEmpNCodeID.TextColumnName = "NCodeName";
            this.txtEmpNCodeID.TSEditorStyle = ZalveZa.Enums.EditorStyle.DefaultStyle;
            this.txtEmpNCodeID.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.TextAndIDPairValue;
            this.txtEmpNCodeID.WordWrap = true;
            // 
            // txtRegion
            // 
            this.txtRegion.AlwaysPromptItemModel = false;
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "部门";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.txtRegion.FormatString = "";
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(14, 3);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.MutiFunctional;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(151, 23);
            this.txtRegion.TabIndex = 10;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.DefaultStyle;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.TextAndIDPairValue;
            this.txtRegion.WordWrap = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AlwaysPromptItemModel = false;
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.txtCustomer.FormatString = "";
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(175, 3);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.MutiFunctional;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(233, 23);
            this.txtCustomer.TabIndex = 9;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.DefaultStyle;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.TextAndIDPairValue;
            this.txtCustomer.WordWrap = true;
            // 
            // DepartmentPermission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPermission);
            this.Name = "DepartmentPermission";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(981, 576);
            this.gbPermission.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAllCustomer)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.gbCustomerData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPermission)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
