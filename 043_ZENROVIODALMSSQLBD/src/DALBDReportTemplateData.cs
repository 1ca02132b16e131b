using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 报表模板文件的读取 and the template page's save, over dbo.BDReportTemplate (the table DALBDReportTemplate writes).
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
    
        /// <summary>
        /// 修改: DALBDReportTemplate.Update's own statements (a name another template holds is refused; the file, its
        /// extension and type only when the page chose a new file, TemplateDataUpdateFlag 1), without the procedures
        /// they call that are in no file (the record lock check dbo.SBLocker_CheckNotZero, the user's template right
        /// dbo.BDReportTemplate_Permission).
        /// </summary>
        public void Update(DALExecuteArgs args, t_ID ReportTemplateID, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description,
            t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID, t_ID TemplateDataUpdateFlag)
        {
            Description.IsNullToEmpty();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            parameters.Add(new TSDbParameter("ReportTemplateName", ReportTemplateName));
            parameters.Add(new TSDbParameter("TemplateFileTime", TemplateFileTime));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("TemplateData", TemplateData));
            parameters.Add(new TSDbParameter("ReportTemplateNameExt", ReportTemplateNameExt));
            parameters.Add(new TSDbParameter("ReportTemplateTypeID", ReportTemplateTypeID));
            parameters.Add(new TSDbParameter("TemplateDataUpdateFlag", TemplateDataUpdateFlag));
            string cmdText = @"
if exists(select 1 from dbo.BDReportTemplate 
	where ReportTemplateName = @ReportTemplateName and ReportTemplateID <> @ReportTemplateID)
begin
	raiserror(80000,11,1,63308) with seterror
	return
end

set	@TemplateDataUpdateFlag = isnull( @TemplateDataUpdateFlag, 0 )

if	@TemplateDataUpdateFlag = 0
	update	dbo.BDReportTemplate
	set	ReportTemplateName = @ReportTemplateName,
		TemplateFileTime = @TemplateFileTime,
		Description = @Description
	where	ReportTemplateID = @ReportTemplateID
else
	update	dbo.BDReportTemplate
	set	ReportTemplateName = @ReportTemplateName,
		TemplateFileTime = @TemplateFileTime,
		Description = @Description,
		TemplateData = @TemplateData,
		ReportTemplateNameExt = @ReportTemplateNameExt,
		ReportTemplateTypeID = @ReportTemplateTypeID
	where	ReportTemplateID = @ReportTemplateID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parameters, true);
        }
    }
}
