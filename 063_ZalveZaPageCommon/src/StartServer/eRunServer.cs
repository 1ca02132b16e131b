namespace ZalveZa.PageCommon.StartServer
{
    /// <summary>
    /// 服务端口
    /// </summary>
    public enum eRunServer : int
    {
        /// <summary>
        /// MTS服务端口
        /// </summary>
        SOLRELIA = 1438,

        /// <summary>
        /// MTG服务端口
        /// </summary>
        RENVATOR = 1439
    }
}
