namespace ZENROVIO.Setting
{
    /// <summary>
    /// The product a program runs as. Register.exe accepts SoftWareType=0 (SOLRELIA) and 3 (RENVATOR)
    /// and sends the number to the registration service.
    /// </summary>
    public enum eSoftWareType
    {
        SOLRELIA = 0,
        DW = 1,
        RENVATOR = 3
    }

    /// <summary>How the registration key was issued (SettingDW.RegKeyType).</summary>
    public static class enuRegType
    {
        public const int RegOnline = 0;
        public const int RegPrivateCloud = 1;
    }

    /// <summary>Licensed modules, each a flag in the module licence file.</summary>
    public enum ModuleNames
    {
        ModelApp14,
        ModelApp15,
        ModelApp16,
        ModelApp17,
        ModelRENVATOR01,
        ModelRENVATOR02,
        ModelRENVATOR03,
        ModelRENVATOR04,
        ModelRENVATOR05,
        // the wind-pressure check SM's material configuration (30029) opens: licensed like the others
        ModelWind
    }
}
