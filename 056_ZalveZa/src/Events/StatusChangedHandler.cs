/*
 * Declares a callback signature that receives the sender and a ChangeEventArgs.
 */
namespace Events
{
    internal delegate void StatusChangedHandler(object sender, ChangeEventArgs e);
}
