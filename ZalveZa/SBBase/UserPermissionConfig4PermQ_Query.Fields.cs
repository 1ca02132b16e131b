// Fields of SB (067) presentations lost with their designer pieces, typed from their use.
using System.Data;

namespace ZalveZa.SBBase.Presentation
{
    partial class UserPermissionConfig4PermQ_Query
    {
        // The result rows of the page's operation type (OnHandleQueryResult).
        private DataView _CurrentResultData;
    }
}
