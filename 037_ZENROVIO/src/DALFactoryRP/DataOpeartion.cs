/*
 * Builds the data-access objects for the invoice, payment, receipt and fund-book records by
 * loading an assembly by name at runtime and creating a class from it by its full type name. Each
 * method follows the same three steps: load the assembly named by the type field plus "RP", build
 * the class name from that same string, and cast the new object to the wanted interface. Every
 * call loads and creates afresh, so callers get a new instance each time and no state is shared
 * besides the constant.
 */
using System.Reflection;

using CYSAREX.DWPUB.Contants;  
using ZENROVIO.IDALRP;
using ZENROVIO.DALProfile;  
using CYSAREX.DWPUB.BLL;  


namespace ZENROVIO.DALFactoryRP
{
    public sealed class DataOpeartion
    {
        /// <summary>
        /// The prefix serves twice once "RP" is added: as the assembly name "ZENROVIO.DALMSSQLRP"
        /// and as the namespace of each class, giving, for example,
        /// "ZENROVIO.DALMSSQLRP.DALRPInvoiceHeader".
        /// </summary>
        private static readonly string type = "ZENROVIO.DALMSSQL";

        public static IDALRPInvoiceHeader CreateRPInvoiceHeader()
        {
            // Assembly.Load throws if no assembly of this name can be found, so a missing assembly
            // shows up here rather than at the cast.
            Assembly asname = Assembly.Load(type + "RP");
            string fullName = type + "RP" + ".DALRPInvoiceHeader";
            // Assembly.CreateInstance returns null when the type name is not found, and casting
            // null to an interface gives null, so a misspelled class name reaches the caller as a
            // null object. A class that does not implement the interface throws
            // InvalidCastException instead.
            return (IDALRPInvoiceHeader)asname.CreateInstance(fullName);
        }

        public static IDALRPInvoiceDetail CreateRPInvoiceDetail()
        {
            Assembly asname = Assembly.Load(type + "RP");  
            string fullName = type + "RP" + ".DALRPInvoiceDetail"; 
            return (IDALRPInvoiceDetail)asname.CreateInstance(fullName);  
        }

        public static IDALRPOtherPaymentHeader CreateRPOtherPaymentHeader()
        {
            Assembly asname = Assembly.Load(type + "RP");
            string fullName = type + "RP" + ".DALRPOtherPaymentHeader";
            return (IDALRPOtherPaymentHeader)asname.CreateInstance(fullName);
        }

        public static IDALRPOtherPaymentDetail CreateRPOtherPaymentDetail()
        {
            Assembly asname = Assembly.Load(type + "RP");  
            string fullName = type + "RP" + ".DALRPOtherPaymentDetail"; 
            return (IDALRPOtherPaymentDetail)asname.CreateInstance(fullName);  
        }

        public static IDALRPOtherReceiveHeader CreateRPOtherReceiveHeader()
        {
            Assembly asname = Assembly.Load(type + "RP");
            string fullName = type + "RP" + ".DALRPOtherReceiveHeader";
            return (IDALRPOtherReceiveHeader)asname.CreateInstance(fullName);
        }

        public static IDALRPOtherReceiveDetail CreateRPOtherReceiveDetail()
        {
            Assembly asname = Assembly.Load(type + "RP");  
            string fullName = type + "RP" + ".DALRPOtherReceiveDetail"; 
            return (IDALRPOtherReceiveDetail)asname.CreateInstance(fullName);  
        }

        public static IDALRPPaymentHeader CreateRPPaymentHeader()
        {
            Assembly asname = Assembly.Load(type + "RP");
            string fullName = type + "RP" + ".DALRPPaymentHeader";
            return (IDALRPPaymentHeader)asname.CreateInstance(fullName);
        }

        public static IDALRPPaymentDetail CreateRPPaymentDetail()
        {
            Assembly asname = Assembly.Load(type + "RP");
            string fullName = type + "RP" + ".DALRPPaymentDetail";
            return (IDALRPPaymentDetail)asname.CreateInstance(fullName);
        }

        public static IDALCMFundBook CreateCMFundBook()
        {
            Assembly asname = Assembly.Load(type + "RP");  
            string fullName = type + "RP" + ".DALCMFundBook"; 
            // The fund-book class comes from the same RP assembly as the others, even though its
            // interface carries a CM prefix.
            return (IDALCMFundBook)asname.CreateInstance(fullName);  
        }
    }
}
