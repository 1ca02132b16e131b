/*
 * Declares the data-access contract for report templates: create, change and delete by
 * ReportInfoID, a name check, and updates that change only the template data or only the name.
 * Lookups by type ID or name return DataTables.
 */
using CYSAREX.DWPUB.Contants;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDReportInfo
    {
        /// <summary>
        /// ReportInfoID is out and is the key the other members take; template data and its image
        /// are passed together.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ReportInfoID, t_BigID ReportTypeID, t_nDesc ReportInfoName, t_Image TemplateData, t_ID ReportTemplateTypeID, t_Image TemplateDataImage);

        void Update(DALExecuteArgs args, t_BigID ReportInfoID, t_BigID ReportTypeID, t_nDesc ReportInfoName, t_Image TemplateData, t_ID ReportTemplateTypeID, t_Image TemplateDataImage);

        void Delete(DALExecuteArgs args, t_BigID ReportInfoID);

        /// <summary>
        /// Takes the record's own ID together with the name.
        /// </summary>
        bool CheckNameExist(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc ReportInfoName);

        /// <summary>
        /// Changes the template data alone, leaving type and name as they are.
        /// </summary>
        void UpdateTemplateData(DALExecuteArgs args, t_BigID ReportInfoID, t_Image TemplateData);
        DataTable GetBDReportInfoByTypeID(DALExecuteArgs args, t_BigID ReportTypeID);
        DataTable GetBDReportInfoByReportInfoName(DALExecuteArgs args, t_nDesc ReportInfoName);

        /// <summary>
        /// Takes no key, only DALExecuteArgs.
        /// </summary>
        void Delete4SOLRELIA(DALExecuteArgs args);

        void UpdateTemplateName(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc ReportInfoName);
    }
}
