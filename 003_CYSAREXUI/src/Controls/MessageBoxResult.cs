namespace CYSAREX.UI.Controls
{
    /// <summary>
    /// What the user chose in a message dialog; None when it was closed without a button.
    /// </summary>
    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
        Buy,
        Contact,
        Promptless,
    }
}
