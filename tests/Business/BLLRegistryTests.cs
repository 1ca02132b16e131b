using System;
using ZENROVIO.BLLCommon;
using Xunit;

namespace Tests.Business
{
    // The BLL parts' AssemblyStart classes are the registry of SP codes: once created, BLLHelper hands out
    // for a code the object the part registers for it.
    public class BLLRegistryTests
    {
        private static readonly object started = Start();

        private static object Start()
        {
            new ZENROVIO.BLLAM.Factory.AssemblyStart();
            return new object();
        }

        [Theory]
        [InlineData(1004800, typeof(ZENROVIO.BLLAM.BLLRPCurrent))]
        [InlineData(2007100, typeof(ZENROVIO.BLLAM.BLLAMSMInvoiceHeaderAnalyse))]
        [InlineData(2010500, typeof(ZENROVIO.BLLAM.BLLAMSMMaterialHeaderAnalyse))]
        public void CodeGetsTheClassItsPartRegisters(int spType, Type expected)
        {
            Assert.NotNull(started);
            object bll = BLLHelper.RaiseGetBLLObjectEvent(spType);
            Assert.IsType(expected, bll);
            Assert.False(string.IsNullOrEmpty(((BLLObjectBase)bll).GetSPTypeMethod(spType)));
        }

        [Fact]
        public void UnregisteredAndZeroCodesGetNothing()
        {
            Assert.NotNull(started);
            Assert.Null(BLLHelper.RaiseGetBLLObjectEvent(0));
            Assert.Null(BLLHelper.RaiseGetBLLObjectEvent(4242));
        }
    }
}
