// Page 31030's report cell: LoadFunction, lost with a piece of the class, written from its callers (the
// constructor, after an apply, after the report's name or picture changed) and the cell's designer fields:
// it shows the report's name and its template picture (zipped as BDReportInfo stores it; one zero byte is none).
namespace ZalveZa.BD
{
    partial class BDReportListCell
    {
        private void LoadFunction()
        {
            this.lblReportName.Text = m_ReportInfoName;
            if (m_TemplateDataImage != null && m_TemplateDataImage.Length > 1)
            {
                this.imgReport.Image = ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(m_TemplateDataImage);
            }
        }
    }
}
