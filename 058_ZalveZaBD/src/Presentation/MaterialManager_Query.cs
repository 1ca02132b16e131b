/*
 * Limits the material query to one factory series taken from the FactorySeriesID page parameter;
 * grid criteria are always cleared.
 */
#region

using ZalveZa.Helper;
using ZalveZa.Presentation;

#endregion

namespace ZalveZa.BD.Presentation
{
    public class MaterialManager_Query : PresentationQuery
    {
        public MaterialManager_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strCriteria;
            long factorySeriesID;

            // "12" gives "FactorySeriesID=12"; a missing parameter or one that does not parse as a
            // long, such as "abc", gives "1=0", which matches no row.
            if (PageParms.ContainsKey("FactorySeriesID") == true
                && long.TryParse(PageParms["FactorySeriesID"], out factorySeriesID))
            {
                strCriteria = "FactorySeriesID=" + factorySeriesID;
            }
            else
            {
                strCriteria = "1=0";
            }
            e.FieldsCriteria = strCriteria;
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }
    }

}
