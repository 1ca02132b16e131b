/*
 * Declares a board-detail query page that adds no behaviour of its own and passes the page
 * parameters and control collection unchanged to the base query constructor.
 */
using ZalveZa.IUI;

using System.Windows.Forms;

using ZalveZa.WP;
using ZalveZa.BaseType;
using ZalveZa;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BD;
using ZalveZa.SLDBAction;
using ZalveZa.PERef;
using ZalveZa.AppShop;
using ZalveZa.ConfigData;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Presentation
{
    public class BDBoardDetail_Query: PresentationQuery
    {
        public BDBoardDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        
    }

}
