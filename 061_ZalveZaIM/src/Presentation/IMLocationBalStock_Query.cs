/*
 * Permission-aware presentation query for location balance stock that adds no behavior; the
 * constructor forwards page parameters and the page's controls to PresentationQueryPerm.
 */
#region Using Directives

using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IUI;

#endregion			

namespace ZalveZa.IM.Presentation
{
    public class IMLocationBalStock_Query : ZalveZa.Presentation.PresentationQueryPerm      
	{	
        public IMLocationBalStock_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

	}
}
