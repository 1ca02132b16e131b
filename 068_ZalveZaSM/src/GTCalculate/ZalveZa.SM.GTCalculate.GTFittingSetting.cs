/*
 * Sets up a page holding a read-only fitting grid with submit and cancel buttons, configured
 * through a PresentationQueryPerm object. The constructor lays out the controls first and then
 * opens the query. The query's open-result callback wraps the grid in a result adapter and hands
 * it back. PreShowPage later signals that the page is ready.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;


namespace ZalveZa.SM.GTCalculate
{
    /// <summary>
    /// GT计算配件设置
    /// </summary>
    public class GTFittingSetting : UIPageBase
    {
        #region 成员变量

        /// <summary>
        /// Adapter bound to the grid, created in the open-result handler and handed back to the
        /// query; null until that handler runs.
        /// </summary>
        private ItemAttribQueryPage_PermResult m_MainAdapterResult;
        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.TSDataGridViewExt fittingSet;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;

        #endregion

        public GTFittingSetting()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the dev-config menu and the result handler
            // both use fittingSet, which is null before then.
            InitPresentation();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs e = new ZalveZa.BaseType.UIReadyEventArgs();
            // Raised with empty event args only after the base pre-show handling has finished.
            OnPageReady(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // Errors while closing go to the shared error handler rather than escaping the
                // click event.
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
        }

        private void InitPresentation()
        {
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", "1011300");
            dict.Add("_PageStatus", "_Add");
            // The query receives the business-object and page-status keys along with the page's
            // own control collection.
            ZalveZa.Presentation.PresentationQueryPerm m_PresentationQuery = new ZalveZa.Presentation.PresentationQueryPerm(dict, Controls);
            // Subscribed before OpenByConfig so the handler is already attached when the query
            // reports its open result.
            m_PresentationQuery.UIOpenResult += new UIOpenResultEventHandler(m_PresentationQuery_UIOpenResult);
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                // The dev-config menu is offered only for the grid, and only when the application
                // setting allows it.
                m_PresentationQuery.CreateDevConfigMenu(new System.Windows.Forms.Control[] { fittingSet });
            }
            m_PresentationQuery.OpenByConfig();
        }

        private void m_PresentationQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each time the event fires, a new adapter replaces the stored one.
                m_MainAdapterResult = new ItemAttribQueryPage_PermResult(fittingSet);
                e.ResultAdapter = m_MainAdapterResult;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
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
            this.fittingSet = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fittingSet)).BeginInit();
            this.SuspendLayout();
            // 
            // fittingSet
            // 
            this.fittingSet.AllowUserToDeleteRows = false;
            this.fittingSet.AllowUserToOrderColumns = true;
            this.fittingSet.IncludeNCodeForbidden = false;
            this.fittingSet.Location = new System.Drawing.Point(3, 3);
            this.fittingSet.Name = "grdFitting";
            this.fittingSet.ReadOnly = true;
            this.fittingSet.RowTemplate.Height = 23;
            this.fittingSet.Size = new System.Drawing.Size(374, 204);
            this.fittingSet.TabIndex = 2;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(199, 213);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 3;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(289, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GTFittingSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.fittingSet);
            this.Name = "GTFittingSetting";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(380, 245);
            ((System.ComponentModel.ISupportInitialize)(this.fittingSet)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
