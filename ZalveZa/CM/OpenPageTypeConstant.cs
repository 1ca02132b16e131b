// The page numbers of the CM screens that Factory/AssemblyStart switches on. No file declares the enum.
// Numbers that callers open by number: 46003 (frmReport casts it to CMReportTemplateFactory_b), 46005 (the
// coding-tree page with TreeType/NCodeClassID), 46013 (the material list with BOMHeaderIDStr), 46014 (the
// other factories' formula download, CMSystemSetting 191), 46015 (after the company logo, CMSystemSetting 1002),
// 46010 (the price-item list with _BizObjID). The others are opened by no number in the files; they take the
// free numbers of the same range.
namespace ZalveZa.CM
{
    public enum OpenPageTypeConstant
    {
        CMSaleOrderList = 46001,
        CMSaleOrder = 46002,
        CMReportTemplate = 46003,
        CMReportTemplateDownload = 46004,
        CMNCodePage = 46005,
        CMSaleOrderWindow = 46006,
        CMSaleOrderGlass = 46007,
        CMProgramSetting = 46008,
        CMParmSetting = 46009,
        CMProgramSetting_q = 46010,
        CMEditItem = 46011,
        CMSystemSetting = 46012,
        CMMaterialList4SOLRELIA_q = 46013,
        BDFactory_q = 46014,
        CMCompanyNameUpdate = 46015,
        CMWebBrowser = 46016,
    }
}
