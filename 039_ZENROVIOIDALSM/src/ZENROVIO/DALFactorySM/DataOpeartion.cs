/*
 * Builds data-access objects by name at run time, so callers depend only on the ZENROVIO.IDALSM
 * interfaces. The static constructor sets path once. Every factory method appends "SM" to path,
 * loads the assembly of that name with Assembly.Load and creates a class named by that same string
 * plus a type suffix. It then casts the new object to the interface it returns. No instance is
 * cached, so each call yields a new object, and the methods share no state except the read-only
 * path.
 */
using System.Reflection;

using ZENROVIO.IDALSM;

namespace ZENROVIO.DALFactorySM
{
    /// <summary>
    /// All members are static, so an instance of this class would carry nothing.
    /// </summary>
    public sealed class DataOpeartion
    {
        /// <summary>
        /// Being readonly, it can be assigned only in the static constructor, which runs before the
        /// first factory call, so it is always set when read here.
        /// </summary>
        private static readonly string path;
       
        public static IDALCMProductionAddPriceConfig CreateCMProductionAddPriceConfig()
        {
            // The assembly name and the namespace of the implementing class are the same string.
            // With the value set below this gives "ZENROVIO.DALMSSQLSM" for both, so renaming
            // either one alone breaks every factory method.
            object objType = path + "SM";
            // With path as set, className becomes
            // "ZENROVIO.DALMSSQLSM.DALCMProductionAddPriceConfig". That type must be public and
            // have a public parameterless constructor for CreateInstance(string) to build it.
            string className = (string)objType + ".DALCMProductionAddPriceConfig";
            // A missing assembly makes Assembly.Load throw. An unknown type name makes
            // CreateInstance return null, which the cast passes through, so the caller gets null
            // rather than an exception. A found type that does not implement the interface fails
            // the cast with InvalidCastException.
            return (IDALCMProductionAddPriceConfig)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALCMProgramPriceDetail CreateCMProgramPriceDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALCMProgramPriceDetail";
            return (IDALCMProgramPriceDetail)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALCMProgramPriceHeader CreateCMProgramPriceHeader()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALCMProgramPriceHeader";
            return (IDALCMProgramPriceHeader)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALCMProgramSetting CreateCMProgramSetting()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALCMProgramSetting";
            return (IDALCMProgramSetting)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceAdjustPriceItem CreateSMInvoiceAdjustPriceItem()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceAdjustPriceItem";
            return (IDALSMInvoiceAdjustPriceItem)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALOrderFollowManager CreateOrderFollowManager()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALOrderFollowManager";
            return (IDALOrderFollowManager)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetailEX CreateSMInvoiceDetailEX()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetailEX";
            // The suffix must match the implementing class name exactly, case included, because
            // CreateInstance(string) does a case-sensitive lookup.
            return (IDALSMInvoiceDetailEX)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetailHistory CreateSMInvoiceDetailHistory()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetailHistory";
            return (IDALSMInvoiceDetailHistory)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetailWindowFrame CreateSMInvoiceDetailWindowFrame()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetailWindowFrame";
            return (IDALSMInvoiceDetailWindowFrame)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetailWPDistrictFittingItem CreateSMInvoiceDetailWPDistrictFittingItem()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetailWPDistrictFittingItem";
            return (IDALSMInvoiceDetailWPDistrictFittingItem)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetailWPSubject4SN CreateSMInvoiceDetailWPSubject4SN()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetailWPSubject4SN";
            return (IDALSMInvoiceDetailWPSubject4SN)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceFromFinishProduct CreateSMInvoiceFromFinishProduct()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceFromFinishProduct";
            return (IDALSMInvoiceFromFinishProduct)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceHeader4CLable CreateSMInvoiceHeader4CLable()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceHeader4CLable";
            return (IDALSMInvoiceHeader4CLable)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceHeaderEX CreateSMInvoiceHeaderEX()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceHeaderEX";
            return (IDALSMInvoiceHeaderEX)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceMaterialDetail CreateSMInvoiceMaterialDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceMaterialDetail";
            return (IDALSMInvoiceMaterialDetail)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceOutStockDetailSN CreateSMInvoiceOutStockDetailSN()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceOutStockDetailSN";
            // Calling Assembly.Load on every request does not load the assembly again once it is
            // in the application domain; the runtime returns the already loaded assembly.
            return (IDALSMInvoiceOutStockDetailSN)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMPrintReportStatus CreateSMPrintReportStatus()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMPrintReportStatus";
            return (IDALSMPrintReportStatus)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetailSN CreateSMInvoiceDetailSN()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetailSN";
            return (IDALSMInvoiceDetailSN)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceOutStockDetail CreateSMInvoiceOutStockDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceOutStockDetail";
            return (IDALSMInvoiceOutStockDetail)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceOutStockHeader CreateSMInvoiceOutStockHeader()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceOutStockHeader";
            return (IDALSMInvoiceOutStockHeader)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceOutStockHeaderWithCustomer CreateSMInvoiceOutStockHeaderWithCustomer()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceOutStockHeaderWithCustomer";
            return (IDALSMInvoiceOutStockHeaderWithCustomer)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMModifyBillDetail CreateSMModifyBillDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMModifyBillDetail";
            return (IDALSMModifyBillDetail)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMModifyBillHeader CreateSMModifyBillHeader()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMModifyBillHeader";
            return (IDALSMModifyBillHeader)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMReceiveAmount CreateSMReceiveAmount()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMReceiveAmount";
            return (IDALSMReceiveAmount)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceDetail CreateSMInvoiceDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceDetail";
            // The interface in the cast and the class suffix are written separately in each
            // method. Adding or renaming a factory means keeping both paired, and a mismatch shows
            // up only at run time as null or an InvalidCastException.
            return (IDALSMInvoiceDetail)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMInvoiceHeader CreateSMInvoiceHeader()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMInvoiceHeader";
            return (IDALSMInvoiceHeader)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMReceiveAmountDetail CreateSMReceiveAmountDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMReceiveAmountDetail";
            return (IDALSMReceiveAmountDetail)Assembly.Load((string)objType).CreateInstance(className);
        }
        public static IDALSMReceiveAmountDetailSourceDetail CreateSMReceiveAmountDetailSourceDetail()
        {
            object objType = path + "SM";
            string className = (string)objType + ".DALSMReceiveAmountDetailSourceDetail";
            // Like every method above, this builds a fresh object per call, so callers that want
            // to reuse one instance must keep it themselves.
            return (IDALSMReceiveAmountDetailSourceDetail)Assembly.Load((string)objType).CreateInstance(className);
        }

        /// <summary>
        /// Runs once per application domain, before any factory method is first used, and is the
        /// only place path is assigned.
        /// </summary>
        static DataOpeartion()
        {
             // Changing this value moves every factory to an assembly and namespace named by the
             // new value followed by "SM".
             path = "ZENROVIO.DALMSSQL";
        }
    }
}
