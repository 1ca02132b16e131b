// Delegates of the plug-in event args (071 Plugin/Plg*): each hands the args to the page's own (base) handling.
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.Plugin
{
    public delegate void AdapterResultPromptReturnMethod(AdapterResultPromptReturnArgs e);

    public delegate void CalGetRelateFieldValueMethod(CalGetRelateFieldValueEventArgs e);

    public delegate void CalGetRelateFieldValueTypeMethod(CalGetRelateFieldValueTypeEventArgs e);

    public delegate void CalGetSpecialFormulaMethod(CalGetSpecialFormulaEventArgs e);

    public delegate void CalSetFieldValueMethod(CalSetFieldValueEventArgs e);

    public delegate void ChangeBillStatusMethod(ChangeBillStatusEventArgs e);

    public delegate void ChangeStatusByParentMethod(ChangeStatusByParentEventArgs e);

    public delegate void CreateGroupControlMethod(CreateGroupControlEventArgs e);

    public delegate void DisplaySelectedProjectCriteriaMethod(DisplaySelectedProjectCriteriaEventArgs e);

    public delegate void GetCriteriaProjectData4SaveMethod(GetCriteriaProjectData4SaveEventArgs e);

    public delegate void GetCriteriaProjectData4SelectMethod(GetCriteriaProjectData4SelectEventArgs e);

    public delegate void GetRecordMethod(GetRecordEventArgs e);

    public delegate void ImportMultiInputDataMethod(ImportMultiInputDataEventArgs e);

    public delegate void PlgPerformDBActionErrorMethod(PerformDBActionErrorEventArgs e);

    public delegate void PlaceControlMethod(PlaceControlEventArgs e);

    public delegate void ReadMultiInputMethod(ReadMultiInputArgs e);

    public delegate void PlgUIFilterReadyMethod(UIFilterReadyEventArgs e);

    public delegate void UIRefPageReturnMethod(UIRefPageReturnArgs e);
}
