/*
 * Shows a read-only grid inside a group box and drives it through a presentation query object.
 * InitSNFormulaQuery_Load must be called first: it stores the header ID, builds the request
 * parameters, creates the query, hooks its open-result event and opens it. The open-result handler
 * then supplies a result adapter that wraps the grid. SubmitSNFormula and QuerySNFormula reuse
 * that query and act only after a positive header ID has been stored.
 */
namespace ZalveZa.SM.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZalveZa.Controls;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    
    public partial class TSSNFormula : UserControl
    {
        /// <summary>
        /// Stays 0 until loading, so the submit and query methods do nothing before
        /// InitSNFormulaQuery_Load runs or when it is given an ID of 0 or less.
        /// </summary>
        private long m_BOMDoorHeaderID = 0;
        private IContainer components = null;
        private GroupBox gbSN;
        private TSDataGridViewExt grdSN;

        public TSSNFormula()
        {
            this.InitializeComponent();
        }

        public void InitSNFormulaQuery_Load(long lBOMDoorHeaderID)
        {
            this.m_BOMDoorHeaderID = lBOMDoorHeaderID;

            ZalveZa.BaseType.StringDict requestParamDict;
            requestParamDict = new ZalveZa.BaseType.StringDict();
            requestParamDict.Add("_BizObjID", "10116");
            requestParamDict.Add("_PageStatus", "_Add");
            requestParamDict.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());

            m_PresentationQuery = new ZalveZa.SM.Presentation.TSSNFormula_Query(requestParamDict, this.Controls);

            // Subscribed before OpenByConfig so the handler is in place when opening reports its
            // result.
            m_PresentationQuery.UIOpenResult += new UIOpenResultEventHandler(this.PresentationQuery_UIOpenResult);

            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                // The developer configuration menu is attached to the grid only when the
                // application setting allows it.
                m_PresentationQuery.CreateDevConfigMenu(new Control[] { this.grdSN });
            }

            m_PresentationQuery.OpenByConfig();
        }

        private void PresentationQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Query results go through this adapter into grdSN; any exception here is passed
                // to the shared error handler instead of propagating.
                this.resultPage = new TSSNFormula_Result(grdSN);
                e.ResultAdapter = this.resultPage;
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        public void SubmitSNFormula()
        {
            if (m_BOMDoorHeaderID > 0)
            {
                m_PresentationQuery.PerformAction("btnSaveAndCalculate");
            }
        }

        public void QuerySNFormula()
        {
            if (m_BOMDoorHeaderID > 0)
            {
                m_PresentationQuery.PerformQuery();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSN = new System.Windows.Forms.GroupBox();
            this.grdSN = new ZalveZa.Controls.TSDataGridViewExt();
            this.gbSN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSN)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSN
            // 
            this.gbSN.Controls.Add(this.grdSN);
            this.gbSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSN.Location = new System.Drawing.Point(0, 0);
            this.gbSN.Name = "gbSN";
            this.gbSN.Padding = new System.Windows.Forms.Padding(5);
            this.gbSN.Size = new System.Drawing.Size(307, 306);
            this.gbSN.TabIndex = 0;
            this.gbSN.TabStop = false;
            this.gbSN.Text = "标签公式";
            // 
            // grdSN
            // 
            this.grdSN.AllowUserToDeleteRows = false;
            this.grdSN.AllowUserToOrderColumns = true;
            this.grdSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSN.IncludeNCodeForbidden = false;
            this.grdSN.Location = new System.Drawing.Point(5, 19);
            this.grdSN.Name = "grdSN";
            this.grdSN.ReadOnly = true;
            this.grdSN.RowTemplate.Height = 23;
            this.grdSN.Size = new System.Drawing.Size(297, 282);
            this.grdSN.TabIndex = 2;
            // 
            // TSSNFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSN);
            this.Name = "TSSNFormula";
            this.Size = new System.Drawing.Size(307, 306);
            this.gbSN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSN)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
