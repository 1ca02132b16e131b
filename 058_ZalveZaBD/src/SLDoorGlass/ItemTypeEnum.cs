// The item types frmEditItemSeries gives a new series item (in no file, written from its use): the window
// types are ItemType 30 and 40 (the series items the server checks names among are ItemType 30; SM's door
// detail opens its window page for both).
namespace ZalveZa.BD.SLDoorGlass
{
    public enum ItemTypeEnum
    {
        窗型 = 30,
        组合窗型 = 40,
    }
}
