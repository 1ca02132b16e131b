/*
 * Handler signature receiving the sender and CoordinateItemArgs for a selected coordinate item.
 */
using ZalveZa.IM;
namespace ZalveZa.IM.Enums
{
    public delegate void SelectedCoordinateItemHandler(object sender, CoordinateItemArgs e);
}
