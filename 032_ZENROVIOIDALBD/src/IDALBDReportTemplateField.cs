/*
 * Report template fields are read and written here, each call scoped by a ReportTemplateID and,
 * for delete and lookup, by a BizObjIDStr text value instead of one BizObjID.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDReportTemplateField
    {
        void BDReportTemplateField_Delete(DALExecuteArgs args, t_ID ReportTemplateID, t_nDesc BizObjIDStr);
        DataTable BDReportTemplateField_GetDisplayFieldNames(DALExecuteArgs args, t_ID ReportTemplateID, t_nDesc BizObjIDStr);
        /// <summary>
        /// ReportTemplateFieldID is passed by ref, so the caller's variable may be read and
        /// overwritten by the implementation.
        /// </summary>
        void BDReportTemplateField_Insert(DALExecuteArgs args, ref t_BigID ReportTemplateFieldID, t_ID ReportTemplateID, t_ID BizObjID, t_Desc FieldName, t_Bool PrintDisplay, t_nDesc Description, t_nText SelectFields);
        void BDReportTemplateField_Update(DALExecuteArgs args, t_BigID ReportTemplateFieldID, t_ID ReportTemplateID, t_ID BizObjID, t_Desc FieldName, t_Bool PrintDisplay, t_nDesc Description, t_nText SelectFields);
    }
}
