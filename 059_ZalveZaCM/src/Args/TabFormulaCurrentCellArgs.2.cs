using System.Windows.Forms;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// TabPage行改变事件
    /// </summary>
    public delegate void TabFormulaCurrentCellHandler(object sender, TabFormulaCurrentCellArgs e);
}
