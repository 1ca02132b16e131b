// PTProductProcessProjectNew_Criteria's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTProductProcessProjectNew_Criteria
    {
        public PTProductProcessProjectNew_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        // The route editor OnEditorCreated keeps for the page.
        private ZalveZa.Controls.TSEditor m_workflow;
    }
}
