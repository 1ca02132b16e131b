using System;
using System.IO;
using System.Reflection;
using ZENROVIO.BLLCommon;
using Xunit;

namespace Tests.Business
{
    // The AssemblyStart of BD, RP, IM, PM and WP, created as the server host creates every built part's (its
    // ZENROVIO.BLL*.dll beside the program, by reflection), hands out for the part's codes the object that
    // serves them, and that object names the method for the code.
    public class PartRegistryTests
    {
        private static readonly object started = Start("ZENROVIO.BLLBD", "ZENROVIO.BLLRP", "ZENROVIO.BLLIM", "ZENROVIO.BLLPM", "ZENROVIO.BLLWP");

        private static object Start(params string[] parts)
        {
            foreach (string part in parts)
            {
                Assembly a = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, part + ".dll"));
                Activator.CreateInstance(a.GetType(part + ".Factory.AssemblyStart"));
            }
            return new object();
        }

        [Theory]
        [InlineData(1001100, "ZENROVIO.BLLBD.BLLBDEmployee", null)]
        [InlineData(1009700, "CYSAREX.DW.BLLBD.BLLSBSetting", "Update")]
        [InlineData(1113201, "ZENROVIO.BLLBD.BLLBDUpdateFormulaFromServer", "BLLBDUpdateFormulaFromServer_WP")]
        [InlineData(1020200, "ZENROVIO.BLLRP.BLLRPPaymentHeader", "Insert")]
        [InlineData(1020300, "ZENROVIO.BLLRP.BLLRPPaymentDetail", null)]
        [InlineData(1014300, "ZENROVIO.BLLIM.BLLStockBillHeader", "IMStockBillHeader_Insert")]
        [InlineData(42406, "ZENROVIO.BLLIM.BLLStockCheckHeader", "UnApprove")]
        [InlineData(1014400, "ZENROVIO.BLLIM.BLLStockBillDetail", null)]
        [InlineData(1020800, "ZENROVIO.BLLIM.BLLPurchaseMeterialControl", null)]
        [InlineData(1016805, "ZENROVIO.BLLPM.BLLPurchaseOrderHeader", null)]
        [InlineData(1220300, "ZENROVIO.BLLWP.BLLWPProgram", null)]
        public void PartCodesGetTheirObjects(int spType, string expected, string method)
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
