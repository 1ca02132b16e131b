/*
 * Shows a small dialog that copies an existing BOM door formula, under a new code and name, into a
 * project. The project ID given to the constructor sets the mode: zero shows a project drop-down
 * so the user can pick the target, and any other value hides the drop-down and uses that project.
 * SetControlsLayout runs once, in the constructor, so the mode stays fixed for the dialog's life.
 * The OK handler checks the input, sends one row to a server procedure, raises AfterCopyFormula
 * and closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.AdjustPriceProject
{
    public class frmCopyBOMDoorFormula : UIPageBase
    {
        /// <summary>
        /// ID of the formula being copied; it is sent unchanged as SourceBOMDoorFormulaID.
        /// </summary>
        private long lSourceBOMDoorFormulaID;
        /// <summary>
        /// Raised only after the procedure call returns without throwing, with the OK button as
        /// sender.
        /// </summary>
        public event EventHandler AfterCopyFormula;
        /// <summary>
        /// Serves as the mode flag read by SetControlsLayout and as the target project sent on OK;
        /// in apply mode it starts at zero and follows the drop-down selection.
        /// </summary>
        private long lProjectID;

        private System.ComponentModel.IContainer components = null;
        private TSEditor txtFormulaCode;
        private TSEditor txtFormulaName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCanel;
        private TSEditor ddProjectID;

        public frmCopyBOMDoorFormula(long lProjectID, long lBOMDoorFormulaID ,string strFormulaCode, string strFormulaName)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //加载应用到工程
            ddProjectID.ListColumns.Clear();
            ddProjectID.ListColumns.Add("ProjectName");
            this.lProjectID = lProjectID;
            // Must come after the lProjectID assignment, because the layout reads that field to
            // choose the mode.
            SetControlsLayout();
            lSourceBOMDoorFormulaID = lBOMDoorFormulaID;
            //加载方案编码
            txtFormulaCode.Text = strFormulaCode;
            //加载方案名称
            txtFormulaName.Text = strFormulaName;

            btnOK.Click += new EventHandler(btnOK_Click);
            btnCanel.Click += new EventHandler(btnCanel_Click);
            ddProjectID.SelectedIndexChanged += new EventHandler(ProjectIDValueChanged);
        }

        /// <summary>
        /// 重新排列控件的位置
        /// </summary>
        private void SetControlsLayout()
        {
            // Zero means no target was passed in, so the drop-down stays visible for the user to
            // choose one.
            if (lProjectID == 0)
            {
                btnOK.Text = "应用";
                this.PageTitle = "应用公式块";
            }
            else
            {
                // With the drop-down hidden, each remaining control and the page move up 30
                // pixels; for example, the code editor goes from y 37 to 7 and the height from 144
                // to 114.
                ddProjectID.Visible = false;
                txtFormulaCode.Location = new System.Drawing.Point(txtFormulaCode.Location.X, txtFormulaCode.Location.Y - 30);
                txtFormulaName.Location = new System.Drawing.Point(txtFormulaName.Location.X, txtFormulaName.Location.Y - 30);
                btnOK.Location = new System.Drawing.Point(btnOK.Location.X, btnOK.Location.Y - 30);
                btnCanel.Location = new System.Drawing.Point(btnCanel.Location.X, btnCanel.Location.Y - 30);
                btnOK.Text = "复制";
                this.PageTitle = "复制公式块";
                this.Height = this.Height - 30;
            }
        }

        /// <summary>
        /// 选择了工程项目后,记录所选的工程项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProjectIDValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A cleared selection yields DBNull, which maps to zero, so btnOK_Click then asks
                // for a project again.
                lProjectID = ddProjectID.Value4DB == System.DBNull.Value ? 0 : (long)Convert.ToInt64(ddProjectID.Value4DB);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCanel_Click(object sender, EventArgs e)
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dt = null;
            DataRow dr = null;
            DataView dvReturn = null;
            DataSet dsRerultData = null;
            try
            {
                // The checks run in order: project, code, name. The first failure shows a message,
                // focuses that control and leaves the dialog open.
                if (lProjectID == 0)
                {
                    WinFunction.ShowNormalMessage("请选择要应用到的方案");
                    this.ddProjectID.Focus();
                    return;
                }
                // An empty char array makes TrimEnd strip trailing white space, so a code made
                // only of spaces counts as empty.
                if (txtFormulaCode.Text.TrimEnd(new char[] { }) == "")
                {
                    WinFunction.ShowNormalMessage("编码不能为空");
                    this.txtFormulaCode.Focus();
                    return;
                }
                if (txtFormulaName.Text.TrimEnd(new char[] { }) == "")
                {
                    WinFunction.ShowNormalMessage("名称不能为空");
                    this.txtFormulaName.Focus();
                    return;
                }
                // BOMDoorFormulaID is declared but left unset in the row, so it reaches the
                // procedure as null.
                dt = new DataTable();
                dt.Columns.Add("BOMDoorFormulaID", typeof(long));
                dt.Columns.Add("SourceBOMDoorFormulaID", typeof(long));
                dt.Columns.Add("FormulaCode", typeof(string));
                dt.Columns.Add("FormulaName", typeof(string));
                dt.Columns.Add("ProjectID", typeof(long));
                dr = dt.NewRow();
                dr["SourceBOMDoorFormulaID"] = lSourceBOMDoorFormulaID;
                dr["FormulaCode"] = this.txtFormulaCode.Text.TrimEnd(new char[] { });
                dr["FormulaName"] = this.txtFormulaName.Text.TrimEnd(new char[] { });
                dr["ProjectID"] = lProjectID;
                dt.Rows.Add(dr);
                // If this call throws, the catch reports the error and the dialog stays open
                // without raising the event.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106004, dt, ref dvReturn, ref dsRerultData);
                if (AfterCopyFormula != null)
                    AfterCopyFormula(sender, e);
                WinFunction.ShowNormalMessage("成功");
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 显示窗口前处理，加载数据前执行
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Signals readiness at once, without loading any data first.
            OnPageReady(new UIReadyEventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtFormulaCode = new TSEditor();
            this.txtFormulaName = new TSEditor();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCanel = new System.Windows.Forms.Button();
            this.ddProjectID = new TSEditor();
            this.SuspendLayout();
            // 
            // txtFormulaCode
            // 
            this.txtFormulaCode.CanBeEmpty = true;
            this.txtFormulaCode.Caption = "编码";
            this.txtFormulaCode.IncludeNCodeForbidden = false;
            this.txtFormulaCode.Location = new System.Drawing.Point(30, 37);
            this.txtFormulaCode.Name = "txtFormulaCode";
            this.txtFormulaCode.NCodeClassID = 0;
            this.txtFormulaCode.PromptBizObjID = 0;
            this.txtFormulaCode.ResetInputPromptDataNextTime = false;
            this.txtFormulaCode.SelectionStart = 0;
            this.txtFormulaCode.ShowImageBox = false;
            this.txtFormulaCode.Size = new System.Drawing.Size(160, 25);
            this.txtFormulaCode.TabIndex = 1;
            this.txtFormulaCode.Text = "";
            this.txtFormulaCode.ValueMember = enTSTextBoxMemberType.Text;
            this.txtFormulaCode.WordWrap = true;
            // 
            // txtFormulaName
            // 
            this.txtFormulaName.CanBeEmpty = true;
            this.txtFormulaName.Caption = "名称";
            this.txtFormulaName.IncludeNCodeForbidden = false;
            this.txtFormulaName.Location = new System.Drawing.Point(30, 68);
            this.txtFormulaName.Name = "txtFormulaName";
            this.txtFormulaName.NCodeClassID = 0;
            this.txtFormulaName.PromptBizObjID = 0;
            this.txtFormulaName.ResetInputPromptDataNextTime = false;
            this.txtFormulaName.SelectionStart = 0;
            this.txtFormulaName.ShowImageBox = false;
            this.txtFormulaName.Size = new System.Drawing.Size(160, 25);
            this.txtFormulaName.TabIndex = 2;
            this.txtFormulaName.Text = "";
            this.txtFormulaName.ValueMember = enTSTextBoxMemberType.Text;
            this.txtFormulaName.WordWrap = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(21, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCanel
            // 
            this.btnCanel.Location = new System.Drawing.Point(131, 104);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 23);
            this.btnCanel.TabIndex = 4;
            this.btnCanel.Text = "取消";
            this.btnCanel.UseVisualStyleBackColor = true;
            // 
            // ddProjectID
            // 
            this.ddProjectID.CanBeEmpty = true;
            this.ddProjectID.Caption = "方案";
            this.ddProjectID.CodeColumnName = "ProjectName";
            this.ddProjectID.IDColumnName = "ProjectID";
            this.ddProjectID.IncludeNCodeForbidden = false;
            this.ddProjectID.Location = new System.Drawing.Point(30, 6);
            this.ddProjectID.Name = "ddProjectID";
            this.ddProjectID.NCodeClassID = 0;
            this.ddProjectID.PromptBizObjID = 11058;
            this.ddProjectID.PromptButtonType = enPromptButtonType.DropDown;
            this.ddProjectID.ResetInputPromptDataNextTime = false;
            this.ddProjectID.SelectionStart = 0;
            this.ddProjectID.ShowImageBox = false;
            this.ddProjectID.Size = new System.Drawing.Size(160, 25);
            this.ddProjectID.TabIndex = 0;
            this.ddProjectID.Text = "";
            this.ddProjectID.TextColumnName = "ProjectName";
            this.ddProjectID.WordWrap = true;
            // 
            // frmCopyBOMDoorFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ddProjectID);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtFormulaName);
            this.Controls.Add(this.txtFormulaCode);
            this.DialogSizeAuto = true;
            this.Name = "frmCopyBOMDoorFormula";
            this.Size = new System.Drawing.Size(226, 144);
            this.ResumeLayout(false);
        }
    }
}
