// BizObjHelper.GetButtonConfigValue: a report template's flag in a button configuration (the template's row by
// ReportTemplateID), as WinFunction.CheckRightReportTemplates reads it.
using System.Data;

namespace ZalveZa.BizObj
{
    public partial class BizObjHelper
    {
        public static bool GetButtonConfigValue(DataTable dtButtonConfig, int iReportTemplateID, string strColumnName)
        {
            return ZalveZa.Helper.WinFunction.CheckRightReportTemplates(dtButtonConfig, iReportTemplateID, strColumnName);
        }
    }
}
