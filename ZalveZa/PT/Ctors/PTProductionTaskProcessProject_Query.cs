// PTProductionTaskProcessProject_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTProductionTaskProcessProject_Query
    {
        public PTProductionTaskProcessProject_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The route chosen in the criteria, read before each query for GetAllWorkProcedure.
        private string mstrRouteNCodeID = "";

        // The work procedures the result lays its step columns out by: those GetAllWorkProcedure reads.
        public System.Data.DataView WorkProcedureCodes
        {
            get { return GetAllWorkProcedure(); }
        }
    }
}
