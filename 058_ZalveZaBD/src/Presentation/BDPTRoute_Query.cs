/*
 * Limits a permission-aware query to the rows of one parent process route. The query override
 * replaces the field criteria with an equality test on PTRouteID, then hands the same event to the
 * base query.
 */
using System.Windows.Forms;

using CYSAREX.Base;
using ZalveZa.TF;
using ZalveZa.Constants;
using ZalveZa.UControls;
using ZalveZa.Presentation;
using ZalveZa.BD.BDView;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.BD.Presentation
{
    public class BDPTRoute_Query : PresentationQueryPerm
    {
        public BDPTRoute_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 查询父表数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Any field criteria the caller set are overwritten; an unset PTRouteID is 0, giving
            // "RouteNCodeID=0".
            e.FieldsCriteria = "RouteNCodeID=" + PTRouteID;
            base.OnPerformQuery(e);
        }

        #region 属性
        /// <summary>
        /// 父工艺路线
        /// </summary>
        public long PTRouteID { get; set; }

        #endregion
    }
}
