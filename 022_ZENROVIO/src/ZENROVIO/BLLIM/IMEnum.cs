namespace ZENROVIO.BLLIM
{
    public static class IMEnum
    {
        /// <summary>The codes IM's AssemblyStart registers for BLLBalWarehouse, paired with its cases in their order
        /// (the client sends 1014501 for the colour list, 1014503 to hide and 1014504 to unhide).</summary>
        public enum SPTypeBalWarehouse
        {
            IMBalWarehouse_Delete = 41001,
            GetBalStock = 1014500,
            GetAllColor = 1014501,
            GetUsedColor = 1014502,
            Hidden = 1014503,
            unHidden = 1014504,
            GetHiddenBalStock = 1014505,
            IMGetHiddenBalStock4NewStock = 1014506
        }
    }
}
