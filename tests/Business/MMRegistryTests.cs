using System;
using System.Linq;
using ZENROVIO.BLLCommon;
using Xunit;

namespace Tests.Business
{
    // MM's AssemblyStart, created as the server host creates each part's (the public parameterless type named
    // AssemblyStart in the part's assembly), answers MM's SP codes with the class it registers, and that class
    // names a public method the code runs.
    public class MMRegistryTests
    {
        private static readonly object started = Start();

        private static object Start()
        {
            Type start = typeof(ZENROVIO.BLLMM.BLLMMItemBase).Assembly.GetTypes().Single(t => t.Name == "AssemblyStart");
            return Activator.CreateInstance(start);
        }

        [Theory]
        [InlineData(1022904, typeof(ZENROVIO.BLLMM.BLLMMBOMDoorHeaderParmValueLimit), "VerifyBillParmValue")]
        [InlineData(1105705, typeof(ZENROVIO.BLLMM.BLLMMBOMDoorFormulaDetail), "DeleteBOMDoorFormulaDetailID")]
        [InlineData(271511, typeof(ZENROVIO.BLLMM.BLLMMBOMHeaderCal), "CalRouteSNQty")]
        [InlineData(1001801, typeof(ZENROVIO.BLLMM.BLLMMBOMDoorHeaderAndPram), "Update")]
        [InlineData(1000102, typeof(ZENROVIO.BLLMM.BLLMMBOMHeaderAndPram), "Upate")]
        public void CodeReachesItsClassAndMethod(int spType, Type expected, string method)
        {
            Assert.NotNull(started);
            object bll = BLLHelper.RaiseGetBLLObjectEvent(spType);
            Assert.IsType(expected, bll);
            Assert.Equal(method, ((BLLObjectBase)bll).GetSPTypeMethod(spType));
            Assert.Contains(bll.GetType().GetMethods(), m => m.Name == method);
        }

        [Fact]
        public void CodeInAGapOfItsBlockIsNotAnswered()
        {
            Assert.NotNull(started);
            Assert.Null(BLLHelper.RaiseGetBLLObjectEvent(39704));
        }
    }
}
