#pragma warning disable 1591

namespace ZalveZa.SBBase.Adapter
{

    /// <summary>
    /// Result grid with no behaviour beyond its base.
    /// </summary>
    public partial class CustomerPermission_Result : ZalveZa.Adapter.AdapterResultGrid
    {
    }
}

#pragma warning restore 1591
