// frmImportReportFactory's lost view and procedure numbers (its batch creation of report templates from report infos).
// Nested, so that its View is not the list view's System.Windows.Forms.View its usings also bring in. The report types
// and report infos are the views BD's report-type page lists (1022800 types, 1022802 infos with ReportTypeID and
// ReportInfoName); the batch-creation procedure's number stands in no file and the server has none, so the server
// refuses the call.
namespace ZalveZa.BD
{
    partial class frmImportReportFactory
    {
        private enum View
        {
            BDReportTypeView = 1022800,
            BDReportInfoViewForTemplateFactory = 1022802
        }

        private enum StoreProcedure
        {
            sp_BDCreatReprotTemplateBatch
        }
    }
}
