namespace ZENROVIO.DALProfile
{
    /// <summary>The configuration values the DAL branches on.</summary>
    public static class ConfigData
    {
        /// <summary>The kind of database server a request runs against.</summary>
        public enum DBTypeEnum
        {
            MSSqlServer2000,
            MSSqlServer2005
        }
    }
}
