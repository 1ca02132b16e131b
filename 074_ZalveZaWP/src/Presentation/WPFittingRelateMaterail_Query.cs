/*
 * Presentation query that holds a settable fitting type identifier and overrides both performing
 * and result handling with empty bodies.
 */
namespace ZalveZa.WP.Presentation
{
    using CYSAREX.DWPUB.Contants.Common;

    using ZalveZa.BaseTypeModel;
    using ZalveZa.Presentation;
    using ZalveZa.StyleResource;
    using ZalveZa.WPModel;


    public partial class WPFittingRelateMaterail_Query : PresentationQuery
    {
        /// <summary>
        /// Callers set this value on the query; it defaults to zero until assigned.
        /// </summary>
        public long FittingTypeID { get; set; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            
        }

        /// <summary>
        /// Result handling is overridden without a base call, so results are not processed here.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {

        }
    }
}
