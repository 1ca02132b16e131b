/*
 * Creates data-access objects by reflection. Each Create method loads an assembly by name, builds
 * an instance of a named class inside it and casts that instance to its IDALAM interface,
 * returning a new object on every call.
 */
using System.Reflection;
using ZENROVIO.IDALAM;

namespace ZENROVIO.DALFactoryAM
{
    public sealed class DataOpeartion
    {
        private static readonly string AssemblyPath = "ZENROVIO.DALMSSQL";

        public static IDALAMSMMaterialHeaderAnalyse CreateSMMaterialHeaderAnalyse()
        {
            // Assembly and namespace share one name: "ZENROVIO.DALMSSQL" plus "AM" gives
            // "ZENROVIO.DALMSSQLAM", and each class name is prefixed with it. Renaming either
            // side breaks the lookup.
            string assemblyName = AssemblyPath + "AM";
            string className = assemblyName + ".DALAMSMMaterialHeaderAnalyse";
            // Assembly.Load throws if the assembly cannot be found. If the class is missing,
            // CreateInstance returns null and the caller receives null. A class that does not
            // implement the interface fails the cast.
            return (IDALAMSMMaterialHeaderAnalyse)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static IDALRPCurrent CreateRPCurrent()
        {
            string assemblyName = AssemblyPath + "AM";
            string className = assemblyName + ".DALRPCurrent";
            return (IDALRPCurrent)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static IDALAMSMInvoiceHeaderAnalyse CreateSMInvoiceHeaderAnalyse()
        {
            string assemblyName = AssemblyPath + "AM";
            string className = assemblyName + ".DALAMSMInvoiceHeaderAnalyse";
            return (IDALAMSMInvoiceHeaderAnalyse)Assembly.Load(assemblyName).CreateInstance(className);
        }
    }
}
