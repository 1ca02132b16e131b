// OperationHeader_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Presentation
{
    partial class OperationHeader_Query
    {
        public OperationHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The full operation-group result before the .A/.Q rows are folded (OnHandleQueryResult).
        private System.Data.DataView mdvOperationGroup;
    }
}
