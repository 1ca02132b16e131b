/*
 * Restricts the steel image query page to the rows of one door detail image. Before each query it
 * sets the fields criteria to an equality on BOMDoorDetailImageID, taken from the property that
 * the caller sets before the query runs.
 */
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.StyleResource.Res;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.PERef.PERefHelper;
using ZalveZa.AppShop;
using ZalveZa.AppShop.DataService;
using ZalveZa.SLDBAction.SLDBActionHelper;
using ZalveZa.CM.Adapter;

namespace ZalveZa.CM.Presentation
{
    public partial class BOMSteelImage_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        #region protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            // The long is written straight into the text, so an unset property gives
            // BOMDoorDetailImageID=0. Any fields criteria already in e is overwritten, not
            // combined.
            string strWhere = "BOMDoorDetailImageID=" + this.BOMDoorDetailImageID;
            e.FieldsCriteria = strWhere;
            base.OnPerformQuery(e);
        }
        #endregion

        #region BOMDoorImageD[bld BOM板件图]ID
        private long _BOMDoorDetailImageID;

        public long BOMDoorDetailImageID
        {
            get { return _BOMDoorDetailImageID; }
            set { _BOMDoorDetailImageID = value; }
        }
        #endregion

        #region protected override void CustomAction(string strAction)
        /// <summary>
        /// Every action passes to the base unchanged.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
        }
        #endregion
    }
}
