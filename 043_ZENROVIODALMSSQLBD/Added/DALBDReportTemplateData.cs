using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 报表模板文件的读取, over dbo.BDReportTemplate (the table DALBDReportTemplate writes).
    /// </summary>
    public class DALBDReportTemplateData : ZENROVIO.IDALBD.IDALBDReportTemplateData
    {
        /// <summary>
        /// 取模板文件: the template's file (TemplateData, zipped as the page uploaded it); no row for an unknown template.
        /// </summary>
        public DataTable GetTemplateData(DALExecuteArgs args, t_ID ReportTemplateID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            string cmdText = @"
select	TemplateData
from	dbo.BDReportTemplate
where	ReportTemplateID = @ReportTemplateID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, parameters);
        }
    }
}
