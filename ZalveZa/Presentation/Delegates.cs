// The event and callback delegate types of the framework (071) that the files raise and subscribe and no file
// declares: each takes the sender and the arguments class its raising On-method passes (the page title and
// page count ones the values their subscribers take; the *Method callbacks only the arguments).
// Those whose argument classes are still pending stand in 071_ZalveZa/src/Presentation/Delegates.Pending.cs.
using System;

namespace ZalveZa.Plugin
{
    public delegate void AdapterCriteriaCreatedEventHandler(object sender, AdapterCriteriaCreatedEventArgs e);
    public delegate void AfterPerformDBActionEventHandler(object sender, AfterPerformDBActionEventArgs e);
    public delegate void BeforeQueryEventHandler(object sender, BeforeQueryEventArgs e);
    public delegate void BeforeSaveCriteriaProjectEventHandler(object sender, BeforeSaveCriteriaProjectEventArgs e);
    public delegate void ButtonCustomActionEventHandler(object sender, ButtonCustomActionEventArgs e);
    public delegate void CreateCriteriaProjectEventHandler(object sender, CreateCriteriaProjectEventArgs e);
    public delegate void GetCriteriaProjectDataEventHandler(object sender, GetCriteriaProjectDataEventArgs e);
    public delegate void GetLogMoreInfoEventHandler(object sender, GetLogMoreInfoEventArgs e);
    public delegate void GetMultiInputLogMoreInfoEventHandler(object sender, GetMultiInputLogMoreInfoEventArgs e);
    public delegate void GetSupplierCriteriaProjectDataEventHandler(object sender, GetSupplierCriteriaProjectDataEventArgs e);
    public delegate void GridColumnBuiltEventHandler(object sender, System.EventArgs e);
    public delegate void PlgCalGetRelateFieldValueEventHandler(object sender, PlgCalGetRelateFieldValueEventArgs e);
    public delegate void PlgCalGetRelateFieldValueTypeEventHandler(object sender, PlgCalGetRelateFieldValueTypeEventArgs e);
    public delegate void PlgCalGetSpecialFormulaEventHandler(object sender, PlgCalGetSpecialFormulaEventArgs e);
    public delegate void PlgCalSetFieldValueEventHandler(object sender, PlgCalSetFieldValueEventArgs e);
    public delegate void PlgCreateGroupControlEventHandler(object sender, PlgCreateGroupControlEventArgs e);
    public delegate void PlgGetRecordEventHandler(object sender, PlgGetRecordEventArgs e);
    public delegate void PlgPerformDBActionErrorEventHandler(object sender, PlgPerformDBActionErrorEventArgs e);
    public delegate void RequestReportArgsEvnetHandler(object sender, ZalveZa.BaseType.RequestReportArgs e);
}

namespace ZalveZa.Presentation
{
    public delegate void BillGenTargetParmNeedEventHandler(object sender, BillGenTargetParmNeedArgs e);
    public delegate void ChangeBillStatusEventHandler(object sender, ChangeBillStatusEventArgs e);
    public delegate void ChangeFieldsStatusEventHandler(object sender, ChangeFieldsStatusEventArgs e);
    public delegate void MakeListPageBySPParmTableEventHandler(object sender, MakeListPageBySPParmTableEventArgs e);
    public delegate void TransactReturnDataEventHandler(object sender, TransactReturnDataEventArgs e);
    public delegate void UIClosingEventHandler(object sender, UIClosingEventArgs e);
    public delegate void UICriteriaConfirmEventHandler(object sender, UICriteriaConfirmArgs e);
    public delegate void UIPerformActionShowMsgEventHandler(object sender, UIPerformActionShowMsgEventArgs e);
    public delegate void UIShowEditEventHandler(object sender, UIShowEditEventArgs e);
    public delegate void UISetPageTitleEventHandler(object sender, string strPageTitle);
    public delegate void UISetPageCountEventHandler(object sender, string count, string seconds);
    public delegate void GetCriteriaProjectData4SelectMethod(GetCriteriaProjectData4SelectEventArgs e);

    /// <summary>The arguments of fetching scheme data for selection; the plug-in form adds Handled and BaseMethod.</summary>
    public class GetCriteriaProjectData4SelectEventArgs
    {
    }
}
