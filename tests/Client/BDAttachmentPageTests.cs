using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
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
    /// BD's attachment page (1068), opened by its URL through 058's BDPageFactory as a bill's attachment list opens one
    /// attachment: the page reads the attachment's record and shows its size; an attachment already approved opens
    /// approved, one not approved to edit. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDAttachmentPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDAttachmentPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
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
                // the attachment's fields
                foreach (string name in new[] { "AccessoryFileName", "AccessoryFileSizeText", "FilePrompt", "AccessoryApprover" })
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
                // the page's toolbar buttons: none configured
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ImageResName", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Visible_Add", "Visible_Edit", "Enabled_Add", "Enabled_Edit", "MTButtonType" })
                    result.Columns.Add(column, typeof(int));
                foreach (string column in new[] { "KeyAlt", "KeyShift", "KeyControl", "HasChildButton" })
                    result.Columns.Add(column, typeof(bool));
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
            else if (wsType == WS.WS_GetRecord)
            {
                // attachment 42 (a 1.5 KB drawing), approved; attachment 43 not
                string key = Convert.ToString(parms.Rows[0]["PKeyValue"]);
                foreach (string column in new[] { "AccessoryFileName", "AccessorySuffixName", "AccessoryApprover" })
                    result.Columns.Add(column, typeof(string));
                result.Columns.Add("AccessoryID", typeof(long));
                result.Columns.Add("AccessoryFileSize", typeof(int));
                result.Rows.Add("drawing", ".dwg", key == "42" ? "boss" : null, Convert.ToInt64(key), 1536);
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
        public void PageUrl1068ShowsTheAttachmentAndOpensAnApprovedOneApproved()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            Assert.Equal("_Approved", Open("42", "1.50 KB"));
            Assert.Equal("_Edit", Open("43", "1.50 KB"));
        }

        private string Open(string key, string sizeText)
        {
            IPageApp page = RequestPage.GetPageByURL("1068?_BizObjID=396&_PageStatus=_Edit&_PKeyValue=" + key + "&AccessoryBillID=9&AccessorySourceType=1");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.BD.BDAccessory_d>(page);
                page.PreShowPage();
                Application.DoEvents();
                Assert.Equal(key, Convert.ToString(requests.Last(r => r.Key == WS.WS_GetRecord).Value.Tables["Parms"].Rows[0]["PKeyValue"]));
                ZalveZa.Presentation.PresentationEdit edit = (ZalveZa.Presentation.PresentationEdit)typeof(ZalveZa.UIBase.UIDefine)
                    .GetField("peOperate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                Assert.Equal(sizeText, Convert.ToString(((ZalveZa.Adapter.AdapterFieldBase)edit.AdapterField).GetEditor("AccessoryFileSizeText").Value4DB));
                return edit.EditPageStatus;
            }
        }
    }
}
