// PTProductionTaskWorkProcess_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTProductionTaskWorkProcess_Query
    {
        public PTProductionTaskWorkProcess_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The work procedures the result lays its step columns out by: those GetAllWorkProcedure reads.
        internal System.Data.DataView csi
        {
            get { return GetAllWorkProcedure(); }
        }
    }
}
