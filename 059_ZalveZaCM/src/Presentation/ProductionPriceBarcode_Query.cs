/*
 * Restricts every query of this page to one production price by appending a ProductionPriceID
 * condition to the grid criteria.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.CM.Presentation
{
    internal partial class ProductionPriceBarcode_Query : PresentationQuery
    {


        public int ProductionPriceID { get; set; }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (string.Empty != e.GridCriteria)
            {

                e.GridCriteria = e.GridCriteria + " and ";
            
            } 

            // E.g. "A=1" with ID 5 becomes "A=1 and ProductionPriceID = 5"; an unset ID filters on
            // 0.
            e.GridCriteria = e.GridCriteria + "ProductionPriceID = " + this.ProductionPriceID;
        
            base.OnPerformQuery(e);
        }
    }
}
