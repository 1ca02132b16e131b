// The view numbers App.Reporting8 names by WSSynAction: each is the view its sibling preparations query with the
// same filter (items by NCodeItemID 30800, BOM child details by BOMHeaderID 55300, a business object's fields by
// BizObjID 19600, bill accessories 49802).
namespace App.Reporting8
{
    internal static class WSSynAction
    {
        internal const int BasicSearchData__data_GetDataTable__Zero_MetaSearchCodeId = 30800;
        internal const int InvApp_BizApp_ExecMtdFactory_From_BOM_Hand = 55300;
        internal const int BasicSearchData__data_GetDataTable__Zero_MetaSearchCodeId_200700 = 19600;
        internal const int MaterialsApp_MaterialDocumentBiz_Find_MaterialAccessory = 49802;
    }
}
