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
    /// BD's coding-tree page (31011), opened by its URL through 058's BDPageFactory as the module loader joins it: its
    /// query asks the server for the codes of the class the page is opened for, and the tree shows each top class with
    /// the codes under it. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDNCodeTreePageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDNCodeTreePageTests()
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
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]) : "";
            if (configTable == "_BizQueryHeaderButton")
            {
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ButtonGroupText" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Enabled", "BizMTButtonID" })
                    result.Columns.Add(column, typeof(int));
            }
            else if (configTable == "_BizCriteria")
            {
                // the object's criteria: none (the columns only)
                foreach (string column in ("FieldName FieldCaption DataType DefaultValue PromptReturnField AggregateComputeDftType ToQueryFieldName " +
                    "DefaultValueTo MaxValue MinValue FormatString TSIDColumnName TSCodeColumnName TSTextColumnName TSListColumns").Split(' '))
                    result.Columns.Add(column, typeof(string));
                foreach (string column in ("ControlType Visible Visibility Forbidden ShowSeq RangeInput HasPrompt PromptBizObjID NCodeClassID " +
                    "AggregateGroupDftSeq MatchPattern AggregateRowToColumn EditorType EditorRow EditorColumn ColumnWidth RowHeight CanBeEmpty " +
                    "ReadOnly PromptStepAllowNotExists MaxLength TextAlign TSValueMember TSGetFocusMember TSLostFocusMember").Split(' '))
                    result.Columns.Add(column, typeof(int));
            }
            else if (configTable == "_BizResult")
            {
                // the object's result columns: none configured (the tree shows the query's own fields)
                foreach (string column in ("FieldName FieldCaption MappingName UpperHeaderText DefaultValue FieldExpression ExpRelateFields " +
                    "DataType FormatString MaxValue MinValue PromptReturnField TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName").Split(' '))
                    result.Columns.Add(column, typeof(string));
                foreach (string column in ("ShowSeq Width Visible Visibility Frozen TextAlign EditorType ColumnNeedSum PrintDisplay Alignment " +
                    "IsAlternatingColumn AlternatingSameHide TextBoxReadOnly CanBeEmpty TSInitIDColumn TSInitCodeColumn TSInitTextColumn " +
                    "AlwaysSelected ControlType HasPrompt MaxLength NCodeClassID PromptBizObjID TSGetFocusMember TSLostFocusMember " +
                    "TSValueMember ReadOnly").Split(' '))
                    result.Columns.Add(column, typeof(int));
                result.Columns.Add("Width_rpt", typeof(float));
            }
            else if (configTable == "_Shortcut")
            {
                foreach (string column in new[] { "MTButtonAction", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "KeyAlt", "KeyControl", "KeyShift" })
                    result.Columns.Add(column, typeof(bool));
            }
            else if (wsType == WS.WS_GetPage)
            {
                foreach (string column in new[] { "fTVItemText", "fTVItemName", "NCodeNameFull", "Description" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "fTVItemID", "fTVParentItemID", "BizObjID", "fTVNCodeClassID", "fTVNCodeIsLeaf", "NCodeForbidden", "ShowSeq", "ShowType", "ClassIsUserDefine", "NCodeLevel" })
                    result.Columns.Add(column, typeof(int));
                result.Rows.Add("Profiles", "Profiles", "Profiles", "", 7, 0, 31012, 3, 0, 0, 1, 0, 1, 1);
                result.Rows.Add("Frames", "Frames", "Profiles/Frames", "", 8, 7, 31012, 3, 1, 0, 1, 0, 1, 2);
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(2);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31011QueriesItsClassAndShowsTheCodeTree()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL("31011?_BizObjID=31011&fTVNCodeClassID=3");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.BD.NCodePage>(page);
                BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
                TreeView tree = (TreeView)typeof(ZalveZa.BD.NCodePage).GetField("tvNCode", field).GetValue(page);
                IntPtr handle = tree.Handle; // the tree loads a class's codes through BeginInvoke, as when it is shown
                page.PreShowPage();
                ((ZalveZa.BD.Presentation.NCodePage_Query)typeof(ZalveZa.BD.NCodePage).GetField("presenter", field).GetValue(page)).PerformQuery();
                Application.DoEvents();

                DataRow query = requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"].Rows[0];
                Assert.Equal(31011, Convert.ToInt32(query["BizObjID"]));
                Assert.Contains("fTVNCodeClassID=3", Convert.ToString(query["FieldsCriteria"]));
                TreeNode profiles = Assert.Single(Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>());
                Assert.Equal("Profiles(Profiles)", profiles.Text);
                profiles.Expand();
                Application.DoEvents();
                Assert.Equal("Frames(Frames)", Assert.Single(profiles.Nodes.Cast<TreeNode>()).Text);
            }
        }
    }
}
