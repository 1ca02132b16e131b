/*
 * Shows a read-only grid of serial-number formulas for one BOM door header.
 * InitSNFormulaQuery_Load stores the header ID and builds a query from it. It then creates the
 * query presentation over this control's children and subscribes to its result event before
 * opening it from configuration. The event handler wraps the grid in a result adapter and hands it
 * back through the event arguments. Submit and query calls go through that presentation.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.CM.Presentation;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.CM.Adapter;
using ZalveZa.AppConfig;
using TSSNFormula_Result = ZalveZa.BD.Adapter.TSSNFormula_Result; // the result grid of the serial-number formulas, kept in BD

namespace ZalveZa.CM.Controls
{
    public partial class TSSNFormula : UserControl
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private TSSNFormula_Query Presentation;
        private TSSNFormula_Result resultPage;
        /// <summary>
        /// Stays zero until InitSNFormulaQuery_Load runs, so the positive checks below keep submit
        /// and query away from the still-null Presentation.
        /// </summary>
        private long _LBOMDoorHeaderID;

        public TSSNFormula()
        {
            InitializeComponent();
        }

        public void InitSNFormulaQuery_Load(long lBOMDoorHeaderID)
        {
            StringDict queryParameters = new StringDict();

            _LBOMDoorHeaderID = lBOMDoorHeaderID;

            queryParameters.Add("_BizObjID", "10116");

            //设置此页面的状态为“_Add”。
            queryParameters.Add("_PageStatus", "_Add");

            //后续进行查找操作时的参数设置
            queryParameters.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());

            this.Presentation = new TSSNFormula_Query(queryParameters, this.Controls);
            this.Presentation.UIOpenResult += new UIOpenResultEventHandler(InitSNFormulaQuery_Load_UIOpenResult);

            // The developer config menu is attached only to the formula grid.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                this.Presentation.CreateDevConfigMenu(new Control[] { this.dataGridViewFormula });
            }

            // The handler is subscribed first, so it is in place for any result event raised while
            // opening.
            this.Presentation.OpenByConfig();
        }

        private void InitSNFormulaQuery_Load_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {

            try
            {
                this.resultPage = new TSSNFormula_Result(this.dataGridViewFormula);

                e.ResultAdapter = this.resultPage;
            }
            catch (Exception exc)
            {
                // On failure the error is reported and e.ResultAdapter is not assigned.
                WinFunction.DealWithError(exc);
            }
        }

        public void SubmitSNFormula()
        {
            // A header ID of zero or less at load time makes this and QuerySNFormula do nothing.
            if (_LBOMDoorHeaderID > 0)
            {
                this.Presentation.PerformAction("btnSaveAndCalculate");
            }
        }

        public void QuerySNFormula()
        {
            if (_LBOMDoorHeaderID > 0)
            {
                this.Presentation.PerformQuery();
            }
        }
    }
}
