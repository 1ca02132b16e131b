/*
 * Limits a paged query of steel images to one door-detail image ID and leaves all other behaviour
 * to the base class.
 */
using System.Windows.Forms;
using ZalveZa.Presentation;

using ZalveZa.Helper;
using ZalveZa.UIModel;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

using ZalveZa.Controls;
using System.Data.SQLite;

namespace ZalveZa.SM.Presentation
{
    public class BOMSteelImage_Query : PresentationQueryPerm
    {
        public BOMSteelImage_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private long m_BOMDoorDetailImageID;

        public long BOMDoorDetailImageID
        {
            set { this.m_BOMDoorDetailImageID = value; }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // This replaces any field criteria that came in rather than adding to them; if the
            // setter was never called, the filter is "BOMDoorDetailImageID=0".
            e.FieldsCriteria = "BOMDoorDetailImageID=" + this.m_BOMDoorDetailImageID;


            base.OnPerformQuery(e);
        }

        protected override void CustomAction(string strAction)
        {
            // No extra action handling is added here, so every action goes straight to the base
            // class.
            base.CustomAction(strAction);
        }

    }
}
