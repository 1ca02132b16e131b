/*
 * Permission-aware presentation query for stock bill headers with no behavior of its own; the
 * constructor forwards page parameters and controls to PresentationQueryPerm.
 */
#region Using Directives

using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;

#endregion			

namespace ZalveZa.IM.Presentation
{
    public class StockBillHeaderFast_Query : PresentationQueryPerm      
	{		
        public StockBillHeaderFast_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

	}
}
