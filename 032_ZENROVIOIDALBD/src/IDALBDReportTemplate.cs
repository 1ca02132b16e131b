/*
 * Declares the data-access contract for report templates. Every member takes a DALExecuteArgs
 * first and then typed column values. Results come back as nothing, a DataTable, or a new key
 * through an out parameter. Templates are addressed either by ReportTemplateID or by ReportInfoID,
 * so callers pick the member that matches the key they hold.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDReportTemplate
    {
        /// <summary>
        /// Unlike the other members, this one also takes a SessionID and LoginName alongside the
        /// template key and flag.
        /// </summary>
        void BDReportTemplate_UpdateNeedUpdateSelectField(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID ReportTemplateID, t_Bool NeedUpdateSelectField);
        void Delete4SOLRELIA(DALExecuteArgs args);
        void DeleteByInfoID(DALExecuteArgs args, t_BigID ReportInfoID);
        DataTable GetTemplateByInfoID(DALExecuteArgs args, t_BigID ReportInfoID);
        /// <summary>
        /// The two Insert overloads differ only in whether a ReportInfoID is supplied. Both return
        /// the new key as a t_ID out value, while InsertFromInfo returns a t_BigID.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_ID ReportTemplateID, t_ID BizObjID, t_Bool IsQueryPage, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description, t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID);
        void Insert(DALExecuteArgs args, out t_ID ReportTemplateID, t_ID BizObjID, t_Bool IsQueryPage, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description, t_Image TemplateData, t_BigID ReportInfoID, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID);
        void InsertFromInfo(DALExecuteArgs args, out t_BigID ReportTemplateID, t_BigID ReportInfoID, t_ID BizObjID, t_Bool IsQueryPage);
        void Update(DALExecuteArgs args, t_ID ReportTemplateID, t_ID BizObjID, t_Bool IsQueryPage, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description, t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID);
        void UpdateByInfo(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc ReportInfoName, t_Image TemplateData, t_ID ReportTemplateTypeID);
        void UpdateTemplateData(DALExecuteArgs args, t_BigID ReportInfoID, t_Image TemplateData);
        /// <summary>
        /// Carries the same payload as UpdateTemplateData, but is keyed by template ID rather than
        /// by ReportInfoID.
        /// </summary>
        void UpdateTemplateDataByReportTemplateID(DALExecuteArgs args, t_BigID ReportTemplateID, t_Image TemplateData);
        void UpdateTemplateName(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc ReportTemplateName);
    }
}
