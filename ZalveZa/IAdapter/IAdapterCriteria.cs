// Members of the criteria contract that PresentationQuery and PluginQuery call (its SetCriteriaEnabled, Disable/EnableCriteria,
// Disable/EnableQueryButton and PerformButtonQuery wrappers) and the contract did not declare; AdapterCriteriaGridBase
// implements them.
namespace ZalveZa.IAdapter
{
    public partial interface IAdapterCriteria
    {
        void SetCriteriaEnabled(bool enabled, string fieldName);
        void DisableCriteria();
        void EnableCriteria();
        void DisableQueryButton();
        void EnableQueryButton();
        void PerformButtonQuery();

        // The name PluginQuery and PresentationQuery call for GetEditorValue (see CALLERS.md).
        object GetCriteriaEditorValue(string strFieldName);
    }
}
