using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's password change (page 232, LoginPwdChange), opened by its URL through 067's PageFactory as CM's system
    /// settings open it: the page shows the login's name; saved, it sends SB's password change the old password,
    /// the new one and its repeat hashed as the login hashes them. The server is a fake behind WSSynCaller's
    /// Transport seam.
    /// </summary>
    public class SBLoginPwdChangeTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private readonly string savedLoginName = ZalveZa.AppConfig.Settings.LoginName;

        public SBLoginPwdChangeTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.AppConfig.Settings.LoginName = savedLoginName;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            DataTable parms = request.Tables["Parms"];
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms.Rows[0]["TableName"]) : "";
            if (configTable == "_BizMaintenance")
            {
                // the password change's fields: the login name shown, the old password, the new one and its repeat
                foreach (string name in new[] { "LoginNameCurr", "UserPasswordOld", "UserPassword", "UserPasswordSnd" })
                    Fill(result, true, new object[,]
                    {
                        { "FieldName", name }, { "FieldCaption", name }, { "DataType", "t_Code" }, { "ControlType", (int)ZalveZa.UIControl.ERPEditorTypes.Text },
                        { "Visible", 1 }, { "Visible_Add", 1 }, { "Visible_Edit", 1 }, { "Visible_View", 1 }, { "Visible_Approved", 1 }, { "Visibility", 1 },
                        { "ReadOnly_Add", 0 }, { "ReadOnly_Edit", 0 }, { "ReadOnly_Approved", 1 }, { "TextBoxReadOnly", 0 }, { "GroupSeq", 0 }, { "ShowSeq", 1 },
                        { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ShowEditorTo", 0 }, { "NeedClear", 0 },
                        { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 },
                        { "HasPrompt", 0 }, { "PromptBizObjID", 0 }, { "NCodeClassID", 0 }, { "PromptReturnField", "" },
                        { "EditorType", (int)ZalveZa.UIControl.ERPEditorTypes.Text }, { "ColumnWidth", 1 }, { "RowHeight", 1 }, { "CanBeEmpty", 1 }, { "ReadOnly", 0 },
                        { "PromptStepAllowNotExists", 0 }, { "DefaultValueTo", "" }, { "MaxLength", 20 }, { "MaxValue", "" },
                        { "MinValue", "" }, { "FormatString", "" }, { "TextAlign", 0 }, { "TSValueMember", 0 }, { "TSGetFocusMember", 0 },
                        { "TSLostFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSCodeColumnName", "" }, { "TSTextColumnName", "" },
                        { "TSListColumns", "" },
                    });
                result.Columns.Add("EditorRow", typeof(int));
                result.Columns.Add("EditorColumn", typeof(int));
            }
            else if (configTable == "_BizMTButton")
            {
                // the page's toolbar button
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ImageResName", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Visible_Add", "Visible_Edit", "Enabled_Add", "Enabled_Edit", "MTButtonType" })
                    result.Columns.Add(column, typeof(int));
                foreach (string column in new[] { "KeyAlt", "KeyShift", "KeyControl", "HasChildButton" })
                    result.Columns.Add(column, typeof(bool));
                // its save: the fields read, then SB's password change (1003603, BLLSBUser.ChangePassword)
                result.Rows.Add("btnSaveAdd", "保存", "RF&SP-1003603", null, null, null, null, 1, 1, 1, 1, 1, 1, 1, 0, false, false, false, false);
            }
            else if (configTable == "_Shortcut")
            {
                foreach (string column in new[] { "MTButtonAction", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "KeyAlt", "KeyControl", "KeyShift" })
                    result.Columns.Add(column, typeof(bool));
            }
            else if (wsType == WS.WS_FieldControl)
            {
                // the user's field rights: no field restricted
                result.Columns.Add("FieldName", typeof(string));
                result.Columns.Add("RightFieldQuery", typeof(bool));
                result.Columns.Add("RightFieldEdit", typeof(bool));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static void Fill(DataTable table, bool addRow, object[,] columns)
        {
            for (int i = 0; i < columns.GetLength(0); i++)
                if (!table.Columns.Contains((string)columns[i, 0]))
                    table.Columns.Add((string)columns[i, 0], columns[i, 1].GetType());
            DataRow row = table.NewRow();
            for (int i = 0; i < columns.GetLength(0); i++)
                row[(string)columns[i, 0]] = columns[i, 1];
            if (addRow) table.Rows.Add(row);
        }

        [Fact]
        public void PageUrl232SendsTheLoginsOldAndNewPasswordsHashed()
        {
            ZalveZa.AppConfig.Settings.LoginName = "dora";
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL("232?_BizObjID=10038");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.SBBase.LoginPwdChange>(page);
                page.PreShowPage();
                Application.DoEvents();
                Assert.Equal("dora", FindEditor((Control)page, "LoginNameCurr").Text);
                FindEditor((Control)page, "UserPasswordOld").Text = "old";
                FindEditor((Control)page, "UserPassword").Text = "new1";
                FindEditor((Control)page, "UserPasswordSnd").Text = "new1";
                FindButton((Control)page, "btnSaveAdd").PerformClick();
                Application.DoEvents();
                DataSet change = requests.Last(r => r.Key == WS.WS_ExecuteByUIBase).Value;
                Assert.Equal("1003603", Convert.ToString(change.Tables["Parms"].Rows[0]["SPType"]));
                DataRow row = change.Tables["IN"].Rows[0];
                Assert.Equal("dora", Convert.ToString(row["LoginNameCurr"]));
                Assert.Equal(ERP.Win.Encryptor.LoginPassword.GetHashString("old"), row["UserPasswordOld"]);
                Assert.Equal(ERP.Win.Encryptor.LoginPassword.GetHashString("new1"), row["UserPassword"]);
                Assert.Equal(row["UserPassword"], row["UserPasswordSnd"]);
            }
        }

        private static ZalveZa.UIControl.ITSEditor FindEditor(Control parent, string fieldName)
        {
            return parent.Controls.OfType<ZalveZa.UIControl.ITSEditor>().FirstOrDefault(e => e.JFieldName == fieldName)
                ?? parent.Controls.Cast<Control>().Select(c => FindEditor(c, fieldName)).FirstOrDefault(e => e != null);
        }

        private static ToolStripItem FindButton(Control parent, string name)
        {
            return parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == name)
                ?? parent.Controls.Cast<Control>().Select(c => FindButton(c, name)).FirstOrDefault(b => b != null);
        }
    }
}
