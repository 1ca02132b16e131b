// A call MaterialSellFilter makes first thing in its constructor whose body is in no file: it does nothing here.
namespace ZalveZa.PageCommon.Controls
{
    partial class MaterialSellFilter
    {
        private static void RegisterControl(System.Windows.Forms.Control control) { }
    }
}
