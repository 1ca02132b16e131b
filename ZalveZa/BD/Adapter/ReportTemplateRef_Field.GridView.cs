// A member of the report template link panel (058 ReportTemplateRef_Field) that its file uses and no piece declares,
// lost with its designer piece: the grid of the template's criteria rows (its placing was lost with that piece).
using ZalveZa.Controls;

namespace ZalveZa.BD.Adapter
{
    public partial class ReportTemplateRef_Field
    {
        private readonly TSDataGridViewExt GridView = new TSDataGridViewExt();
    }
}
