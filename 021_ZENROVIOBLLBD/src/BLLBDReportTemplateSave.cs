using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// The report template page's save (page 1062 over business object 379, its save button's code 37901, which no file
    /// names: the object's update under its own code, as the other objects' X01): BLLBDReportTemplate with the update
    /// that 043's DALBDReportTemplateData runs (DALBDReportTemplate.Update's statements without the procedures in
    /// no file).
    /// </summary>
    public class BLLBDReportTemplateSave : BLLBDReportTemplate
    {
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            return iSPType == 37901 ? "Update" : base.OnGetSPTypeMethod(iSPType);
        }

        /// <summary>报表模板-修改: its name, file time and description; the file, extension and type when a new file was chosen.</summary>
        public void Update(DALExecuteArgs args, t_ID ReportTemplateID, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description,
            t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID, t_ID TemplateDataUpdateFlag)
        {
            ((IDALBDReportTemplateData)GetDAL("ZENROVIO.DALMSSQLBD.DALBDReportTemplateData")).Update(args, ReportTemplateID, ReportTemplateName,
                TemplateFileTime, Description, TemplateData, ReportTemplateNameExt, ReportTemplateTypeID, TemplateDataUpdateFlag);
        }
    }
}
