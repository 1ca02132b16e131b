// The page status a field adapter reads from ChangeFieldsStatusEventArgs.PageStatus (RPInvoiceDetail_Field):
// the status string it was made from. Written from its caller.
namespace ZalveZa.RP.Adapter
{
    public struct PageControlStatus
    {
        private readonly string status;

        private PageControlStatus(string status)
        {
            this.status = status;
        }

        public static implicit operator PageControlStatus(string status)
        {
            return new PageControlStatus(status);
        }

        public override string ToString()
        {
            return status;
        }
    }
}
