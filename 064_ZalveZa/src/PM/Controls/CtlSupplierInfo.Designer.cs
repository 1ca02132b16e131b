using System.Windows.Forms;
namespace ZalveZa.PM.Controls
{
	partial class CtlSupplierInfo
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
			
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblSupplierName = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblPhoneCall = new System.Windows.Forms.Label();
			this.pnlAmounts = new System.Windows.Forms.Panel();
			this.lnkBoard = new LinkLableDropDown(this.components);
			this.lnkFitting = new LinkLableDropDown(this.components);
			this.lnkGlass = new LinkLableDropDown(this.components);
			this.lnkMeterial = new LinkLableDropDown(this.components);
			this.lblBoardBillNum = new System.Windows.Forms.Label();
			this.lblFittingBillNum = new System.Windows.Forms.Label();
			this.lblGlassBillNum = new System.Windows.Forms.Label();
			this.lblMeterialBillNum = new System.Windows.Forms.Label();
			this.lblTotalBillNum = new System.Windows.Forms.Label();
			this.pnlAmounts.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSupplierName
			// 
			this.lblSupplierName.AutoSize = true;
			this.lblSupplierName.Location = new System.Drawing.Point(12, 7);
			this.lblSupplierName.Name = "lblSupplierName";
			this.lblSupplierName.Size = new System.Drawing.Size(77, 12);
			this.lblSupplierName.TabIndex = 0;
			this.lblSupplierName.Text = "";
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(12, 34);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(77, 12);
			this.lblAddress.TabIndex = 1;
			this.lblAddress.Text = "";
			// 
			// lblPhoneCall
			// 
			this.lblPhoneCall.AutoSize = true;
			this.lblPhoneCall.Location = new System.Drawing.Point(12, 61);
			this.lblPhoneCall.Name = "lblPhoneCall";
			this.lblPhoneCall.Size = new System.Drawing.Size(65, 12);
			this.lblPhoneCall.TabIndex = 2;
			this.lblPhoneCall.Text = "";
			// 
			// pnlAmounts
			// 
			this.pnlAmounts.Controls.Add(this.lnkBoard);
			this.pnlAmounts.Controls.Add(this.lnkFitting);
			this.pnlAmounts.Controls.Add(this.lnkGlass);
			this.pnlAmounts.Controls.Add(this.lnkMeterial);
			this.pnlAmounts.Controls.Add(this.lblBoardBillNum);
			this.pnlAmounts.Controls.Add(this.lblFittingBillNum);
			this.pnlAmounts.Controls.Add(this.lblGlassBillNum);
			this.pnlAmounts.Controls.Add(this.lblMeterialBillNum);
			this.pnlAmounts.Controls.Add(this.lblTotalBillNum);
			this.pnlAmounts.Location = new System.Drawing.Point(0, 76);
			this.pnlAmounts.Name = "pnlAmounts";
			this.pnlAmounts.Size = new System.Drawing.Size(205, 134);
			this.pnlAmounts.TabIndex = 12;
			this.pnlAmounts.Visible = false;
			// 
			// lnkBoard
			// 
			this.lnkBoard.Location = new System.Drawing.Point(149, 109);
			this.lnkBoard.Name = "lnkBoard";
			this.lnkBoard.Size = new System.Drawing.Size(39, 12);
			this.lnkBoard.TabIndex = 20;
			this.lnkBoard.TabStop = true;
			this.lnkBoard.Text = "";
			// 
			// lnkFitting
			// 
			this.lnkFitting.Location = new System.Drawing.Point(149, 87);
			this.lnkFitting.Name = "lnkFitting";
			this.lnkFitting.Size = new System.Drawing.Size(39, 12);
			this.lnkFitting.TabIndex = 19;
			this.lnkFitting.TabStop = true;
			this.lnkFitting.Text = "";
			// 
			// lnkGlass
			// 
			this.lnkGlass.Location = new System.Drawing.Point(149, 63);
			this.lnkGlass.Name = "lnkGlass";
			this.lnkGlass.Size = new System.Drawing.Size(39, 12);
			this.lnkGlass.TabIndex = 18;
			this.lnkGlass.TabStop = true;
			this.lnkGlass.Text = "";
			// 
			// lnkMeterial
			// 
			this.lnkMeterial.Location = new System.Drawing.Point(149, 40);
			this.lnkMeterial.Name = "lnkMeterial";
			this.lnkMeterial.Size = new System.Drawing.Size(39, 12);
			this.lnkMeterial.TabIndex = 17;
			this.lnkMeterial.TabStop = true;
			this.lnkMeterial.Text = "";
			// 
			// lblBoardBillNum
			// 
			this.lblBoardBillNum.AutoSize = true;
			this.lblBoardBillNum.Location = new System.Drawing.Point(13, 109);
			this.lblBoardBillNum.Name = "lblBoardBillNum";
			this.lblBoardBillNum.Size = new System.Drawing.Size(101, 12);
			this.lblBoardBillNum.TabIndex = 16;
			this.lblBoardBillNum.Text = "";
			// 
			// lblFittingBillNum
			// 
			this.lblFittingBillNum.AutoSize = true;
			this.lblFittingBillNum.Location = new System.Drawing.Point(13, 87);
			this.lblFittingBillNum.Name = "lblFittingBillNum";
			this.lblFittingBillNum.Size = new System.Drawing.Size(101, 12);
			this.lblFittingBillNum.TabIndex = 15;
			this.lblFittingBillNum.Text = "";
			// 
			// lblGlassBillNum
			// 
			this.lblGlassBillNum.AutoSize = true;
			this.lblGlassBillNum.Location = new System.Drawing.Point(13, 63);
			this.lblGlassBillNum.Name = "lblGlassBillNum";
			this.lblGlassBillNum.Size = new System.Drawing.Size(101, 12);
			this.lblGlassBillNum.TabIndex = 14;
			this.lblGlassBillNum.Text = "";
			// 
			// lblMeterialBillNum
			// 
			this.lblMeterialBillNum.AutoSize = true;
			this.lblMeterialBillNum.Location = new System.Drawing.Point(13, 40);
			this.lblMeterialBillNum.Name = "lblMeterialBillNum";
			this.lblMeterialBillNum.Size = new System.Drawing.Size(101, 12);
			this.lblMeterialBillNum.TabIndex = 13;
			this.lblMeterialBillNum.Text = "";
			// 
			// lblTotalBillNum
			// 
			this.lblTotalBillNum.AutoSize = true;
			this.lblTotalBillNum.Location = new System.Drawing.Point(13, 13);
			this.lblTotalBillNum.Name = "lblTotalBillNum";
			this.lblTotalBillNum.Size = new System.Drawing.Size(77, 12);
			this.lblTotalBillNum.TabIndex = 12;
			this.lblTotalBillNum.Text = "";
			// 
			// CtlSupplierInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlAmounts);
			this.Controls.Add(this.lblPhoneCall);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblSupplierName);
			this.Name = "CtlSupplierInfo";
			this.Size = new System.Drawing.Size(205, 210);
			this.pnlAmounts.ResumeLayout(false);
			this.pnlAmounts.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label lblSupplierName;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblPhoneCall;
		private System.Windows.Forms.Panel pnlAmounts;
		private LinkLableDropDown lnkFitting;
		private LinkLableDropDown lnkGlass;
		private LinkLableDropDown lnkBoard;
		private LinkLableDropDown lnkMeterial;
		private System.Windows.Forms.Label lblMeterialBillNum;
		private System.Windows.Forms.Label lblBoardBillNum;
		private System.Windows.Forms.Label lblGlassBillNum;
		private System.Windows.Forms.Label lblFittingBillNum;
		private System.Windows.Forms.Label lblTotalBillNum;
	}
}
