/*
 * Query form built on UIQueryPerm. The overridden properties give the base its criteria type,
 * result grid type and query presentation type. The button handlers hand the designer's panels and
 * buttons to base helpers that set up the More, print, report-config and sort/field/filter
 * controls. The query itself runs through QueryPresentation.PerformQuery. The show and close
 * handlers pass exceptions to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;


namespace ZalveZa.AM
{
    public partial class ItemPropertyColorHor_q : UIQueryPerm
    {
        public ItemPropertyColorHor_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

		protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
		{
			// The 'as' cast leaves mButton null, and returns null, when the base adapter is not an
			// AdapterButtonToolStrip.
			mButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return mButton;
        }
		protected override System.Type AdapterCriteriaType
		{
			get 	
			{ 
				return typeof(ZalveZa.AM.Adapter.ItemStatistics_Criteria); 
			}
		}
		protected override Type AdapterResultType
		{
			get 
			{ 
				return typeof(ItemPropertyColor.ItemPropertyColorGrid); 
			}
		}
		protected override Type PresentationQueryType
		{
			get
			{
				return typeof(ZalveZa.AM.Presentation.ItemPropertyColorHor_Query);
			}
		}
		#region 查询默认按钮（如有必要，可以编辑）
		private void btnShowListView_Click(object e, EventArgs o)
        {
            try
            {
                SetMoreButton(pnlMore, btnMoreNew);
                SetPrintButton(btnPrintNew, btnPreviewNew);
                SetReportConfig(btnReportConfigNew);
                // The two null arguments leave those slots of the helper empty.
                ShowTaxisAndField(btnTaxis, btnFieldShow, btnFilterNew, 
                pnlQuery, null, pnlPrint, pnlMore, null, 
                pnlButtonNew);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }
        private void btnQuery_Click(object e, EventArgs o)
        {
            this.QueryPresentation.PerformQuery();
        }
        private void btnColse_Click(object e, EventArgs o)
        {
            try
            {
                this.Close();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }
		protected override void AfterButtonAction(string strMTButtonAction)
		{
			base.AfterButtonAction(strMTButtonAction);
			// After the base has handled the action, only the "ReportTemplateConfig1" action sets
			// up the print and preview buttons again.
			if (strMTButtonAction == "ReportTemplateConfig1")
			{
				SetPrintButton(btnPrintNew, btnPreviewNew);
			}
        }
		#endregion
    }
}
