using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.IAdapter;
using System.Windows.Forms;

using ZalveZa.PageCommon.Controls;
namespace ZalveZa.SM.MaterialSell
{
    public class SMInvoiceMaterial4AllBill_q : UIQueryFast
    {        
        protected override System.Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.SM.Presentation.SMInvoiceMaterial4AllBill_Query);
            }
        }

        protected override System.Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.SMInvoiceMaterial4AllBill_Result);
            }
        }
        
        protected override IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {           
                return new ZalveZa.SM.Adapter.SMInvoiceMaterial4AllBill_Result(this.grdMain,msfMaterialSellFilter);
        }
        // The constructor was lost: as its sibling SMInvoiceMaterialInStock_q, the layout and the material-sale filter
        // over the page's grid, which its result takes.
        public SMInvoiceMaterial4AllBill_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            SetMaterialSellFilter();
        }

        #region 成员变量
        private MaterialSellFilter msfMaterialSellFilter=null;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region 成员方法

        private void SetMaterialSellFilter()
        {            
                msfMaterialSellFilter = new MaterialSellFilter(ZalveZa.PageCommon.Controls.MaterialSellType.PrefactoryInvoice, this.grdMain, 1);
        }        
        #endregion
        #region Component Designer generated code
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
