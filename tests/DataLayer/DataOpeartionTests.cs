using System;
using System.Collections.Generic;
using Xunit;

namespace Tests.DataLayer
{
    /// <summary>
    /// Each DALFactory part's DataOpeartion loads its ZENROVIO.DALMSSQL* assembly by name and creates the
    /// DAL class by name: the assembly must be built under that name and hold the class.
    /// </summary>
    public class DataOpeartionTests
    {
        public static IEnumerable<object[]> Factories()
        {
            yield return Case("ZENROVIO.DALMSSQLAM", "DALAMSMMaterialHeaderAnalyse", () => ZENROVIO.DALFactoryAM.DataOpeartion.CreateSMMaterialHeaderAnalyse());
            yield return Case("ZENROVIO.DALMSSQLBD", "DALBDArea", () => ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDArea());
            yield return Case("ZENROVIO.DALMSSQLIM", "DALIMSafeStockQtyGen", () => ZENROVIO.DALFactoryIM.DataOpeartion.CreateIMSafeStockQtyGen());
            yield return Case("ZENROVIO.DALMSSQLMM", "DALMMAdjustPriceItem", () => ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMAdjustPriceItem());
            yield return Case("ZENROVIO.DALMSSQLPM", "DALPurchaseOrderHeader", () => ZENROVIO.DALFactoryPM.DataOpeartion.CreatePurchaseOrderHeader());
            yield return Case("ZENROVIO.DALMSSQLPT", "DALPTOuterFlowHeader", () => ZENROVIO.DALFactoryPT.DataOpeartion.CreatePTOuterFlowHeader());
            yield return Case("ZENROVIO.DALMSSQLPT", "DALPTPutMeterialHeader", () => ZENROVIO.DALFactoryPT.DataOpeartion.CreatePTPutMeterialHeader());
            yield return Case("ZENROVIO.DALMSSQLRP", "DALRPInvoiceHeader", () => ZENROVIO.DALFactoryRP.DataOpeartion.CreateRPInvoiceHeader());
            yield return Case("ZENROVIO.DALMSSQLSBBase", "DALERPBizObjSQL", () => ZENROVIO.DALFactorySBBase.DataOpeartion.CreateERPBizObjSQL());
            yield return Case("ZENROVIO.DALMSSQLSM", "DALCMProgramSetting", () => ZENROVIO.DALFactorySM.DataOpeartion.CreateCMProgramSetting());
            yield return Case("ZENROVIO.DALMSSQLSN", "DALInvoiceSN", () => ZENROVIO.DALFactorySN.DataOpeartion.CreateInvoiceSN());
            yield return Case("ZENROVIO.DALMSSQLWP", "DALDeviceInterface", () => ZENROVIO.DALFactoryWP.DataOpeartion.CreateDeviceInterface());
            yield return Case("ZENROVIO.DALMSSQLWebOrder", "DALBDBillCoding", () => ZENROVIO.DALFactoryWebOrder.DataOpeartionWebOrder.CreateBDBillCoding());
        }

        private static object[] Case(string assembly, string className, Func<object> create)
        {
            return new object[] { assembly, className, create };
        }

        [Theory]
        [MemberData(nameof(Factories))]
        public void CreateLoadsTheDALClassFromItsAssemblyByName(string assembly, string className, Func<object> create)
        {
            object dal = create();

            Assert.NotNull(dal);
            Assert.Equal(assembly + "." + className, dal.GetType().FullName);
            Assert.Equal(assembly, dal.GetType().Assembly.GetName().Name);
        }
    }
}
