using ZalveZa.Presentation;
using ZalveZa.Controls;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.UIBaseCommon;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// Edit screen for a user group; all behaviour comes from PresentationEdit.
    /// </summary>
    public partial class UserGroup_Edit : PresentationEdit
    {
    }
}
