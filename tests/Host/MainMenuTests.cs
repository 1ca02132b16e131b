// The login's main menus (SP code spMainMenuVerify, 1003701) through the server host, as the client's login
// page (FMLogin) asks for them: SB's AssemblyStart
// registers BLLSBPermission for the code, whose PermissionMainMenuVerify offers each top-level menu of SBMenu
// that the user's rights allow (DALSBPermission), as FMLogin asks for them after the login.
using System;
using System.Data;
using System.IO;
using System.Linq;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.BLL;
using Xunit;
using ZalveZa.Client;
using ZalveZa.Data;
using ZalveZa.SBBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Host
{
    public class MainMenuTests : IClassFixture<ServerHostFixture>
    {
        public MainMenuTests(ServerHostFixture fixture) { }

        private static DataSet Call(long sessionID, int wsType, DataTable table, out enDataProxyError proxy, out string message, params object[] parms)
        {
            DataSet ds = new DataSet("IN");
            DataTable p = ds.Tables.Add("Parms");
            for (int i = 0; i < parms.Length; i += 2) p.Columns.Add((string)parms[i], parms[i + 1].GetType());
            p.Rows.Add(Enumerable.Range(0, parms.Length / 2).Select(i => parms[2 * i + 1]).ToArray());
            if (table != null) ds.Tables.Add(table);
            byte[] request;
            using (MemoryStream ms = new MemoryStream()) { ds.WriteXml(ms, XmlWriteMode.WriteSchema); request = ms.ToArray(); }
            int db, row;
            byte[] answer = ClientHelper.RequestRemoteServer("", sessionID, "", "", wsType, request, out proxy, out db, out message, out row);
            if (answer == null) return null;
            DataSet result = new DataSet();
            using (MemoryStream ms = new MemoryStream(answer)) result.ReadXml(ms, XmlReadMode.ReadSchema);
            return result;
        }

        private static long AdminSession()
        {
            enDataProxyError proxy;
            string message;
            DataSet ds = Call(0, WS.WS_Login, null, out proxy, out message,
                "LoginName", "admin", "UserPassword", "D41D8CD98F00B204E9800998ECF8427E", "ClientIP", "127.0.0.1");
            return Convert.ToInt64(ds.Tables["Result"].Rows[0]["SessionID"]);
        }

        private static string[] Menus(long session, string loginName)
        {
            DataTable dtIN = new DataTable("IN");
            dtIN.Columns.Add("LoginName", typeof(string));
            dtIN.Rows.Add(loginName);
            enDataProxyError proxy;
            string message;
            DataSet ds = Call(session, WS.WS_Execute, dtIN, out proxy, out message, "SPType", (int)SPType.spMainMenuVerify, "LogMoreInfo", "");
            Assert.True(proxy == enDataProxyError.None, message);
            return ds.Tables["Result"].Rows.Cast<DataRow>().Select(r => r["PageURL"].ToString().Trim()).OrderBy(u => u).ToArray();
        }

        [Fact]
        public void TheAdministratorsLoginBringsTheSeededMainMenus()
        {
            // The client's login page over the client's data calls, joined to the server as the client program joins them.
            ZalveZa.MainForm.Program.Start();
            try
            {
                using (FMLogin login = new FMLogin(null))
                    Assert.True(login.Login("admin", ""), login.LoginMessage);
            }
            finally
            {
                WSSynCaller.Transport = null;
            }
            DataRow[] rows = FMLogin.PermissionMenu.Table.Rows.Cast<DataRow>().OrderBy(r => Convert.ToInt32(r["MenuID"])).ToArray();
            Assert.Equal(new[] { "210?_BizObjID=10036", "211?_BizObjID=15", "221?_BizObjID=33", "232?_BizObjID=10038" }, rows.Take(4).Select(r => r["PageURL"].ToString().Trim()));
            Assert.Equal("用户管理", rows[0]["MenuName"].ToString().TrimEnd());
            Assert.True(Convert.ToBoolean(rows[3]["ShowInDialog"]));
        }

        [Fact]
        public void AUsersMenusFollowItsRightsAndABarredUserGetsNone()
        {
            long session = AdminSession();
            enDataProxyError proxy;
            string message;
            // dora: no administrator; menu 2 granted to her, menu 3 to her group, menu 4 left unchecked.
            // eve: in the administrators' group but barred from logging in. Menu 998 is switched off, menu 999 a sub-menu.
            Call(session, WS.WS_DirectCall, null, out proxy, out message, "SQL",
                "insert dbo.SBUserGroup ( UserGroup, IsAdminGroup ) values ( N'clerks', 0 ) "
                + "insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'dora', 0 ) "
                + "insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'eve', 1 ) "
                + "insert dbo.SBUserRelation ( UserID, UserGroupID ) select u.UserID, g.UserGroupID from dbo.SBUser u, dbo.SBUserGroup g where u.LoginName = N'dora' and g.UserGroup = N'clerks' "
                + "insert dbo.SBUserRelation ( UserID, UserGroupID ) select UserID, 1 from dbo.SBUser where LoginName = N'eve' "
                + "insert dbo.SBPermission ( UserID, OperationCode, PermissionType ) select UserID, 'M2.M', 1 from dbo.SBUser where LoginName = N'dora' "
                + "insert dbo.SBPermission ( UserGroupID, OperationCode, PermissionType ) select UserGroupID, 'M3.M', 1 from dbo.SBUserGroup where UserGroup = N'clerks' "
                + "insert dbo.SBPermission ( UserID, OperationCode, PermissionType ) select UserID, 'M1.M', 0 from dbo.SBUser where LoginName = N'dora' "
                + "insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationNotCheck ) values ( 'M4.M', N'修改密码', 1 ) "
                + "insert dbo.SBMenu ( MenuID, MenuName, PageURL, Forbidden ) values ( 998, N'停用', '212?Off', 1 ) "
                + "insert dbo.SBMenu ( MenuID, ParentMenuID, MenuName, PageURL ) values ( 999, 1, N'子菜单', '216?Sub' )");
            Assert.True(proxy == enDataProxyError.None, message);

            Assert.Equal(new[] { "211?_BizObjID=15", "221?_BizObjID=33", "232?_BizObjID=10038" }, Menus(session, "dora"));
            Assert.Empty(Menus(session, "eve"));
            string[] admins = Menus(session, "admin");
            Assert.Subset(new System.Collections.Generic.HashSet<string>(admins), new System.Collections.Generic.HashSet<string> { "210?_BizObjID=10036", "211?_BizObjID=15", "221?_BizObjID=33", "232?_BizObjID=10038" });
            Assert.DoesNotContain("212?Off", admins);
            Assert.DoesNotContain("216?Sub", admins);
        }
    }
}
