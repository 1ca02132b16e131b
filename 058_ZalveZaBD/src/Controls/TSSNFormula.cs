/*
 * Windows Forms control that shows a read-only grid driven by a query page for one door BOM
 * header. InitSNFormulaQuery_Load must run first: it stores the header id, passes it with fixed
 * page fields to the query, subscribes to its open-result event and opens it. The handler then
 * hands the query a result adapter that wraps the grid. Submit and query calls do nothing until a
 * positive id is stored.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BD.Adapter;
using ZalveZa.Controls;
using ZalveZa.Presentation;
namespace ZalveZa.BD.Controls
{
    public partial class TSSNFormula : UserControl
    {
        /// <summary>
        /// Stays 0 until InitSNFormulaQuery_Load runs, so the guards below skip work on an
        /// uninitialized control.
        /// </summary>
        long lBOMDoorHeaderID=0;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxSNFormula;
        private TSDataGridViewExt ts_SNFormula;

        public TSSNFormula(): base()
        {
            InitializeComponent();
        }

        public void InitSNFormulaQuery_Load(long lBOMDoorHeaderID)
        {
            this.lBOMDoorHeaderID = lBOMDoorHeaderID;
            ZalveZa.BaseType.StringDict requireFielDict = new ZalveZa.BaseType.StringDict();
            requireFielDict.Add("_BizObjID", "10116");
            requireFielDict.Add("_PageStatus", "_Add");
            requireFielDict.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());
            this.snFormulaQuery = new ZalveZa.BD.Presentation.TSSNFormula_Query(requireFielDict, this.Controls);
            // Subscribed before OpenByConfig so the handler can supply the result adapter once the
            // page opens.
            this.snFormulaQuery.UIOpenResult += new ZalveZa.Presentation.UIOpenResultEventHandler(UIOpenResult_UIQuery);

            if (AppConfig.Settings.AllowDevConfig)
            {
                this.snFormulaQuery.CreateDevConfigMenu(new Control[] { this.ts_SNFormula });
            }

            this.snFormulaQuery.OpenByConfig();
        }

        private void UIOpenResult_UIQuery(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each open result builds a new adapter over the same grid; any exception goes to
                // DealWithError instead of propagating.
                this.resultPage = new TSSNFormula_Result(this.ts_SNFormula);
                e.ResultAdapter = this.resultPage;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        public void SubmitSNFormula()
        {
            // With id 0 or below, nothing runs.
            if (this.lBOMDoorHeaderID > 0)
            { this.snFormulaQuery.PerformAction("btnSaveAndCalculate"); }
        }
        public void QuerySNFormula()
        {
            if (this.lBOMDoorHeaderID > 0)
            { this.snFormulaQuery.PerformQuery(); }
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
            this.groupBoxSNFormula = new GroupBox();
            this.ts_SNFormula = new TSDataGridViewExt();
            this.groupBoxSNFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ts_SNFormula)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSNFormula
            // 
            this.groupBoxSNFormula.Controls.Add(this.ts_SNFormula);
            this.groupBoxSNFormula.Dock = DockStyle.Fill;
            this.groupBoxSNFormula.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSNFormula.Name = "";
            this.groupBoxSNFormula.Padding = new Padding(5);
            this.groupBoxSNFormula.Size = new System.Drawing.Size(307, 306);
            this.groupBoxSNFormula.TabIndex = 0;
            this.groupBoxSNFormula.TabStop = false;
            this.groupBoxSNFormula.Text = "";
            // 
            // ts_SNFormula
            // 
            this.ts_SNFormula.AllowUserToDeleteRows = false;
            this.ts_SNFormula.AllowUserToOrderColumns = true;
            this.ts_SNFormula.Dock = DockStyle.Fill;
            this.ts_SNFormula.IncludeNCodeForbidden = false;
            this.ts_SNFormula.Location = new System.Drawing.Point(5, 19);
            this.ts_SNFormula.Name = "";
            this.ts_SNFormula.ReadOnly = true;
            this.ts_SNFormula.RowTemplate.Height = 23;
            this.ts_SNFormula.Size = new System.Drawing.Size(297, 282);
            this.ts_SNFormula.TabIndex = 2;
            // 
            // TSSNFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSNFormula);
            this.Name = "TSSNFormula";
            this.Size = new System.Drawing.Size(307, 306);
            this.groupBoxSNFormula.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ts_SNFormula)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
