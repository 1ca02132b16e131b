/*
 * Creates data-access objects by reflection, typed as interfaces so callers never reference the
 * concrete classes at compile time. Every static method loads one assembly by name, builds a class
 * name inside it, instantiates that class and casts it to an IDAL interface. Nothing is cached:
 * each call repeats the load and returns a new instance. The methods share only the constant
 * prefix.
 */
using System.Reflection;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.DALFactorySBBase
{
    public sealed partial class DataOpeartion
    {
        /// <summary>
        /// Only a prefix; every factory method appends "SBBase", so the assembly actually loaded is
        /// ZENROVIO.DALMSSQLSBBase. Renaming that assembly means changing this prefix or the
        /// suffix in every method.
        /// </summary>
        private static readonly string strAssembly = "ZENROVIO.DALMSSQL";

        /// <summary>
        /// The method name differs from what it builds: it instantiates DALMTSStatistics and
        /// returns it as IDALMTSStatistics.
        /// </summary>
        public static IDALMTSStatistics CreateSOLRELIAStatistics()
        {
            // Assembly.Load throws FileNotFoundException when no assembly of that name can be
            // found. Once the assembly is loaded, later calls get the same loaded assembly back,
            // so repeating the load in every method costs a lookup, not a second load.
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            // The namespace part comes from the loaded assembly's simple name, so the class must
            // live in a namespace spelled exactly like the assembly. With the current prefix this
            // gives "ZENROVIO.DALMSSQLSBBase.DALMTSStatistics".
            string classType = typeAssembly.GetName().Name + ".DALMTSStatistics";
            // CreateInstance calls the public parameterless constructor and matches the name
            // case-sensitively. If no type has that name it returns null, and the cast lets null
            // through. A type that exists but does not implement the interface throws
            // InvalidCastException instead.
            return (IDALMTSStatistics)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Uses the same three steps; the instance answers GetBizObjSQL with SQL text as a string.
        /// </summary>
        public static IDALERPBizObjSQL CreateERPBizObjSQL()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALERPBizObjSQL";
            return (IDALERPBizObjSQL)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Returns a new DALERPFieldEntity on every call, so two callers never share one instance.
        /// </summary>
        public static IDALERPFieldEntity CreateERPFieldEntity()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALERPFieldEntity";
            return (IDALERPFieldEntity)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// The returned object reports its answer through an out parameter rather than a return
        /// value.
        /// </summary>
        public static IDALSBApplicationShop CreateSBApplicationShop()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBApplicationShop";
            return (IDALSBApplicationShop)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// A null result here means the assembly loaded but holds no DALAlarm class under its own
        /// name as namespace.
        /// </summary>
        public static IDALAlarm CreateAlarm()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALAlarm";
            return (IDALAlarm)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Callers of the returned Insert read the new key from the ref BizResultID after the call.
        /// </summary>
        public static IDALERPBizResult CreateERPBizResult()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALERPBizResult";
            return (IDALERPBizResult)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// A wrong class name gives null, not an exception, so a NullReferenceException shows up
        /// only when the result is first used.
        /// </summary>
        public static IDALERPConstConfig CreateERPConstConfig()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALERPConstConfig";
            return (IDALERPConstConfig)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// The class name is fixed in each method, so supporting a new data-access class means
        /// adding a method with its own name string.
        /// </summary>
        public static IDALERPSPType CreateERPSPType()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALERPSPType";
            return (IDALERPSPType)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// The returned object's Get and Save both need the SessionID the caller already holds.
        /// </summary>
        public static IDALSBConfig CreateSBConfig()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBConfig";
            return (IDALSBConfig)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Keep the LockerID from the lock call, because this object's Unlock needs it.
        /// </summary>
        public static IDALSBLocker CreateSBLocker()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBLocker";
            return (IDALSBLocker)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Same load, name and instantiate steps, with DALSBLongSetting as the class.
        /// </summary>
        public static IDALSBLongSetting CreateSBLongSetting()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBLongSetting";
            return (IDALSBLongSetting)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBMessageBoxUser CreateSBMessageBoxUser()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBMessageBoxUser";
            return (IDALSBMessageBoxUser)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Repeats the load on every call, so calling it in a loop costs one assembly lookup per
        /// object.
        /// </summary>
        public static IDALSBOperation CreateSBOperation()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBOperation";
            return (IDALSBOperation)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBOperationGroup CreateSBOperationGroup()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBOperationGroup";
            return (IDALSBOperationGroup)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// The instance is returned as IDALSBPermission, and the loaded class must implement it or
        /// the cast throws.
        /// </summary>
        public static IDALSBPermission CreateSBPermission()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPermission";
            return (IDALSBPermission)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBPermissionRegionData CreateSBPermissionRegionData()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPermissionRegionData";
            return (IDALSBPermissionRegionData)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBPermissionCustomerData CreateSBPermissionCustomerData()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPermissionCustomerData";
            return (IDALSBPermissionCustomerData)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBPermissionDepartmentData CreateSBPermissionDepartmentData()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPermissionDepartmentData";
            return (IDALSBPermissionDepartmentData)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Returns a new DALSBSession each time; no session object is reused here.
        /// </summary>
        public static IDALSBSession CreateSBSession()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBSession";
            return (IDALSBSession)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBSysLog CreateSBSysLog()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBSysLog";
            return (IDALSBSysLog)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBUser CreateSBUser()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBUser";
            return (IDALSBUser)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Like every method above, a missing assembly throws, while a missing class returns null.
        /// </summary>
        public static IDALSBUserGroup CreateSBUserGroup()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBUserGroup";
            return (IDALSBUserGroup)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBSystemValue CreateSBSystemValue()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBSystemValue";
            return (IDALSBSystemValue)typeAssembly.CreateInstance(classType);
        }
        public static IDALSBPermissionEmployeeData CreateSBPermissionEmployeeData()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPermissionEmployeeData";
            return (IDALSBPermissionEmployeeData)typeAssembly.CreateInstance(classType);
        }
        /// <summary>
        /// Loads from the same assembly as all the others, so every class these methods build must
        /// ship in that one assembly.
        /// </summary>
        public static IDALWEBOrderUser CreateWEBOrderUser()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALWEBOrderUser";
            return (IDALWEBOrderUser)typeAssembly.CreateInstance(classType);
        }
    }
}
