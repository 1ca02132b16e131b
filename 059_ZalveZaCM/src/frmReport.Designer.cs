using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.CM.Controls;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.CM
{
	partial class frmReport
	{
           

         public	event EventHandler OnEnterReportTemplateFactory;

		void tsceReports_OnEnterReportTemplateFactory(object sender, EventArgs e)
		{
			try
			{
                object page = RequestPage.GetPageByURLParams(new string[] { 46003.ToString() });
                CMReportTemplateFactory_b ctrl = (CMReportTemplateFactory_b)page;

                ctrl.OnBackTOSaleOrder += new EventHandler(ctrl_OnBackTOSaleOrder);


                Control controlCtrl = page as Control; 
                controlCtrl.Dock = DockStyle.Fill;				
                this.pnlMain.Controls.Add(controlCtrl);
                this.tsceReports.Visible=false;
            }
			catch(Exception err)
			{	
                WinFunction.DealWithError(err);
			}
		}

		void ctrl_OnBackTOSaleOrder(object sender, EventArgs e)
		{
			try
			{
				this.pnlMain.Controls.RemoveAt(1);
				this.tsceReports.Visible = true;
				tsceReports.LoadReportTemplate();
			}
			catch (Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}

    
		public override void PreShowPage()
		{
			UIReadyEventArgs e;	
			base.PreShowPage();
			e = new UIReadyEventArgs();
			OnPageReady(e);
		}


        public void SetCurrentInvoice(long mlInvoiceNo)
        {
            tsceReports.SetCurrentInvoice(mlInvoiceNo);
        }

        public void SetCurrentRows(List<System.Data.DataRow> drCurrents)
        {
            tsceReports.SetCurrentRows(drCurrents);
        }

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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(726, 677);
            this.pnlMain.TabIndex = 1;
            // 
            // frmReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "frmReport";
            this.Size = new System.Drawing.Size(726, 677);
            this.ResumeLayout(false);

		}
		#endregion

        private IContainer components = null;

        private Panel pnlMain;



	}
}
