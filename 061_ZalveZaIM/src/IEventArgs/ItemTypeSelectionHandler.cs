/*
 * Handler signature for item type selection, taking sender and ItemTypeSelectionEventArgs.
 */
namespace ZalveZa.IM.IEventArgs
{
    public delegate void ItemTypeSelectionHandler(object sender, ItemTypeSelectionEventArgs e);
}
