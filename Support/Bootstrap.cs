namespace Support
{
    /// <summary>The start-up hook BLLAMSMInvoiceHeaderAnalyse runs before it creates its DAL; the files show
    /// nothing it sets up.</summary>
    public static class Bootstrap
    {
        public static void Initialize() { }
    }
}
