namespace ZalveZa.IM.Presentation
{
    using ZalveZa.Presentation;

    public class PMCDataGridViewMain4Stock_Query : PresentationQueryPerm
    {
        /// <summary>
        /// This only defers to the base; no extra result handling is done here.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }
    }
}
