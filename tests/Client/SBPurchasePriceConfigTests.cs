using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.SBBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's purchase price settings (page 235, PurchasePriceConfig) opened by its URL through 067's PageFactory as
    /// the module loader joins it: the page reads the limit-price settings (operation 118) and the other purchase
    /// settings of category 2200 (operation 4100) from the server into its two grids. The server is a fake behind
    /// WSSynCaller's Transport seam.
    /// </summary>
    public class SBPurchasePriceConfigTests : IDisposable
    {
        private readonly List<int> operations = new List<int>();
        private readonly List<object> categories = new List<object>();

        public SBPurchasePriceConfigTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_Execute)
            {
                int operation = Convert.ToInt32(request.Tables["Parms"].Rows[0]["SPType"]);
                operations.Add(operation);
                result.Columns.Add("ConfigKey", typeof(string));
                result.Columns.Add("FieldCaption", typeof(string));
                result.Columns.Add("ConfigValue", typeof(string));
                result.Columns.Add("CanBeEmpty", typeof(bool));
                if (operation == 118)
                {
                    // each setting row carries its value cell's field description
                    foreach (string column in "FieldName DataType FormatString TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName MaxValue MinValue PromptReturnField".Split(' '))
                        result.Columns.Add(column, typeof(string));
                    foreach (string column in "ControlType HasPrompt MaxLength NCodeClassID PromptBizObjID TSGetFocusMember TSLostFocusMember TSValueMember TextAlign".Split(' '))
                        result.Columns.Add(column, typeof(int)).DefaultValue = 0;
                    foreach (string key in new[] { "PMLimitPriceEffectMode", "PMLimitPriceNotPass", "PMLimitPricePassword" })
                    {
                        DataRow row = result.Rows.Add(key, key, "", true);
                        row["FieldName"] = "ConfigValue";
                        row["DataType"] = "t_Code";
                        row["MaxLength"] = 20;
                        foreach (string column in "FormatString TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName PromptReturnField".Split(' '))
                            row[column] = "";
                    }
                }
                else if (operation == 4100)
                {
                    categories.Add(request.Tables[1].Rows[0]["ConfigCategoryID"]);
                    result.Rows.Add("PMPriceFromLast", "取最近价格", "1", true);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl235ShowsTheServersPurchasePriceSettings()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("235");
            using ((Control)page)
            {
                Assert.IsType<PurchasePriceConfig>(page);
                Assert.Equal(new[] { 118, 4100 }, operations);
                Assert.Equal(new object[] { 2200L }, categories);
                TSDataGridViewExt limit = ((Control)page).Controls.Find("grdLimit", true).OfType<TSDataGridViewExt>().Single();
                TSDataGridViewExt other = ((Control)page).Controls.Find("grdOther", true).OfType<TSDataGridViewExt>().Single();
                Assert.Equal(new[] { "PMLimitPriceEffectMode", "PMLimitPriceNotPass", "PMLimitPricePassword" },
                    ((DataView)limit.DataSource).Cast<DataRowView>().Select(r => (string)r["ConfigKey"]));
                Assert.Equal("PMPriceFromLast", ((DataView)other.DataSource)[0]["ConfigKey"]);
            }
        }
    }
}
