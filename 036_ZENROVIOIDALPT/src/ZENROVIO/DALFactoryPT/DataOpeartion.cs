/*
 * Creates the PT data-access objects by reflection instead of referencing their classes directly.
 * Each Create method passes the static base name, the module suffix "PT" and a class-name suffix
 * to CreateObject. CreateObject joins these into an assembly name and a full type name, loads that
 * assembly and creates an instance of the type. It then casts the result to the requested
 * interface. No instance is cached, so every call returns a new object.
 */
using System.Linq;
using System.Data.Common; //provides the base classes that define the structure of .NET Framework data providers.
using System.Reflection;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;

using System.Runtime.CompilerServices;

namespace ZENROVIO.DALFactoryPT
{
    /// <summary>
    /// Provides factory methods that create the PT data operation objects
    /// by loading them from the data access assembly.
    /// </summary>
    public sealed class DataOpeartion
    {
        /// <summary>
        /// Base of every assembly and type name built here. The static constructor sets it before
        /// any Create method can run.
        /// </summary>
        private static readonly string path;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DataOpeartion()
        {
            // Changing this value redirects every Create method to a different assembly. That
            // assembly must contain types named by the same suffixes.
            path = "ZENROVIO.DALMSSQL";
        }

        #region other create method

        /// <summary>
        /// Example: "ZENROVIO.DALMSSQL" + "PT" gives assembly "ZENROVIO.DALMSSQLPT", and type
        /// "ZENROVIO.DALMSSQLPT.DALPTOuterCollectInDetail".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterCollectInDetail CreatePTOuterCollectInDetail()
        {
            // The class suffix starts with a dot because ConcatNames inserts no separator between
            // the parts.
            object objType = CreateObject(path, "PT", ".DALPTOuterCollectInDetail");
            // Assembly.CreateInstance returns null when the type name is not found, and casting
            // null succeeds. A wrong suffix therefore surfaces later as a null reference, not
            // here. A type that exists but does not implement the interface throws
            // InvalidCastException on this cast.
            return (IDALPTOuterCollectInDetail)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterCollectInHeader CreatePTOuterCollectInHeader()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterCollectInHeader");
            return (IDALPTOuterCollectInHeader)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterFlowDetail CreatePTOuterFlowDetail()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterFlowDetail");
            return (IDALPTOuterFlowDetail)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterFlowHeader CreatePTOuterFlowHeader()
        {
            // The same pattern applies to every Create method. Only the class suffix and the
            // target interface change, and both must name the same type.
            object objType = CreateObject(path, "PT", ".DALPTOuterFlowHeader");
            return (IDALPTOuterFlowHeader)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrderColorConfigProject CreatePTOuterOrderColorConfigProject()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterOrderColorConfigProject");
            return (IDALPTOuterOrderColorConfigProject)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrdeInStockDetail CreatePTOuterOrdeInStockDetail()
        {
            // The suffix must match the type's name exactly, character for character, because the
            // lookup is by exact, case-sensitive name.
            object objType = CreateObject(path, "PT", ".DALPTOuterOrdeInStockDetail");
            return (IDALPTOuterOrdeInStockDetail)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrdeOutStockDetail CreatePTOuterOrdeOutStockDetail()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterOrdeOutStockDetail");
            return (IDALPTOuterOrdeOutStockDetail)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrderColorConfig CreatePTOuterOrderColorConfig()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterOrderColorConfig");
            return (IDALPTOuterOrderColorConfig)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrderColorConfigTaxis CreatePTOuterOrderColorConfigTaxis()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterOrderColorConfigTaxis");
            return (IDALPTOuterOrderColorConfigTaxis)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrderHeader CreatePTOuterOrderHeader()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterOrderHeader");
            return (IDALPTOuterOrderHeader)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTOuterOrderSplitColor CreatePTOuterOrderSplitColor()
        {
            object objType = CreateObject(path, "PT", ".DALPTOuterOrderSplitColor");
            return (IDALPTOuterOrderSplitColor)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTProductionInProcess CreatePTProductionInProcess()
        {
            object objType = CreateObject(path, "PT", ".DALPTProductionInProcess");
            return (IDALPTProductionInProcess)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTProductionProcess CreatePTProductionProcess()
        {
            object objType = CreateObject(path, "PT", ".DALPTProductionProcess");
            return (IDALPTProductionProcess)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTProductionTask CreatePTProductionTask()
        {
            object objType = CreateObject(path, "PT", ".DALPTProductionTask");
            return (IDALPTProductionTask)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTProductionWorkTeam CreatePTProductionWorkTeam()
        {
            object objType = CreateObject(path, "PT", ".DALPTProductionWorkTeam");
            return (IDALPTProductionWorkTeam)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTPutMeterial CreatePTPutMeterial()
        {
            object objType = CreateObject(path, "PT", ".DALPTPutMeterial");
            return (IDALPTPutMeterial)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTPutMeterialDetail CreatePTPutMeterialDetail()
        {
            object objType = CreateObject(path, "PT", ".DALPTPutMeterialDetail");
            return (IDALPTPutMeterialDetail)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTPutMeterialHeader CreatePTPutMeterialHeader()
        {
            object objType = CreateObject(path, "PT", ".DALPTPutMeterialHeader");
            return (IDALPTPutMeterialHeader)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTPutMeterialOtherCost CreatePTPutMeterialOtherCost()
        {
            object objType = CreateObject(path, "PT", ".DALPTPutMeterialOtherCost");
            return (IDALPTPutMeterialOtherCost)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTRouteDetail CreatePTRouteDetail()
        {
            object objType = CreateObject(path, "PT", ".DALPTRouteDetail");
            return (IDALPTRouteDetail)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTWorkProcedure CreatePTWorkProcedure()
        {
            object objType = CreateObject(path, "PT", ".DALPTWorkProcedure");
            return (IDALPTWorkProcedure)objType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPTProductProcessProjectInvoice CreatePTProductProcessProjectInvoice()
        {
            object objType = CreateObject(path, "PT", ".DALPTProductProcessProjectInvoice");
            return (IDALPTProductProcessProjectInvoice)objType;
        }

        /// <summary>
        /// Builds both names from the same prefix, so the type is expected in the namespace that
        /// equals its assembly name.
        /// </summary>
        private static object CreateObject(string basePath, string moduleSuffix, string className)
        {
            object assemblyName = ConcatNames(basePath, moduleSuffix);
            // Example: "ZENROVIO.DALMSSQLPT" + ".DALPTRouteDetail" gives
            // "ZENROVIO.DALMSSQLPT.DALPTRouteDetail".
            string typeName = (string)ConcatNames(assemblyName, className);
            // Assembly.Load throws if no assembly with that name can be found, so a missing
            // assembly fails here before any instance is created.
            return CreateInstanceFrom(LoadAssembly(assemblyName), typeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatNames(object first, object second)
        {
            // Both arguments are cast to string, so passing a non-string throws
            // InvalidCastException. string.Concat treats a null part as empty.
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadAssembly(object assemblyName)
        {
            return Assembly.Load((string)assemblyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstanceFrom(object assembly, object typeName)
        {
            // Uses the type's public parameterless constructor. A type without one throws
            // MissingMethodException rather than returning null.
            return ((Assembly)assembly).CreateInstance((string)typeName);
        }
        #endregion
    }
}
