using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    /// <summary>
    /// 报表模板文件: the template file a report template keeps (BD's report template page downloads it by 37903).
    /// </summary>
    public interface IDALBDReportTemplateData
    {
        DataTable GetTemplateData(DALExecuteArgs args, t_ID ReportTemplateID);

        void Update(DALExecuteArgs args, t_ID ReportTemplateID, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description,
            t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID, t_ID TemplateDataUpdateFlag);
    }
}
