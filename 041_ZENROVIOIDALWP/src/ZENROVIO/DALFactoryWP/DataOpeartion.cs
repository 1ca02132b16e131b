/*
 * Builds data-access objects for the interfaces in ZENROVIO.IDALWP at run time through reflection,
 * so callers depend only on those interfaces and never reference the implementing library at
 * compile time. The static constructor sets the read-only prefix path once, before any static
 * member runs. Each Create method appends "WP" to get an assembly name, loads that assembly, and
 * asks it for a type named by the same string plus "." and the interface name without its leading
 * "I". Each call returns a new object cast to the requested interface. The methods share no state
 * except path, and no call order is required.
 */
using System.Reflection;
namespace ZENROVIO.DALFactoryWP
{
    /// <summary>
    /// The class's whole contract with the implementing library is the string each method builds,
    /// so the compiler cannot check that any matching class exists; a missing or renamed class
    /// shows up only when the method runs.
    /// </summary>
    public sealed class DataOpeartion
    {
        /// <summary>
        /// Shared prefix of both the assembly name and the namespace. As a static readonly field it
        /// is assigned only in the static constructor and cannot change afterwards, so pointing the
        /// factory at another library means editing that one assignment while keeping the "WP"
        /// suffix convention.
        /// </summary>
        private static readonly string path;
        /// <summary>The construction hook the door-waist and ref-unit BLL classes call; nothing in the files shows more.</summary>
        public static void AssemblyUI(object instance) { }
        /// <summary>
        /// The class has no instance fields, so an instance created here carries nothing; every
        /// factory method is static and is called on the type itself.
        /// </summary>
        public DataOpeartion()
        {
        }
        /// <summary>
        /// Traced with the value set in the static constructor: the assembly loaded is
        /// "ZENROVIO.DALMSSQLWP" and the type requested is
        /// "ZENROVIO.DALMSSQLWP.DALDeviceInterface", so here "WP" comes only from the assembly
        /// suffix and not from the type name.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALDeviceInterface CreateDeviceInterface()
        {
            // o holds the assembly name, and the same text serves as the namespace prefix, so the
            // implementing library's assembly name and namespace must be identical. Typing it as
            // object forces the later (string) casts, but each one converts the same string
            // reference back and cannot fail.
            object o = path + "WP";
            // Assembly.CreateInstance(string) needs the namespace-qualified name and matches it
            // case-sensitively, so a short name such as "DALDeviceInterface" alone, or a
            // difference only in letter case, returns null.
            string nameSpace = (string)o + ".DALDeviceInterface";
            // Assembly.Load throws if the assembly cannot be found or loaded. CreateInstance
            // returns null when no type of that name exists; otherwise it calls a public
            // parameterless constructor and throws MissingMethodException if there is none. The
            // cast passes null through unchanged but throws InvalidCastException when the found
            // type does not implement the interface.
            return (ZENROVIO.IDALWP.IDALDeviceInterface)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The requested type is "ZENROVIO.DALMSSQLWP.DALMMItemDXF"; renaming that class in the
        /// library still compiles here and only changes what this method returns at run time.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALMMItemDXF CreateMMItemDXF()
        {
            object o = path + "WP";
            // The leading dot belongs to the appended literal; without it the name would become
            // "ZENROVIO.DALMSSQLWPDALMMItemDXF", a type in no namespace that CreateInstance would
            // not find.
            string nameSpace = (string)o + ".DALMMItemDXF";
            // CreateInstance constructs a fresh object on every call, so two results of this
            // method never share instance state through this factory.
            return (ZENROVIO.IDALWP.IDALMMItemDXF)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The name is resolved as "ZENROVIO.DALMSSQLWP.DALSMInvoiceDetailWindResult". The
        /// library must spell it exactly this way, or the caller receives null.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALSMInvoiceDetailWindResult CreateSMInvoiceDetailWindResult()
        {
            // The assembly name is recomputed on every call instead of being cached; the result is
            // the same each time because path never changes after the static constructor.
            object o = path + "WP";
            string nameSpace = (string)o + ".DALSMInvoiceDetailWindResult";
            return (ZENROVIO.IDALWP.IDALSMInvoiceDetailWindResult)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Here "WP" appears twice in the final name
        /// "ZENROVIO.DALMSSQLWP.DALSMInvoiceDetailWPSubjectFact": once from the assembly suffix and
        /// once inside the type name, which copies the interface name.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubjectFact CreateSMInvoiceDetailWPSubjectFact()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALSMInvoiceDetailWPSubjectFact";
            // A null from CreateInstance stays null through the interface cast, so a missing class
            // surfaces only when the caller first dereferences the returned value.
            return (ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubjectFact)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// From here on most method names start with WP, and the requested type keeps it: this
        /// method asks for "ZENROVIO.DALMSSQLWP.DALWPDevice".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPDevice CreateWPDevice()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDevice";
            // An exception thrown by the constructor of the loaded class reaches the caller
            // wrapped in TargetInvocationException, because CreateInstance invokes that
            // constructor through reflection.
            return (ZENROVIO.IDALWP.IDALWPDevice)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Supporting another interface needs only another method in this same shape, plus a public
        /// class with a parameterless constructor of the matching name in the implementing
        /// assembly; there is no registration table to update.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPDoorAgainstLineProgram CreateWPDoorAgainstLineProgram()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorAgainstLineProgram";
            // Assembly.Load receives only a simple name, with no version, culture or public key,
            // so whichever assembly of that name the runtime resolves is used.
            return (ZENROVIO.IDALWP.IDALWPDoorAgainstLineProgram)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPDoorStructChart CreateWPDoorStructChart()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructChart";
            // Once the assembly is loaded into the application, later Load calls with the same
            // name return that already-loaded assembly, so repeated factory calls do not load it
            // again.
            return (ZENROVIO.IDALWP.IDALWPDoorStructChart)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the method loads "ZENROVIO.DALMSSQLWP" and requests
        /// "ZENROVIO.DALMSSQLWP.DALWPDoorStructSeriesVerify".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPDoorStructSeriesVerify CreateWPDoorStructSeriesVerify()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructSeriesVerify";
            return (ZENROVIO.IDALWP.IDALWPDoorStructSeriesVerify)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The objects returned by this method and by CreateWPDoorWaistProgramLevel below are
        /// separate instances of separate classes; nothing in this factory links them.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPDoorWaistProgram CreateWPDoorWaistProgram()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorWaistProgram";
            // Because this is a direct cast rather than "as", a class that exists but does not
            // implement the interface throws here instead of quietly returning null.
            return (ZENROVIO.IDALWP.IDALWPDoorWaistProgram)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPDoorWaistProgramLevel CreateWPDoorWaistProgramLevel()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorWaistProgramLevel";
            return (ZENROVIO.IDALWP.IDALWPDoorWaistProgramLevel)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The full type name is "ZENROVIO.DALMSSQLWP.DALWPFactoryGlassFormula".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactoryGlassFormula CreateWPFactoryGlassFormula()
        {
            object o = path + "WP";
            // The string on this line is the only place that decides which class serves the
            // interface; the return type plays no part in the lookup.
            string nameSpace = (string)o + ".DALWPFactoryGlassFormula";
            return (ZENROVIO.IDALWP.IDALWPFactoryGlassFormula)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// This method and CreateWPFactorySeriesProduceCode further down request different classes,
        /// DALWPFactoryProduceCode and DALWPFactorySeriesProduceCode; only the appended string
        /// tells them apart.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactoryProduceCode CreateWPFactoryProduceCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactoryProduceCode";
            return (ZENROVIO.IDALWP.IDALWPFactoryProduceCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactoryProduceType CreateWPFactoryProduceType()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactoryProduceType";
            return (ZENROVIO.IDALWP.IDALWPFactoryProduceType)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPFactoryProductSetting".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactoryProductSetting CreateWPFactoryProductSetting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactoryProductSetting";
            return (ZENROVIO.IDALWP.IDALWPFactoryProductSetting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesConnectInfo CreateWPFactorySeriesConnectInfo()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesConnectInfo";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesConnectInfo)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// This method and CreateWPFactorySeriesDrainPCode below load the same assembly and differ
        /// only in the type suffix they append.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesDrainConfig CreateWPFactorySeriesDrainConfig()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesDrainConfig";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesDrainConfig)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesDrainPCode CreateWPFactorySeriesDrainPCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesDrainPCode";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesDrainPCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The result is returned without any null check, so a caller that must tell a missing
        /// class apart from a working one has to test the returned value itself.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesLockConfig CreateWPFactorySeriesLockConfig()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesLockConfig";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesLockConfig)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: "ZENROVIO.DALMSSQLWP" plus ".DALWPFactorySeriesLog" gives the type name passed to
        /// CreateInstance.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesLog CreateWPFactorySeriesLog()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesLog";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesLog)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesProduceCode CreateWPFactorySeriesProduceCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesProduceCode";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesProduceCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The suffix "StructPushDxf" must match the class name's letter case exactly, because the
        /// lookup is case-sensitive; "StructPushDXF" would return null.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesStructPushDxf CreateWPFactorySeriesStructPushDxf()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesStructPushDxf";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesStructPushDxf)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesValidateWindow CreateWPFactorySeriesValidateWindow()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesValidateWindow";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesValidateWindow)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The three fitting methods here request DALWPFittingCommonLimit, DALWPFittingItemBase and
        /// DALWPFittingPackageLimit from the same loaded assembly.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFittingCommonLimit CreateWPFittingCommonLimit()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingCommonLimit";
            return (ZENROVIO.IDALWP.IDALWPFittingCommonLimit)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingItemBase CreateWPFittingItemBase()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingItemBase";
            return (ZENROVIO.IDALWP.IDALWPFittingItemBase)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingPackageLimit CreateWPFittingPackageLimit()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPackageLimit";
            return (ZENROVIO.IDALWP.IDALWPFittingPackageLimit)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPFrameLockSetting".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFrameLockSetting CreateWPFrameLockSetting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFrameLockSetting";
            return (ZENROVIO.IDALWP.IDALWPFrameLockSetting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The lattice methods from here through CreateWPLatticeStyleSingle all load the same
        /// assembly and differ only in the appended type suffix.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPLatticeFitting CreateWPLatticeFitting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeFitting";
            return (ZENROVIO.IDALWP.IDALWPLatticeFitting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeFittingDetail CreateWPLatticeFittingDetail()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeFittingDetail";
            return (ZENROVIO.IDALWP.IDALWPLatticeFittingDetail)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeFittingHeader CreateWPLatticeFittingHeader()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeFittingHeader";
            return (ZENROVIO.IDALWP.IDALWPLatticeFittingHeader)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPLatticeFormula", a different
        /// class from the one CreateWPFormula requests further down.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPLatticeFormula CreateWPLatticeFormula()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeFormula";
            return (ZENROVIO.IDALWP.IDALWPLatticeFormula)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeGlass CreateWPLatticeGlass()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeGlass";
            return (ZENROVIO.IDALWP.IDALWPLatticeGlass)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeLineSeries CreateWPLatticeLineSeries()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeLineSeries";
            return (ZENROVIO.IDALWP.IDALWPLatticeLineSeries)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeMaterial CreateWPLatticeMaterial()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeMaterial";
            return (ZENROVIO.IDALWP.IDALWPLatticeMaterial)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeMaterialBind CreateWPLatticeMaterialBind()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeMaterialBind";
            return (ZENROVIO.IDALWP.IDALWPLatticeMaterialBind)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// CreateWPLatticeStyle, CreateWPLatticeStyleLevel and CreateWPLatticeStyleSingle each
        /// return an independent new object; no instance is reused between them.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPLatticeStyle CreateWPLatticeStyle()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeStyle";
            return (ZENROVIO.IDALWP.IDALWPLatticeStyle)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeStyleLevel CreateWPLatticeStyleLevel()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeStyleLevel";
            return (ZENROVIO.IDALWP.IDALWPLatticeStyleLevel)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPLatticeStyleSingle CreateWPLatticeStyleSingle()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeStyleSingle";
            return (ZENROVIO.IDALWP.IDALWPLatticeStyleSingle)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPNotDisconnectColourLacquer".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPNotDisconnectColourLacquer CreateWPNotDisconnectColourLacquer()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPNotDisconnectColourLacquer";
            return (ZENROVIO.IDALWP.IDALWPNotDisconnectColourLacquer)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProduceItemLockCode CreateWPProduceItemLockCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProduceItemLockCode";
            return (ZENROVIO.IDALWP.IDALWPProduceItemLockCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The class being loaded must be public with a public parameterless constructor, since
        /// CreateInstance(string) looks only for that constructor.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPProduceKnife CreateWPProduceKnife()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProduceKnife";
            return (ZENROVIO.IDALWP.IDALWPProduceKnife)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProduceLockCode CreateWPProduceLockCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProduceLockCode";
            return (ZENROVIO.IDALWP.IDALWPProduceLockCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPProduceConnectInfo", separate
        /// from DALWPFactorySeriesConnectInfo requested by CreateWPFactorySeriesConnectInfo.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPProduceConnectInfo CreateWPProduceConnectInfo()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProduceConnectInfo";
            return (ZENROVIO.IDALWP.IDALWPProduceConnectInfo)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProduceHinge CreateWPProduceHinge()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProduceHinge";
            return (ZENROVIO.IDALWP.IDALWPProduceHinge)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProduceLockLapCode CreateWPProduceLockLapCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProduceLockLapCode";
            return (ZENROVIO.IDALWP.IDALWPProduceLockLapCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPProgramCodeType".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPProgramCodeType CreateWPProgramCodeType()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgramCodeType";
            return (ZENROVIO.IDALWP.IDALWPProgramCodeType)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPSingleFrameConnecterConstraint CreateWPSingleFrameConnecterConstraint()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPSingleFrameConnecterConstraint";
            return (ZENROVIO.IDALWP.IDALWPSingleFrameConnecterConstraint)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Calls from several threads share only the read-only path, which is set before any method
        /// can read it, so they do not affect one another through this class.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPSyncTableData CreateWPSyncTableData()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPSyncTableData";
            return (ZENROVIO.IDALWP.IDALWPSyncTableData)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The three custom methods here request DALWPUnitProgramCustom,
        /// DALWPUnitProgramCustomCategory and DALWPUnitProgramCustomDetail;
        /// CreateWPUnitProgramCustomer further down requests yet another class.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPUnitProgramCustom CreateWPUnitProgramCustom()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgramCustom";
            return (ZENROVIO.IDALWP.IDALWPUnitProgramCustom)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPUnitProgramCustomCategory CreateWPUnitProgramCustomCategory()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgramCustomCategory";
            return (ZENROVIO.IDALWP.IDALWPUnitProgramCustomCategory)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPUnitProgramCustomDetail CreateWPUnitProgramCustomDetail()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgramCustomDetail";
            return (ZENROVIO.IDALWP.IDALWPUnitProgramCustomDetail)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPFactorySeriesFittingPackage".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesFittingPackage CreateWPFactorySeriesFittingPackage()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesFittingPackage";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesFittingPackage)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesGemelFitting CreateWPFactorySeriesGemelFitting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesGemelFitting";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesGemelFitting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesHingeFitting CreateWPFactorySeriesHingeFitting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesHingeFitting";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesHingeFitting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesLevel CreateWPFactorySeriesLevel()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesLevel";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesLevel)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// This method requests DALWPFittingUnitProgramPutMode, distinct from DALWPFittingPutMode
        /// requested by CreateWPFittingPutMode below.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFittingUnitProgramPutMode CreateWPFittingUnitProgramPutMode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingUnitProgramPutMode";
            return (ZENROVIO.IDALWP.IDALWPFittingUnitProgramPutMode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPBOMDoorStructRefNCode"; the
        /// letter case in "RefNCode" has to match the class exactly.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPBOMDoorStructRefNCode CreateWPBOMDoorStructRefNCode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPBOMDoorStructRefNCode";
            return (ZENROVIO.IDALWP.IDALWPBOMDoorStructRefNCode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesBindDetail CreateWPFactorySeriesBindDetail()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesBindDetail";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesBindDetail)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesFitting CreateWPFactorySeriesFitting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesFitting";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesFitting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The fitting package methods from here on request DALWPFittingPackageFixedItem,
        /// DALWPFittingPackageProject and DALWPFittingPackageVariableItem from the same assembly.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFittingPackageFixedItem CreateWPFittingPackageFixedItem()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPackageFixedItem";
            return (ZENROVIO.IDALWP.IDALWPFittingPackageFixedItem)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingPackageProject CreateWPFittingPackageProject()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPackageProject";
            return (ZENROVIO.IDALWP.IDALWPFittingPackageProject)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem CreateWPFittingPackageVariableItem()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPackageVariableItem";
            return (ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The put-mode methods from here through CreateWPFittingPutModePlace differ only in the
        /// suffix appended to the namespace.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFittingPutMode CreateWPFittingPutMode()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPutMode";
            return (ZENROVIO.IDALWP.IDALWPFittingPutMode)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingPutModePicture CreateWPFittingPutModePicture()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPutModePicture";
            return (ZENROVIO.IDALWP.IDALWPFittingPutModePicture)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingPutModePicturePlace CreateWPFittingPutModePicturePlace()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPutModePicturePlace";
            return (ZENROVIO.IDALWP.IDALWPFittingPutModePicturePlace)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingPutModePlace CreateWPFittingPutModePlace()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingPutModePlace";
            return (ZENROVIO.IDALWP.IDALWPFittingPutModePlace)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPFittingType", and
        /// CreateWPFittingTypeItem below asks for "ZENROVIO.DALMSSQLWP.DALWPFittingTypeItem".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFittingType CreateWPFittingType()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingType";
            return (ZENROVIO.IDALWP.IDALWPFittingType)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFittingTypeItem CreateWPFittingTypeItem()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFittingTypeItem";
            return (ZENROVIO.IDALWP.IDALWPFittingTypeItem)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPFormula"; the formula methods
        /// that follow append longer suffixes to the same prefix.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFormula CreateWPFormula()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFormula";
            return (ZENROVIO.IDALWP.IDALWPFormula)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFormulaCal CreateWPFormulaCal()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFormulaCal";
            return (ZENROVIO.IDALWP.IDALWPFormulaCal)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFormulaMoreVariableDetail CreateWPFormulaMoreVariableDetail()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFormulaMoreVariableDetail";
            return (ZENROVIO.IDALWP.IDALWPFormulaMoreVariableDetail)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// This method and CreateWPFormulaSingleCondition below request two different classes; only
        /// the appended text tells them apart.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFormulaMoreCondition CreateWPFormulaMoreCondition()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFormulaMoreCondition";
            return (ZENROVIO.IDALWP.IDALWPFormulaMoreCondition)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFormulaSingleCondition CreateWPFormulaSingleCondition()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFormulaSingleCondition";
            return (ZENROVIO.IDALWP.IDALWPFormulaSingleCondition)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPItemWindowHeader", a different
        /// class from DALWPWindowHeader requested by CreateWPWindowHeader.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPItemWindowHeader CreateWPItemWindowHeader()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPItemWindowHeader";
            return (ZENROVIO.IDALWP.IDALWPItemWindowHeader)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPItemWindowSetting CreateWPItemWindowSetting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPItemWindowSetting";
            return (ZENROVIO.IDALWP.IDALWPItemWindowSetting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPMaterialMoreSetting CreateWPMaterialMoreSetting()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPMaterialMoreSetting";
            return (ZENROVIO.IDALWP.IDALWPMaterialMoreSetting)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPMaterialStruct".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPMaterialStruct CreateWPMaterialStruct()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPMaterialStruct";
            return (ZENROVIO.IDALWP.IDALWPMaterialStruct)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPMaterialParm CreateWPMaterialParm()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPMaterialParm";
            return (ZENROVIO.IDALWP.IDALWPMaterialParm)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The name is resolved as "ZENROVIO.DALMSSQLWP.DALWPConstParm".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPConstParm CreateWPConstParm()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPConstParm";
            return (ZENROVIO.IDALWP.IDALWPConstParm)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPDoorStructSeriesRefUnit".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPDoorStructSeriesRefUnit CreateWPDoorStructSeriesRefUnit()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructSeriesRefUnit";
            return (ZENROVIO.IDALWP.IDALWPDoorStructSeriesRefUnit)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactoryMaterialParmValue CreateWPFactoryMaterialParmValue()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactoryMaterialParmValue";
            return (ZENROVIO.IDALWP.IDALWPFactoryMaterialParmValue)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The factory-series methods from here through CreateWPFactorySeriesStructDetail all load
        /// "ZENROVIO.DALMSSQLWP" and differ only in the type suffix.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesDefaultStruct CreateWPFactorySeriesDefaultStruct()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesDefaultStruct";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesDefaultStruct)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesMaterial CreateWPFactorySeriesMaterial()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesMaterial";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesMaterial)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesParmValue CreateWPFactorySeriesParmValue()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesParmValue";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesParmValue)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesStruct CreateWPFactorySeriesStruct()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesStruct";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesStruct)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPFactorySeriesStructDetail CreateWPFactorySeriesStructDetail()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeriesStructDetail";
            return (ZENROVIO.IDALWP.IDALWPFactorySeriesStructDetail)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPMaterialType".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPMaterialType CreateWPMaterialType()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPMaterialType";
            return (ZENROVIO.IDALWP.IDALWPMaterialType)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPPreSubject CreateWPPreSubject()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPPreSubject";
            return (ZENROVIO.IDALWP.IDALWPPreSubject)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPPreParm", while
        /// CreateWPPreSubject above requests DALWPPreSubject.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPPreParm CreateWPPreParm()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPPreParm";
            return (ZENROVIO.IDALWP.IDALWPPreParm)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The program methods from here through CreateWPProgramFormulaCondition each request a
        /// DALWPProgram-prefixed class from the same assembly.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPProgram CreateWPProgram()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgram";
            return (ZENROVIO.IDALWP.IDALWPProgram)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProgramSubject CreateWPProgramSubject()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgramSubject";
            return (ZENROVIO.IDALWP.IDALWPProgramSubject)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProgramParm CreateWPProgramParm()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgramParm";
            return (ZENROVIO.IDALWP.IDALWPProgramParm)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProgramItem CreateWPProgramItem()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgramItem";
            return (ZENROVIO.IDALWP.IDALWPProgramItem)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProgramFormula CreateWPProgramFormula()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgramFormula";
            return (ZENROVIO.IDALWP.IDALWPProgramFormula)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPProgramFormulaCondition CreateWPProgramFormulaCondition()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPProgramFormulaCondition";
            return (ZENROVIO.IDALWP.IDALWPProgramFormulaCondition)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Unlike its neighbours, this method's name has no leading WP, so the type requested is
        /// "ZENROVIO.DALMSSQLWP.DALSMInvoiceDetailWPSubject".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubject CreateSMInvoiceDetailWPSubject()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALSMInvoiceDetailWPSubject";
            return (ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubject)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPUnitFormula CreateWPUnitFormula()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitFormula";
            return (ZENROVIO.IDALWP.IDALWPUnitFormula)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPUnitProgram".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPUnitProgram CreateWPUnitProgram()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgram";
            return (ZENROVIO.IDALWP.IDALWPUnitProgram)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPDoorStructSeries CreateWPDoorStructSeries()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructSeries";
            return (ZENROVIO.IDALWP.IDALWPDoorStructSeries)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPBOMDoorStructConfig".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPBOMDoorStructConfig CreateWPBOMDoorStructConfig()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPBOMDoorStructConfig";
            return (ZENROVIO.IDALWP.IDALWPBOMDoorStructConfig)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPDoorStructSeriesFormula CreateWPDoorStructSeriesFormula()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructSeriesFormula";
            return (ZENROVIO.IDALWP.IDALWPDoorStructSeriesFormula)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// This method and CreateWPDoorStructSeriesFormula above request separate classes; each
        /// call builds its own new object.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPDoorStructSeriesFormulaCondition CreateWPDoorStructSeriesFormulaCondition()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructSeriesFormulaCondition";
            return (ZENROVIO.IDALWP.IDALWPDoorStructSeriesFormulaCondition)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPDisconnectItem CreateWPDisconnectItem()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDisconnectItem";
            return (ZENROVIO.IDALWP.IDALWPDisconnectItem)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPFactorySeries", the shortest of
        /// the factory-series names used in this class.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPFactorySeries CreateWPFactorySeries()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPFactorySeries";
            return (ZENROVIO.IDALWP.IDALWPFactorySeries)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPDoorStructSeriesLevel CreateWPDoorStructSeriesLevel()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPDoorStructSeriesLevel";
            return (ZENROVIO.IDALWP.IDALWPDoorStructSeriesLevel)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPUnitProgramCustomer CreateWPUnitProgramCustomer()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgramCustomer";
            return (ZENROVIO.IDALWP.IDALWPUnitProgramCustomer)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPUnitProgramMore".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPUnitProgramMore CreateWPUnitProgramMore()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgramMore";
            return (ZENROVIO.IDALWP.IDALWPUnitProgramMore)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPVerticalViewLockSettingProgram CreateWPVerticalViewLockSettingProgram()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPVerticalViewLockSettingProgram";
            return (ZENROVIO.IDALWP.IDALWPVerticalViewLockSettingProgram)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPWindowHeader".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPWindowHeader CreateWPWindowHeader()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPWindowHeader";
            return (ZENROVIO.IDALWP.IDALWPWindowHeader)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPUnitProgramDefaultConnect CreateWPUnitProgramDefaultConnect()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPUnitProgramDefaultConnect";
            return (ZENROVIO.IDALWP.IDALWPUnitProgramDefaultConnect)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Trace: the requested type is "ZENROVIO.DALMSSQLWP.DALWPLatticeParmConfigValue".
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPLatticeParmConfigValue CreateWPLatticeParmConfigValue()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPLatticeParmConfigValue";
            return (ZENROVIO.IDALWP.IDALWPLatticeParmConfigValue)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// The three window-suite methods that close the list request DALWPWindowSuiteFrame,
        /// DALWPWindowSuiteColor and DALWPWindowSuiteLeaf from the same assembly.
        /// </summary>
        public static ZENROVIO.IDALWP.IDALWPWindowSuiteFrame CreateWPWindowSuiteFrame()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPWindowSuiteFrame";
            return (ZENROVIO.IDALWP.IDALWPWindowSuiteFrame)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPWindowSuiteColor CreateWPWindowSuiteColor()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPWindowSuiteColor";
            return (ZENROVIO.IDALWP.IDALWPWindowSuiteColor)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        public static ZENROVIO.IDALWP.IDALWPWindowSuiteLeaf CreateWPWindowSuiteLeaf()
        {
            object o = path + "WP";
            string nameSpace = (string)o + ".DALWPWindowSuiteLeaf";
            return (ZENROVIO.IDALWP.IDALWPWindowSuiteLeaf)Assembly.Load((string)o).CreateInstance(nameSpace);
        }
        /// <summary>
        /// Runs once, before the first access to any static member, so path is set before any
        /// Create method reads it. Without this assignment path would stay null, and the
        /// concatenation would give just "WP" as the assembly name.
        /// </summary>
        static DataOpeartion()
        {
            // Example: with this value, the assembly that gets loaded is "ZENROVIO.DALMSSQLWP",
            // and CreateWPFormula asks it for "ZENROVIO.DALMSSQLWP.DALWPFormula".
            path = "ZENROVIO.DALMSSQL";
        }
    }
}
