// The handlers of the SB presentation events whose argument classes Presentation/ZalveZa.SBBase.cs holds
// (sender and those arguments, as the pages that subscribe them take them).
namespace ZalveZa.SBBase.Presentation
{
    public delegate void UIGetSelectedObjectEventHandler(object sender, UIGetSelectedObjectEventArgs e);
    public delegate void UIOpenOperationPageEventHandler(object sender, UIOpenOperationPageEventArgs e);
    public delegate void UIOpenUserEditEventHandler(object sender, UIOpenUserEditEventArgs e);
    public delegate void UIOpenUserGroupEditEventHandler(object sender, UIOpenUserGroupEditEventArgs e);
    public delegate void UIRefreshSelectedObjectEventHandler(object sender, UIRefreshSelectedObjectEventArgs e);
    public delegate void UISetOperationDataSourceEventHandler(object sender, UISetOperationDataSourceEventArgs e);
    public delegate void UISetPermissionButtonStatusEventHandler(object sender, UISetPermissionButtonStatusEventArgs e);
    public delegate void UIUserManageQueryEventHandler(object sender, UIUserManageQueryEventArgs e);
    public delegate void UIValidateSelectedObjectEventHandler(object sender, UIValidateSelectedObjectEventArgs e);
}
