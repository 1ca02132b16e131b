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
            new ZENROVIO.BLLPT.Factory.AssemblyStart();
            new ZENROVIO.BLLSN.Factory.AssemblyStart();
            return new object();
        }

        [Theory]
        [InlineData(1004800, typeof(ZENROVIO.BLLAM.BLLRPCurrent))]
        [InlineData(2007100, typeof(ZENROVIO.BLLAM.BLLAMSMInvoiceHeaderAnalyse))]
        [InlineData(2010500, typeof(ZENROVIO.BLLAM.BLLAMSMMaterialHeaderAnalyse))]
        [InlineData(1012400, typeof(ZENROVIO.BLLPT.BLLPTWorkProcedure))]
        [InlineData(1013300, typeof(ZENROVIO.BLLSN.BLLInvoiceSN))]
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

        // OnGetSPTypeMethod names its cases through SPType; a member's value is the code the part's
        // AssemblyStart registers for the class, so a registered code reaches its method.
        [Theory]
        [InlineData(2006600, "PTOuterFlowDetail_Insert")]
        [InlineData(2006601, "PTOuterFlowDetail_Update")]
        [InlineData(2006602, "PTOuterFlowDetail_Delete")]
        public void RegisteredCodesNameTheirMethodsThroughSPType(int spType, string method)
        {
            Assert.Equal(method, new ZENROVIO.BLLPT.BLLPTOuterFlowDetail().GetSPTypeMethod(spType));
        }

        [Fact]
        public void LatticeGlassCodesNameTheirMethods()
        {
            ZENROVIO.BLLWP.BLLWPLatticeGlass bll = new ZENROVIO.BLLWP.BLLWPLatticeGlass();
            Assert.Equal("BLLWPLatticeGlass_Insert", bll.GetSPTypeMethod(1991000));
            Assert.Equal("BLLWPLatticeGlass_Delete", bll.GetSPTypeMethod(1991002));
            Assert.Equal("", bll.GetSPTypeMethod(1991003));
        }

        [Fact]
        public void ClassMappingSPTypeMembersIsAskedThroughTheBase()
        {
            // BLLIMSafeStockQtyGen overrides the SPType form of OnGetSPTypeMethod; the code arrives as int.
            ZENROVIO.BLLIM.BLLIMSafeStockQtyGen bll = new ZENROVIO.BLLIM.BLLIMSafeStockQtyGen();
            Assert.Equal("Update", bll.GetSPTypeMethod(1107000));
            Assert.Equal("Get", bll.GetSPTypeMethod(1107001));
            Assert.Equal("", bll.GetSPTypeMethod(1107002));
        }
    }
}
