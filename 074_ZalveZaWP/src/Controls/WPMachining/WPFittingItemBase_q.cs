/*
 * A UIQuery subclass that passes its page parameters to the base constructor and names no
 * presentation query type.
 */
using System;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.PageCommon;
using ZalveZa.TD;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP.Controls.WPMachining
{
    public class WPFittingItemBase_q : UIQuery
    {
        public WPFittingItemBase_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            // The getter returns null for every instance.
            get { return null; }
        }

        /// <summary>
        /// No fields are declared here, so disposal only forwards to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
