// PTProductProcessProjectNew_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTProductProcessProjectNew_Query
    {
        public PTProductProcessProjectNew_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The work procedures the result lays its step columns out by: those GetAllWorkProcedure reads.
        public System.Data.DataView dvWorkProcedure
        {
            get { return GetAllWorkProcedure(); }
        }
    }
}
