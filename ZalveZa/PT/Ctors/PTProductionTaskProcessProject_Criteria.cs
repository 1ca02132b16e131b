// PTProductionTaskProcessProject_Criteria's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTProductionTaskProcessProject_Criteria
    {
        public PTProductionTaskProcessProject_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        // The route editor OnEditorCreated looks up.
        private ZalveZa.Controls.TSEditor RouteNCodeID;
    }
}
