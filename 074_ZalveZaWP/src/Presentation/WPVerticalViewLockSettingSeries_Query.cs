/*
 * Vertical view lock settings query page that derives from PresentationQuery and overrides only
 * the query hook, which is empty, so performing a query changes no data.
 */
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZENROVIO.Base;
using ZALDEFEN.ErrorMessage;
using ZalveZa.UIControl;
using ZalveZa.PERef;
using TD.BaseType.FindModel;
using TD.BaseType.Parameter;
using TD.BaseType.MO;
using TD.BaseType.Query;
using System.Windows.Forms;
using ZalveZa.TD.Adapters;
using TD.BaseType.DTO;

namespace ZalveZa.WP.Presentation
{
    public partial class WPVerticalViewLockSettingSeries_Query : ZalveZa.Presentation.PresentationQuery
    {
        #region 绑定方法
        /// <summary>
        /// The base implementation is not called, so this empty body replaces it entirely.
        /// </summary>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
        }
        #endregion
    }
}
