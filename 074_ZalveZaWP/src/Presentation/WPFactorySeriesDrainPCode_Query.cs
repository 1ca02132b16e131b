/*
 * Overrides three PresentationQuery hooks with bodies that have no effect; the list-page parameter
 * table builder returns null.
 */
using System.Data;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesDrainPCode_Query : PresentationQuery
    {

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {

        }

        /// <summary>
        /// Yields null rather than an empty DataTable, so no parameter table is produced.
        /// </summary>
        protected override System.Data.DataTable MakeListPageBySPParmTable()
        {

            return null;
        }
    }
}
