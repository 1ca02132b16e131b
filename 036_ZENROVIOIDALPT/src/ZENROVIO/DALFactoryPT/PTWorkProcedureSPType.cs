namespace ZENROVIO.DALFactoryPT.PTWorkProcedure
{
    public static class PTWorkProcedure
    {
        /// <summary>The codes PT's AssemblyStart registers for BLLPTWorkProcedure, as the client sends them
        /// (1012400 new, 1012401 change, 1012402 delete, 1012404 code the procedures).</summary>
        public static class PTWorkProcedureSPType
        {
            public const int Insert = 1012400;
            public const int Update = 1012401;
            public const int Delete = 1012402;
            // No file shows which of 1012403 and 1027301 serves which; this pairing is taken.
            public const int SetParmShowInWorkProcess = 1012403;
            public const int UpdateDevice = 1027301;
            public const int CreateWorkProcedureSNCode = 1012404;
        }
    }
}
