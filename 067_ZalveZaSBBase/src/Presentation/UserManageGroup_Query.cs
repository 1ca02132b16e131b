using System.Windows.Forms;

using ZalveZa.Controls;

using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.Service.Proxy.TS;

using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.BaseType;
using ZalveZa.UIBaseCommon;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// Management-group query screen; all behaviour comes from PresentationQuery.
    /// </summary>
    public partial class UserManageGroup_Query : PresentationQuery
    {
    }
}
