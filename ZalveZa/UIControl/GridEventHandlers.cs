// Delegates of the grid's events (073 TSDataGridView, TSInputPrompt) that no file declares; each takes the
// event-args class of the same name that 073 holds.
namespace ZalveZa.UIControl
{
    public delegate void CellPromptClickEventHandler(object sender, CellPromptClickEventArgs e);

    public delegate void CellPromptReturnEventHandler(object sender, CellPromptReturnArgs e);

    public delegate void DataGridViewCellHandledEventHandler(object sender, DataGridViewCellHandledEventArgs e);

    public delegate void DataGridViewColumnHandledEventHandler(object sender, DataGridViewColumnHandledEventArgs e);

    public delegate void ApplySortEventHandler(object sender, ApplySortEventArgs e);

    public delegate void ApplyFilterEventHandler(object sender, ApplyFilterEventArgs e);

    public delegate void CellValidateEventHandler(object sender, CellValidateEventArgs e);

    public delegate void ColumnBuildFilterStringHandler(object sender, ColumnBuildFilterStringArgs e);

    public delegate void ApplyColumnGetQuickFilterHandler(object sender, ApplyColumnGetQuickFilterArgs e);

    public delegate void BeforeInputPromptEventHandler(object sender, BeforeInputPromptEventArgs e);
}
