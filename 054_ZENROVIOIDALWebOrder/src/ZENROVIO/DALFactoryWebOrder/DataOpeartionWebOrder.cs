/*
 * Hands out data-access objects for web order code. Each static Create method loads an assembly by
 * name at run time, creates a class from it by full name and casts the result to the matching
 * interface. The assembly name and the namespace are the same string, built by appending WebOrder
 * to the path field, so every class created here must sit in that assembly under that namespace.
 * Nothing is cached, so each call creates a new object. Callers depend only on the interfaces, and
 * the concrete class is found by name at run time.
 */
using ZENROVIO.IDALWebOrder;

namespace ZENROVIO.DALFactoryWebOrder
{
    public sealed class DataOpeartionWebOrder
    {
        /// <summary>
        /// Prefix shared by every method here; appending WebOrder gives ZENROVIO.DALMSSQLWebOrder
        /// as both the assembly name and the namespace.
        /// </summary>
        static private readonly string path = "ZENROVIO.DALMSSQL";

        /// <summary>
        /// Example: loads ZENROVIO.DALMSSQLWebOrder and creates
        /// ZENROVIO.DALMSSQLWebOrder.DALAppFloatPrice. The methods below follow the same steps and
        /// differ only in the class name and the interface cast.
        /// </summary>
        public static IDALAppFloatPrice CreateAppFloatPrice()
        {
            // ClassNamespace is typed as object, so it is cast back to string in both places it is
            // used.
            object ClassNamespace = path + "WebOrder";
            // Assembly.Load throws if the assembly cannot be found. CreateInstance returns null if
            // the type name is not found, and it needs a public parameterless constructor.
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALAppFloatPrice");
            // A null from CreateInstance passes through this cast and reaches the caller as null.
            // An object that does not implement the interface makes the cast throw
            // InvalidCastException.
            return (IDALAppFloatPrice)objType;
        }

        /// <summary>
        /// Creates DALBDBill from the same assembly.
        /// </summary>
        public static IDALBDBill CreateBDBill()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALBDBill");
            return (IDALBDBill)objType;
        }

        /// <summary>
        /// Creates DALBDBillCoding from the same assembly.
        /// </summary>
        public static IDALBDBillCoding CreateBDBillCoding()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALBDBillCoding");
            return (IDALBDBillCoding)objType;
        }

        /// <summary>
        /// Creates DALBDBillCodingRule from the same assembly.
        /// </summary>
        public static IDALBDBillCodingRule CreateBDBillCodingRule()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALBDBillCodingRule");
            return (IDALBDBillCodingRule)objType;
        }

        /// <summary>
        /// Creates DALBDCustomer from the same assembly.
        /// </summary>
        public static IDALBDCustomer CreateBDCustomer()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALBDCustomer");
            return (IDALBDCustomer)objType;
        }

        /// <summary>
        /// Creates DALBDNCode from the same assembly.
        /// </summary>
        public static IDALBDNCode CreateBDNCode()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALBDNCode");
            return (IDALBDNCode)objType;
        }


        /// <summary>
        /// Creates DALCommonHelper from the same assembly.
        /// </summary>
        public static IDALCommonHelper CreateCommonHelper()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALCommonHelper");
            return (IDALCommonHelper)objType;
        }

        /// <summary>
        /// Creates DALInvoiceSN from the same assembly.
        /// </summary>
        public static IDALInvoiceSN CreateInvoiceSN()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALInvoiceSN");
            return (IDALInvoiceSN)objType;
        }


        /// <summary>
        /// Creates DALMMBOMDoorParmLimitSet and returns it as IDALMMBOMDoorParmLimitSet.
        /// </summary>
        public static IDALMMBOMDoorParmLimitSet CreateMMBOMDoorParmLimitSet()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALMMBOMDoorParmLimitSet");
            return (IDALMMBOMDoorParmLimitSet)objType;
        }

        /// <summary>
        /// Creates DALMMBOMHeader and returns it as IDALMMBOMHeader.
        /// </summary>
        public static IDALMMBOMHeader CreateMMBOMHeader()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALMMBOMHeader");
            return (IDALMMBOMHeader)objType;
        }

        /// <summary>
        /// Creates DALMMItemBase and returns it as IDALMMItemBase.
        /// </summary>
        public static IDALMMItemBase CreateMMItemBase()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALMMItemBase");
            return (IDALMMItemBase)objType;
        }

        /// <summary>
        /// Creates DALSMInvoiceAdjustPriceItem and returns it as IDALSMInvoiceAdjustPriceItem.
        /// </summary>
        public static IDALSMInvoiceAdjustPriceItem CreateSMInvoiceAdjustPriceItem()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALSMInvoiceAdjustPriceItem");
            return (IDALSMInvoiceAdjustPriceItem)objType;
        }
        

        /// <summary>
        /// Creates DALSMInvoiceDetail and returns it as IDALSMInvoiceDetail.
        /// </summary>
        public static IDALSMInvoiceDetail CreateSMInvoiceDetail()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALSMInvoiceDetail");
            return (IDALSMInvoiceDetail)objType;
        }

        /// <summary>
        /// The method name ends in 4WebOrder, but the class it creates is DALSMInvoiceHeader, from
        /// the same assembly as the others.
        /// </summary>
        public static IDALSMInvoiceHeader CreateDALSMInvoiceHeader4WebOrder()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALSMInvoiceHeader");
            return (IDALSMInvoiceHeader)objType;
        }

        /// <summary>
        /// Creates DALWEBSMInvoiceDetail, a separate class from the DALSMInvoiceDetail created
        /// above.
        /// </summary>
        public static IDALWEBSMInvoiceDetail CreateDALWEBSMInvoiceDetail()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALWEBSMInvoiceDetail");
            return (IDALWEBSMInvoiceDetail)objType;
        }

        /// <summary>
        /// Creates DALWEBSMInvoiceDetailWPPrice and returns it as IDALWEBSMInvoiceDetailWPPrice.
        /// </summary>
        public static IDALWEBSMInvoiceDetailWPPrice CreateDALWEBSMInvoiceDetailWPPrice()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALWEBSMInvoiceDetailWPPrice");
            return (IDALWEBSMInvoiceDetailWPPrice)objType;
        }

        /// <summary>
        /// Creates DALWPFactorySeries and returns it as IDALWPFactorySeries.
        /// </summary>
        public static IDALWPFactorySeries CreateWPFactorySeries()
        {
            object ClassNamespace = path + "WebOrder";
            object objType = System.Reflection.Assembly.Load((string)ClassNamespace).CreateInstance((string)ClassNamespace + ".DALWPFactorySeries");
            return (IDALWPFactorySeries)objType;
        }
    }
}
