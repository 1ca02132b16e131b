namespace ZENROVIO.Common
{
    /// <summary>The global switches BLLMMBOMDoorFormulaDetail reads; no file sets bBLLIni.</summary>
    internal static class GlobalConstants
    {
        /// <summary>Whether a BLL object registers itself (InitBLLInstance) when it is created.</summary>
        public static bool bBLLIni;
    }
}
