/*
 * Dialog page that takes a name, trims trailing whitespace from it and refuses it when blank.
 * Otherwise it sends a one-row "IN" table holding the session ID, login name and name to
 * WSSynCaller.Execute, then closes. The ID read from the first result row is kept and exposed
 * through NCodeClassID, so the caller can read it after the dialog closes. Any exception from the
 * call goes to WinFunction.DealWithError and leaves the dialog open.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;
namespace ZalveZa.CM.Controls
{
	public partial class TSAddNCodeClassName_d : UIPageBase
	{
		/// <summary>
		/// Stays 0 unless AddNCodeClass gets back at least one result row.
		/// </summary>
		private int ncodeClassId;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		public TSAddNCodeClassName_d(String strBOMParmName)
		{
			lmk(this);
			InitializeComponent();
			txtName.Text = strBOMParmName;
			DialogSizeAuto = true;
		}
		public int NCodeClassID
		{
			get
			{
				return ncodeClassId;
			}
		}
		public override void PreShowPage()
		{
			UIReadyEventArgs args = null;
			base.PreShowPage();
			args = new UIReadyEventArgs();
			OnPageReady(args);
		}
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty char array makes TrimEnd strip trailing whitespace, so a name of only
				// spaces trims to "" and is rejected here.
				if (txtName.Text.TrimEnd(new Char[] { }) == "")
				{
					WinFunction.ShowNormalMessage("名称不能为空！");
					return;
				}
				AddNCodeClass(txtName.Text.TrimEnd(new Char[] { }));
				// Reached only if AddNCodeClass did not throw, so a failed add keeps the dialog
				// open for another try.
				Close();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		private void AddNCodeClass(string name)
		{
			DataTable table = new DataTable("IN");
			table.Columns.Add("SessionID", typeof(long));
			table.Columns.Add("LoginName", typeof(string));
			// This column is never filled in the row and stays DBNull; the new ID comes back in
			// the result set instead.
			table.Columns.Add("NCodeClassID", typeof(long));
			table.Columns.Add("NCodeClassName", typeof(string));
			table.Columns.Add("ShowType", typeof(int));
			DataRow row = table.NewRow();
			row["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
			row["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
			row["NCodeClassName"] = name;
			row["ShowType"] = 90;
			table.Rows.Add(row);
			table.AcceptChanges();
			int returnValue = 0;
			CYSAREX.Data.Contants.enDataProxyError dpError;
			string message = "";
			int outValue = 0;
			dpError = CYSAREX.Data.Contants.enDataProxyError.None;
			System.Data.DataView view = null;
			System.Data.DataSet ds = null;
			ZalveZa.Data.WSSynCaller.Execute(1001708,
table, "", ref view, ref ds, ref returnValue, ref dpError, ref message, ref outValue);
			WinFunction.ParseDBReturn(returnValue, dpError, message);
			if (ds != null)
			{
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					// The result column name carries an "@" prefix. A non-numeric value makes
					// Convert.ToInt32 throw FormatException, which btnOK_Click catches.
					ncodeClassId = Convert.ToInt32(
ds.Tables[0].Rows[0]["@NCodeClassID"].ToString().TrimEnd(new Char[] { }));
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			txtName = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			btnCancel.Location = new System.Drawing.Point(231, 53);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(54, 23);
			btnCancel.TabIndex = 12;
			btnCancel.Text = "";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			btnOK.Location = new System.Drawing.Point(151, 53);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(74, 23);
			btnOK.TabIndex = 11;
			btnOK.Text = "";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			txtName.Location = new System.Drawing.Point(66, 18);
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(219, 21);
			txtName.TabIndex = 10;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(19, 21);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 12);
			label1.TabIndex = 9;
			label1.Text = "";
			this.AutoScaleDimensions = new System.Drawing.SizeF((float)6, (float)12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.Controls.Add(txtName);
			this.Controls.Add(label1);
			this.Name = "TSAddNCodeClassName_d";
			this.PageTitle = "";
			this.Size = new System.Drawing.Size(323, 90);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
