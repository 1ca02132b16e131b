using System;
using System.Linq;
using ZENROVIO.BLLCommon;
using Xunit;

namespace Tests.Business
{
    // SM's AssemblyStart, created as the server host creates each part's (the public parameterless type named
    // AssemblyStart in the part's assembly), answers SM's SP codes with the class it registers, and that class
    // names a public method the code runs (the detail's through SPType, with the codes the client's pages send).
    public class SMRegistryTests
    {
        private static readonly object started = Start();

        private static object Start()
        {
            Type start = typeof(ZENROVIO.BLLSM.BLLSMInvoiceDetail).Assembly.GetTypes().Single(t => t.Name == "AssemblyStart");
            return Activator.CreateInstance(start);
        }

        [Theory]
        [InlineData(1000000, typeof(ZENROVIO.BLLSM.BLLSMInvoiceHeader), "Insert")]
        [InlineData(1000104, typeof(ZENROVIO.BLLSM.BLLSMInvoiceDetail), "Insert")]
        [InlineData(1000137, typeof(ZENROVIO.BLLSM.BLLSMInvoiceDetail), "EXInvoiceDetailModify")]
        [InlineData(1000143, typeof(ZENROVIO.BLLSM.BLLSMInvoiceDetail), "BuildCustomBrand")]
        [InlineData(1009901, typeof(ZENROVIO.BLLSM.BLLSMModifyBillHeader), "Insert")]
        [InlineData(1022205, typeof(ZENROVIO.BLLSM.BLLSMInvoiceOutStockHeader), "BLLSMInvoiceOutStockHeader_Approve")]
        public void CodeReachesItsClassAndMethod(int spType, Type expected, string method)
        {
            Assert.NotNull(started);
            object bll = BLLHelper.RaiseGetBLLObjectEvent(spType);
            Assert.IsType(expected, bll);
            Assert.Equal(method, ((BLLObjectBase)bll).GetSPTypeMethod(spType));
            Assert.Contains(bll.GetType().GetMethods(), m => m.Name == method);
        }

        [Fact]
        public void CodeInAGapOfTheDetailBlockIsNotAnsweredBySM()
        {
            Assert.NotNull(started);
            Assert.False(BLLHelper.RaiseGetBLLObjectEvent(1000125) is ZENROVIO.BLLSM.BLLSMInvoiceDetail);
        }
    }
}
