namespace ZENROVIO.BLLMM
{

    public partial class BLLMMBOMHeaderCal
        : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMHeaderCal
    {
    }
}
