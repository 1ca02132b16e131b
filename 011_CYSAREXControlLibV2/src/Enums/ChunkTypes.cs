/*
 * Members are named after PNG chunk types, including the animation chunks acTL, fcTL and fdAT.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum ChunkTypes
    {
        IDAT,
        pHYs,
        IHDR,
        acTL,
        fcTL,
        fdAT,
        PLTE,
        tRNS,
        IEND
    }
}
