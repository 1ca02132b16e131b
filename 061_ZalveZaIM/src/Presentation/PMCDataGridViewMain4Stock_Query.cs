/*
 * Overrides only result handling, and that override passes the args unchanged to the base, so
 * behaviour matches PresentationQueryPerm.
 */
namespace ZalveZa.IM.Presentation
{
    using ZalveZa.Presentation;

    public class PMCDataGridViewMain4Stock_Query : PresentationQueryPerm
    {
        public PMCDataGridViewMain4Stock_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }
    }
}
