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
    }
}
