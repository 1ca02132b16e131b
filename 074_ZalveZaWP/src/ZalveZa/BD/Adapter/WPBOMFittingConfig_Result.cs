using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// Adds no members; it exists as its own type deriving from ItemAttribQueryPage_Result.
    /// </summary>
    public partial class WPBOMFittingConfig_Result : ItemAttribQueryPage_Result
    {
    }
}
