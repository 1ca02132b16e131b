/*
 * Dialog that asks for a color project name and saves it, together with three strings supplied by
 * the caller, through a synchronous remote call. The constructor stores the strings and wires both
 * buttons. Save trims the input, packs one parameter row, calls WSSynCaller.Execute and, on
 * success, keeps the returned project ID and closes. Callers read bSave, ColorProject and
 * OOCCProjectID once the form has closed, and Cancel closes with bSave false.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.Data;
using ZalveZa.UIControl;
using ZalveZa.Helper;

namespace ZalveZa.PT
{
    public partial class frmPTOuterOrderColorConfigProjectName : TSForm
    {
        /// <summary>
        /// Set true only after a successful save; it stays false on cancel, on validation failure
        /// or when the call reports an error.
        /// </summary>
        public bool bSave;
        private string NCodeItemID;
        private string ColorName;
        private string ShowSeq;
        private string ccp;
        private string oooProjectID;

        private IContainer components;
        private Label label1;
        private TextBox txtColorProject;
        private Button btnSave;
        private Button btnCancel;

        public frmPTOuterOrderColorConfigProjectName(string NCodeItemIDStr , string ColorNameStr , string ShowSeqStr)
        {
            // Both start empty so the two properties never return null, even when the dialog is
            // cancelled.
            ccp = "";
            oooProjectID = "";
            PrepareForm(this);
            InitializeComponent();
            this.CenterToScreen();
            NCodeItemID = NCodeItemIDStr;
            ColorName = ColorNameStr;
            ShowSeq = ShowSeqStr;
            this.btnSave.Click += new EventHandler(btnSave_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        /// <summary>
        /// Holds the trimmed text the user entered; it is set on every Save attempt, including one
        /// that then fails.
        /// </summary>
        internal string ColorProject
        {
            get { return ccp; }
        }

        internal string OOCCProjectID
        {
            get { return oooProjectID; }
        }


        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
                bSave = false;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // TrimEnd removes only trailing whitespace, so "  A  " becomes "  A", and an
                // all-blank entry becomes empty and is rejected below.
                ccp = txtColorProject.Text.TrimEnd();

                if (ccp == "")
                {
                    WinFunction.ShowNormalMessage("请输入方案名称！");
                    
                    return;
                }
                Int32 iCode = 0;
                enDataProxyError em = enDataProxyError.None;
                string sErrMsg = "";
                int vIgnoreErrorCount = 0;


                DataView resultDV = null;
                DataSet resultDS = null;

                int _BillTypeId = 2003301;
                DataTable dtParam = new DataTable("IN");
                dtParam.Columns.Add("SessionID", typeof(Int64));
                dtParam.Columns.Add("OOCCProjectID", typeof(Int64));
                dtParam.Columns.Add("ColorProject", typeof(string));
                dtParam.Columns.Add("NCodeItemIDStr", typeof(string));
                dtParam.Columns.Add("ColorNameStr", typeof(string));
                dtParam.Columns.Add("ShowSeqStr", typeof(string));

                // OOCCProjectID is never assigned, so the row sends DBNull for it.
                DataRow drParam = dtParam.NewRow();
                drParam["SessionID"] = Settings.SessionID;
                drParam["ColorProject"] = ccp;
                drParam["NCodeItemIDStr"] = NCodeItemID;
                drParam["ColorNameStr"] = ColorName;
                drParam["ShowSeqStr"] = ShowSeq;

                dtParam.Rows.Add(drParam);
                dtParam.AcceptChanges();
                
                ZalveZa.Data.WSSynCaller.Execute(_BillTypeId, dtParam, "", ref resultDV, ref resultDS, ref iCode, ref em, ref sErrMsg, ref vIgnoreErrorCount);
                WinFunction.ParseDBReturn(iCode, em, sErrMsg);
                // Any one of a nonzero code, an error enum value or a non-empty message counts as
                // failure, and the dialog then stays open for another try.
                if (iCode != 0
                    || em != enDataProxyError.None
                    || sErrMsg != "")
                {
                    WinFunction.ShowErrorMessage(sErrMsg);
                    bSave = false;
                    return;
                }
                // When no rows come back, oooProjectID keeps its previous value, which is empty on
                // a first save.
                if (resultDV.Count > 0)
                {
                    this.oooProjectID = resultDV[0]["@OOCCProjectID"].ToString().TrimEnd();
                }
                this.Close();
                bSave = true;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout only; the click handlers are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtColorProject = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(137, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // txtColorProject
            // 
            this.txtColorProject.Location = new Point(15, 28);
            this.txtColorProject.Name = "txtColorProject";
            this.txtColorProject.Size = new Size(328, 21);
            this.txtColorProject.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(172, 64);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(268, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmPTOuterOrderColorConfigProjectName
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(355, 99);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtColorProject);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPTOuterOrderColorConfigProjectName";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
