using System;
using System.IO;
using System.Reflection;
using ZENROVIO.BLLCommon;
using Xunit;

namespace Tests.Business
{
    // RP's AssemblyStart, created as the server host creates every built part's (ZENROVIO.BLLRP.dll beside
    // the program, by reflection), hands out for RP's ranges of codes the object that serves them.
    public class RPRegistryTests
    {
        private static readonly object started = Start();

        private static object Start()
        {
            Assembly rp = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENROVIO.BLLRP.dll"));
            return Activator.CreateInstance(rp.GetType("ZENROVIO.BLLRP.Factory.AssemblyStart"));
        }

        [Theory]
        [InlineData(1020200, "ZENROVIO.BLLRP.BLLRPPaymentHeader", "Insert")]
        [InlineData(1020209, "ZENROVIO.BLLRP.BLLRPPaymentHeader", "Cancel")]
        [InlineData(1020300, "ZENROVIO.BLLRP.BLLRPPaymentDetail", null)]
        [InlineData(1109700, "ZENROVIO.BLLRP.BLLRPOtherPaymentHeader", null)]
        public void RPCodesGetTheirObjects(int spType, string expected, string method)
        {
            Assert.NotNull(started);
            BLLObjectBase bll = (BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType);
            Assert.Equal(expected, bll.GetType().FullName);
            string named = bll.GetSPTypeMethod(spType);
            if (method != null) Assert.Equal(method, named);
            else Assert.False(string.IsNullOrEmpty(named));
        }
    }
}
