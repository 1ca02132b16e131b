namespace CYSAREX.DWPUB.Contants
{
    /// <summary>The base-data codes the BD classes name: each the code BD's AssemblyStart registers for the class, in the class's case order.</summary>
    public static class TSBD
    {
        public static class SP
        {
            public enum BD
            {
                Location = 1021600,
                InsertLocation = 1021601,
                UpdateLocation = 1021602,
                DeleteLocation = -1021603,
                BDMSBossModuleSetting = 1017500,
                InsertBDMSBossModuleSetting = 1017501,
                UpdateBDMSBossModuleSetting = 1017502,
                DeleteBDMSBossModuleSetting = -1017503,
                BDMSBossModuleReceiver = 1017600,
                InsertBDMSBossModuleReceiver = 1017601,
                UpdateBDMSBossModuleReceiver = 1017602,
                DeleteBDMSBossModuleReceiver = -1017603,
            }
        }
    }

    /// <summary>The codes under which other BLL classes are fetched through BLLHelper.RaiseGetBLLObjectEvent.</summary>
    public enum BLLObjectIndexs
    {
        BDNCodeBLL = 1001700,
    }
}
