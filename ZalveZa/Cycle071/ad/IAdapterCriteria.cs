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

        // Names PresentationQuery/PluginQuery call for members the contract declares under others (see CALLERS.md):
        // the "open directly with this project next time" flag (IsAutoUsed) and the editor value (GetEditorValue).
        bool IsJumpDirectlyMatchQuery { get; }
        void DontJumpDirectlyMatchQuery();
        void JumpDirectlyMatchQuery(bool jumpDirectly);
        object GetCriteriaEditorValue(string strFieldName);
    }
}
