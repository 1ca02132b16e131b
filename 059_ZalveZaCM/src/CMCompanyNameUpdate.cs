/*
 * Shows a small page for editing the company name, which is stored as a configuration value. The
 * constructor builds the controls, then reads the current value for the key CompanyName through a
 * stored-procedure call and puts it, trimmed, into the text editor. Clicking the save button sends
 * the trimmed text back under the same key through a separate synchronous call, passes the
 * returned error state on for handling and closes the page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    public class CMCompanyNameUpdate : UIPageBase
    {
        private ZalveZa.Controls.TSEditor txt_CompanyName;
        private Button btnsave;
        public CMCompanyNameUpdate()
        {
            // This must run before the lookup below, because it creates the editor that receives
            // the loaded value.
            InitializeComponent();
            DialogSizeAuto = true;
            this.PageTitle = "";

            #region 
            DataTable dtIN = new DataTable("IN");
            dtIN.Columns.Add("ConfigKey", typeof(string));
            DataRow drIN = dtIN.NewRow();
            drIN["ConfigKey"] ="CompanyName";
            dtIN.Rows.Add(drIN);
            dtIN.AcceptChanges();

            DataView dvOut = null;
            DataSet dsOut = null;
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009811, dtIN, ref dvOut, ref dsOut);
            // Only the first row of the first result table is read. When dsOut is null, the editor
            // keeps the empty text set in InitializeComponent.
            if (dsOut != null && dsOut.Tables[0].Rows.Count > 0)
            {
                // A DBNull @ConfigValue shows as an empty string instead of being converted with
                // ToString.
                txt_CompanyName.Text = dsOut.Tables[0].Rows[0]["@ConfigValue"] == DBNull.Value ? "" : dsOut.Tables[0].Rows[0]["@ConfigValue"].ToString().Trim();
            }
            else if (dsOut != null)
            {
                txt_CompanyName.Text = string.Empty;
            }
            #endregion
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // The ready event is raised only after the base preparation has run.
            OnPageReady(e);
        }

        private void InitializeComponent()
        {
            this.btnsave = new Button();
            this.txt_CompanyName = new ZalveZa.Controls.TSEditor();
            this.SuspendLayout();
            // 
            // btnsave
            //
            this.btnsave.Location = new System.Drawing.Point(74, 71);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(75, 23);
            this.btnsave.TabIndex = 2;
            this.btnsave.Text = "";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += btnsave_Click;
            //
            // txt_CompanyName
            // 			
            this.txt_CompanyName.AlwaysPromptItemModel = false;
            this.txt_CompanyName.Caption = "";
            this.txt_CompanyName.IncludeNCodeForbidden = false;
            this.txt_CompanyName.Location = new System.Drawing.Point(14, 31);
            this.txt_CompanyName.Name = "txt_CompanyName";
            this.txt_CompanyName.NCodeClassID = 0;
            this.txt_CompanyName.PromptBizObjID = 0;
            this.txt_CompanyName.ResetInputPromptDataNextTime = false;
            this.txt_CompanyName.SelectionStart = 0;
            this.txt_CompanyName.ShowImageBox = false;
            this.txt_CompanyName.Size = new System.Drawing.Size(217, 25);
            this.txt_CompanyName.TabIndex = 21;
            this.txt_CompanyName.Text = "";
            this.txt_CompanyName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.None;
            this.txt_CompanyName.WordWrap = true;
            // 
            // CMCompanyNameUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.txt_CompanyName);
            this.Controls.Add(this.btnsave);

            this.Name = "CMCompanyNameUpdate";
            this.Size = new System.Drawing.Size(252, 123);
            this.ResumeLayout(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception eee)
            {
                WinFunction.DealWithError(eee);
            }
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            try
            {
                string strCompanyName = txt_CompanyName.Text.Trim();
                DataTable dtIN = new DataTable("IN");
                // SessionID and LoginName are declared but never set, so they go out as DBNull,
                // and ConfigSort is fixed at 0.
                dtIN.Columns.Add("SessionID", typeof(Int64));
                dtIN.Columns.Add("LoginName", typeof(string));
                dtIN.Columns.Add("ConfigKey", typeof(string));
                dtIN.Columns.Add("ConfigValue", typeof(string));
                dtIN.Columns.Add("ConfigSort", typeof(Int16));

                DataRow drIN = dtIN.NewRow();
                drIN["ConfigKey"] = "CompanyName";
                drIN["ConfigValue"] = strCompanyName;
                drIN["ConfigSort"] = 0;
                dtIN.Rows.Add(drIN);
                dtIN.AcceptChanges();
                int intSessionID = 0;
                enDataProxyError enError = enDataProxyError.None;
                string strErrorTableName = "";
                int intErrorCode = 0;
                DataView dvOut = null;
                DataSet dsOut = null;
                WSSynCaller.Execute(1009800, dtIN, "", ref dvOut, ref dsOut, ref intSessionID, ref enError, ref strErrorTableName, ref intErrorCode);
                // The returned session ID, error value and error table name are handed to
                // ParseDBReturn before the page closes.
                WinFunction.ParseDBReturn(intSessionID, enError, strErrorTableName);

                this.Close();
            }
            catch (Exception eee)
            {
                // If anything before Close throws, the error is handled here and the page stays
                // open, so the user can try again.
                WinFunction.DealWithError(eee);
            }
        }
    }
}
