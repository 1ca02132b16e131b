// How a TD door item collection changed (ZalveZa.TD), written from part 070's callers (TDDoorItemCollection
// raises ChildTDItemsChangedEventArgs with it).
namespace ZalveZa.TD
{
    public enum enChildTDItemsChangedType { Added, Removed }
}

namespace ZalveZa.TD
{
    /// <summary>Handler of TDDoorItemCollection.ItemChanged.</summary>
    public delegate void ChildTDItemsChangedEventHandler(object sender, ChildTDItemsChangedEventArgs e);
}
