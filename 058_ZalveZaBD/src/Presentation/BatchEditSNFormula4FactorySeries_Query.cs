/*
 * Restricts a query to a comma-separated list of factory series IDs. It replaces the grid criteria
 * supplied by the base with an IN clause and keeps the field criteria and paging flags.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZENROVIO.Base;
namespace ZalveZa.BD.Presentation
{
    public partial class BatchEditSNFormula4FactorySeries_Query : PresentationQuery
    {
        public BatchEditSNFormula4FactorySeries_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        private string factorySeriesIDs;

        public string FactorySeriesIDs
        {
            get
            {
                return this.factorySeriesIDs;
            }

            set
            {
                // An empty assignment becomes "0", so the query asks for ID 0 and does not produce
                // an empty in().
                this.factorySeriesIDs = (value == "") ? "0" : value;
            }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

            string fieldCriteria = e.FieldsCriteria;
            string where = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            where = @"FactorySeriesID in({0})";
            where = string.Format(where, ToSafeIDList(this.factorySeriesIDs));


            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, where, toPageIndex, toFirstPage, toLastPage));
        }

        /// <summary>
        /// Trims each comma-separated part and checks that it parses as a long. "3, 7" is returned
        /// unchanged, giving "FactorySeriesID in(3, 7)", while "3,x" collapses to "0". Null or
        /// empty input is returned as it is.
        /// </summary>
        private static string ToSafeIDList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            foreach (string id in ids.Split(','))
            {
                long number;
                if (!long.TryParse(id.Trim(), out number))
                {
                    return "0";
                }
            }
            return ids;
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // Runs after the base handler, so the panel is raised once the base has finished with
            // the action.
            if (strAction == "btnShowMovePanel")
            {
                this.solreliaDoorInfo.BringToFront();
            }
        }
    }
}
