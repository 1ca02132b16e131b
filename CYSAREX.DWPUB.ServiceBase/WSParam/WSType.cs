namespace CYSAREX.DWPUB.ServiceBase.WSParam
{
    /// <summary>
    /// The kinds of request a client sends to the server (the WSType of IRemotingObject.RequestDirect and of
    /// ParamIN), one list for both ends.
    /// </summary>
    public static class WSType
    {
        public const int WS_Execute = 1, WS_GetOnePage = 2, WS_DirectQuery = 3, WS_DirectCall = 4,
            WS_ExecuteByUIBase = 5, WS_GetPage = 6, WS_MultiSubmit = 7, WS_GetRecord = 8, WS_Aggregate = 9,
            WS_MultiInputTransaction = 10, WS_ExecuteSQL = 11, WS_BizObjConfig = 12, WS_FieldControl = 13;

        /// <summary>The login: "Parms" LoginName, UserPassword (as the client's LoginPassword hashes it),
        /// ClientIP; the answer's "Result" row holds SessionID, LoginUserID, LoginName, DataBaseName, IsAdminGroup.</summary>
        public const int WS_Login = 14;

        /// <summary>The check call the updater's WSHelper.CheckWS sends: the server and its database answer.</summary>
        public const int WS_Check = 99;
    }
}
