/*
 * Handler signature for display type changes, taking sender and DisplayTypeChangedEventArgs.
 */
using ZalveZa.IM.IEventArgs;
namespace ZalveZa.IM.IEventArgs
{
    public delegate void DisplayTypeChangedHandler(object sender, DisplayTypeChangedEventArgs e);
}
