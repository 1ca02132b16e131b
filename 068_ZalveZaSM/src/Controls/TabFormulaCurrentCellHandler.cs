namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// Signals a change of the current cell on the formula tab.
    /// </summary>
    public delegate void TabFormulaCurrentCellHandler(object sender, TabFormulaCurrentCellArgs e);
}
