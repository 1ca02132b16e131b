// What the measuring line drawn in the DXF profile windows defines (ZalveZa.TD), written from part 070's callers
// (DxfColorForm, DxfForm, DxfMergeForm): nothing, the profile's body width or height, or its base point.
namespace ZalveZa.TD
{
    public enum enDefineType { None, BodyWidth, BodyHeight, BasePoint }
}
