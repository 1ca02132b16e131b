namespace ZENROVIO.BLLCommon
{
    /// <summary>How the BLL classes get their DAL objects: through the parts' DAL factories (DataOpeartion),
    /// the only way this build has.</summary>
    public static class BLLCommonHelper
    {
        public static bool IfUseDALFactory = true;
    }
}
