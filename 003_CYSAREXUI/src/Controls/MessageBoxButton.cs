namespace CYSAREX.UI.Controls
{
    /// <summary>
    /// The button sets of the product's message dialogs.
    /// </summary>
    public enum MessageBoxButton
    {
        OK,
        OKCancel,
        YesNo,
        Cancel,
        ContactBuy,
        OKPromptless,
        StopCancel,
    }
}
