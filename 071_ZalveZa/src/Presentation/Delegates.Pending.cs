// The framework's event and callback delegates (071) whose argument classes are in files still pending: each takes
// the sender and the arguments class its raising On-method passes (the *Method callbacks only the arguments).
// Pending with those classes; built ones are in ZalveZa/Presentation/Delegates.cs.
using System;

namespace ZalveZa.Plugin
{
    public delegate void ReadFieldsValueMethod(ZalveZa.Presentation.ReadFieldsValueEventArgs e);
    public delegate void SetFieldsValueMethod(ZalveZa.Presentation.SetFieldsValueEventArgs e);
    public delegate void ValidateFieldsMethod(ZalveZa.Presentation.ValidateFieldsEventArgs e);
    public delegate void AdapterResultCreatedEventHandler(object sender, AdapterResultCreatedEventArgs e);
    public delegate void ChildQueryAddedEventHandler(object sender, ChildQueryAddedEventArgs e);
    public delegate void ChildQueryCreatedEventHandler(object sender, ChildQueryCreatedEventArgs e);
    public delegate void PlgAdapterResultPromptReturnEventHandler(object sender, PlgAdapterResultPromptReturnArgs e);
    public delegate void PlgChangeStatusByParentEventHandler(object sender, PlgChangeStatusByParentEventArgs e);
    public delegate void PlgDisplaySelectedProjectCriteriaEventHandler(object sender, PlgDisplaySelectedProjectCriteriaEventArgs e);
    public delegate void PlgGetCriteriaProjectData4SaveEventHandler(object sender, PlgGetCriteriaProjectData4SaveEventArgs e);
    public delegate void PlgImportMultiInputDataEventHandler(object sender, PlgImportMultiInputDataEventArgs e);
    public delegate void PlgPlaceControlEventHandler(object sender, PlgPlaceControlEventArgs e);
    public delegate void PlgReadFieldsValueEventHandler(object sender, PlgReadFieldsValueEventArgs e);
    public delegate void PlgReadMultiInputEventHandler(object sender, PlgReadMultiInputArgs e);
    public delegate void PlgSetFieldsValueEventHandler(object sender, PlgSetFieldsValueEventArgs e);
    public delegate void PlgUIFilterReadyEventHandler(object sender, PlgUIFilterReadyEventArgs e);
    public delegate void PlgUIRefPageReturnEventHandler(object sender, PlgUIRefPageReturnArgs e);
    public delegate void PlgValidateFieldsEventHandler(object sender, PlgValidateFieldsEventArgs e);
    public delegate void PrepareCriteriaEventHandler(object sender, PrepareCriteriaEventArgs e);
    public delegate void PrepareGridCriteriaFieldEventHandler(object sender, PrepareGridCriteriaFieldEventArgs e);
    public delegate void ValidateCriteriaEventHandler(object sender, ValidateCriteriaEventArgs e);
    public delegate void ValidateMultiInputEventHandler(object sender, ValidateMultiInputEventArgs e);
}

namespace ZalveZa.Presentation
{
    public delegate void ChildPresentationAddedEventHandler(object sender, ChildPresentationAddedEventArgs e);
    public delegate void BillStatus4DisplayChangedEventHandler(object sender, BillStatus4DisplayChangedEventArgs e);
    public delegate void PrintTimes4DisplayChangedEventHandler(object sender, PrintTimes4DisplayChangedEventArgs e);
    public delegate void QueryInThreadEventHandler(QueryInThreadEventArgs e);
    public delegate void QueryMethodHandler(QueryMethodParms parms);
    public delegate void GetCriteriaConfigDataEventHandler(object sender, GetCriteriaConfigDataArgs e);
    public delegate void GetOverviewFieldsEventHandler(object sender, GetOverviewFieldsEventArgs e);
    public delegate void GetPKeyValueEventHandler(object sender, GetPKeyValueEventArgs e);
    public delegate void GetQuerySelectOrSPTypeEventHandler(object sender, GetQuerySelectOrSPTypeEventArgs e);
    public delegate void GetRecordSelectTypeEventHandler(object sender, GetRecordSelectTypeEventArgs e);
    public delegate void GetResultConfigDataEventHandler(object sender, GetResultConfigDataArgs e);
    public delegate void HandleQueryResultEventHandler(object sender, HandleQueryResultEventArgs e);
    public delegate void TSGetSelectedRowCollectionEventHandler(object sender, TSGetSelectedRowCollectionArgs e);
    public delegate void UIFilterReadyEventHandler(object sender, UIFilterReadyEventArgs e);
    public delegate void UINeedDataPermissionEventHandler(object sender, UINeedDataPermissionEventArgs e);
    public delegate void UIOpenButtonEventHandler(object sender, UIOpenButtonEventArgs e);
    public delegate void UIOpenChildEventHandler(object sender, UIOpenChildEventArgs e);
    public delegate void UIOpenEditEventHandler(object sender, UICreateEditEventArgs e);
    public delegate void UIOpenFieldEventHandler(object sender, UIOpenFieldEventArgs e);
    public delegate void UIOpenFilterEventHandler(object sender, UIOpenFilterEventArgs e);
    public delegate void UIOpenResultEventHandler(object sender, UIOpenResultEventArgs e);
    public delegate void UIPrintContinuouslyMsgEventHandler(object sender, UIPrintContinuouslyMsgEventArgs e);
    public delegate void UIQueryPartlyShowMsgEventHandler(object sender, UIQueryPartlyShowMsgEventArgs e);
}

