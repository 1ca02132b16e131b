namespace CYSAREX.DWPUB.Contants
{
    /// <summary>SP codes of BLL classes of other parts that PT asks the registry for.</summary>
    public static class DataOpeartionRelatedOtherType
    {
        /// <summary>A code BD's AssemblyStart registers for BLLBDNCode (the code items).</summary>
        public const int BLLFactory_BD_NCodeItem = 1001702;
    }

    public static class DALEnum
    {
        /// <summary>The kinds of code item (BD_NCodeType).</summary>
        public enum t_BDNCodeType
        {
            // The value is shown by no file; a distinct value taken.
            WorkProcedure = 90
        }
    }
}
