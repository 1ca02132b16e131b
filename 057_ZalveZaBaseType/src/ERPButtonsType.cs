/*
 * Declares the handler signature for events that carry a UIReadyEventArgs.
 */
namespace ZalveZa.BaseType
{
    public delegate void UIReadyEventHandler(object sender, UIReadyEventArgs e);

}
