/*
 * Dialog that copies an item under a new distinguishing name. The Save handler packs the source
 * item ID, the entered text and the copy type into a one-row DataTable and passes it to ExecuteSP.
 * It then reads the new item ID from the first result row, raises CopyItemEventHandle with it and
 * closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.SM.Args;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{ 
	public class frmMultiCopyItemCodeName : UIPageBase
	{
		#region Events
		public event CopyItemEventHandle CopyItemEventHandle;
		#endregion

        /// <summary>
        /// Source item ID and copy type, fixed by the constructor and sent unchanged with each
        /// save.
        /// </summary>
        long OldNCodeItemID = 0;
        int _CopyType = 0;
		
		#region Constructors
		public frmMultiCopyItemCodeName(long NCodeItemID, int CopyType)
		{
			InitializeComponent();

            OldNCodeItemID = NCodeItemID;
            _CopyType = CopyType;
		}
		#endregion

        #region Event Handlers
        private void btnSave_Click(object sender, EventArgs e)
        {
            // TrimEnd with an empty array strips trailing whitespace, so input made only of spaces
            // counts as empty below.
            string inPara = this.txtItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]);
            CopyItemArgs args;

            try
            {
                if (inPara == "")
                {
                    WinFunction.ShowNormalMessage("请输入字符串以区分新旧产品");
                    return;
                }

                DataTable dtPlusName = new DataTable();
                dtPlusName.Columns.Add("OldNCodeItemID", typeof(long));
                // This column is left unset (DBNull) in the row; the new ID comes back through the
                // result set instead.
                dtPlusName.Columns.Add("NewItemNCodeID", typeof(long));
                dtPlusName.Columns.Add("PlusName", typeof(string));
                dtPlusName.Columns.Add("CopyType", typeof(int));

                DataRow drPlusName = dtPlusName.NewRow();

                drPlusName["OldNCodeItemID"] = OldNCodeItemID;
                drPlusName["PlusName"] = this.txtItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]);
                drPlusName["CopyType"]=_CopyType;

                dtPlusName.Rows.Add(drPlusName);
                dtPlusName.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001807, dtPlusName, ref dv, ref ds);

                // A missing result table or row throws here and is caught below, so no event is
                // raised and the dialog stays open.
                DataRow row = ds.Tables[0].Rows[0];

                args = new CopyItemArgs(Convert.ToInt64(row["@NewItemNCodeID"]));
                // The null check covers the case where nothing has subscribed to the event.
                if (CopyItemEventHandle != null)
                {
                    CopyItemEventHandle(this, args);
                }
                // Closing comes after the event so handlers receive the new ID first.
                Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }
        #endregion

        #region Methods
        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs args = new UIReadyEventArgs();
            // The page reports itself ready right after the base pre-show step.
            OnPageReady(args);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private System.ComponentModel.IContainer components;
        TSEditor txtItemNCodeName;
        Button btnSave;
        Button btnCancel;
		
		#region Methods
		
		/// <summary>
		/// The button texts and page title are set to empty strings here.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(27, 24);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 0;
            this.txtItemNCodeName.PromptBizObjID = 0;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(287, 25);
            this.txtItemNCodeName.TabIndex = 22;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NCode;
            this.txtItemNCodeName.WordWrap = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(45, 71);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 23;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(215, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmMultiCopyItemCodeName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtItemNCodeName);
            this.DialogSizeAuto = true;
            this.Name = "frmMultiCopyItemCodeName";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(339, 114);
            this.ResumeLayout(false);

		}
		#endregion

   
	}
}
