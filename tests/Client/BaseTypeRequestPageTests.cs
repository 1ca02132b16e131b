using System;
using System.Collections.Generic;
using Xunit;
using ZalveZa.BaseType;

namespace Tests.Client
{
    /// <summary>
    /// 057's page request (RequestPage.GetPageByURL / GetPageByURLParams, as menus and result adapters open
    /// pages) hands the module factories the page type and its parameters; StringDict's merge rules for them.
    /// The factory here answers only its own page types (9990x) and makes no page.
    /// </summary>
    public class BaseTypeRequestPageTests : IDisposable
    {
        private GetPageEventArgs seen;

        public BaseTypeRequestPageTests() { RequestPage.GetPageEvent += Factory; }

        public void Dispose() { RequestPage.GetPageEvent -= Factory; }

        private void Factory(GetPageEventArgs e)
        {
            if (e.PageType == 99901) { seen = e; e.NoPage = true; }
        }

        [Fact]
        public void UrlAndParameterListReachTheFactoryAsTypeAndDictionary()
        {
            Assert.Null(RequestPage.GetPageByURL("99901?_BizObjID=10003&Mode=1"));
            Assert.Equal("10003", seen.PageParams["_BizObjID"]);
            Assert.Equal("1", seen.PageParams["Mode"]);

            RequestPage.GetPageByURL("99901");
            Assert.Null(seen.PageParams);

            // Pairs after the page type; a repeated key keeps its first value, a key without a value is dropped.
            RequestPage.GetPageByURLParams("99901", "InvoiceNo", "7", "InvoiceNo", "8", "Tail");
            Assert.Equal(new Dictionary<string, string> { { "InvoiceNo", "7" } }, seen.PageParams);
        }

        [Fact]
        public void AValueWithAnEqualsSignAndATrailingAmpersandReachTheFactoryWhole()
        {
            Assert.Null(RequestPage.GetPageByURL("99901?Filter=Qty=1&Mode=2&"));
            Assert.Equal(new Dictionary<string, string> { { "Filter", "Qty=1" }, { "Mode", "2" } }, seen.PageParams);
        }

        [Fact]
        public void APageNoFactoryMakesIsAnError()
        {
            Assert.Equal("The PageURL(99902?x=1) return null.", Assert.Throws<Exception>(() => RequestPage.GetPageByURL("99902?x=1")).Message);
            Assert.Equal("The PageType(99902) return null.", Assert.Throws<Exception>(() => RequestPage.GetPageByURLParams("99902", "x", "1")).Message);
            Assert.Throws<Exception>(() => RequestPage.GetPageByURL(""));
        }

        [Fact]
        public void StringDictMergesKeepOrOverrideAndCombinePutsTheFrontFirst()
        {
            StringDict parms = new StringDict();
            parms.AddRange("A", "1", "B", "2");
            parms.AddRange(new Dictionary<string, string> { { "A", "9" }, { "C", "3" } });
            Assert.Equal("1", parms["A"]);
            Assert.Equal("3", parms["C"]);
            parms.AddRange(new Dictionary<string, string> { { "A", "9" } }, true);
            Assert.Equal("9", parms["A"]);
            parms.AddRange("B", "5");
            Assert.Equal("5", parms["B"]);

            string[] flat = new StringDict { { "K", "V" } }.Combine("30001", "X");
            Assert.Equal(new[] { "30001", "X", "K", "V" }, flat);
        }
    }
}
