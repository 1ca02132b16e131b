/*
 * Query page for model parameters that passes the page parameters and control collection to the
 * PresentationQuery base constructor and leaves the query hook empty, so performing a query loads
 * nothing.
 */
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZENROVIO.Base;
using ZALDEFEN.ErrorMessage;
using ZalveZa.PERef;
using ZalveZa.UIControl;
using TD.BaseType.FindModel;
using TD.BaseType.Parameter;
using TD.BaseType.MO;
using TD.BaseType.Query;
using devDept.Eyeshot.Entities;
using System.Web.Script.Serialization;
using ZalveZa.TD.Adapters;
using ZalveZa.TD;
using TD.BaseType.DTO;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// 型号参数
    /// </summary>
    public class WPFactorySeries_Query : ZalveZa.Presentation.PresentationQuery
    {
        /// <summary>
        /// Both arguments go straight to the base class, and no other setup happens here.
        /// </summary>
        public WPFactorySeries_Query(StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        { }

        /// <summary>
        /// Empty override: a query does nothing.
        /// </summary>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
        }
    }
}
