// Types and members that WP's classes call and that no file holds, written from their callers.
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace DBEasyUIWP
{
    /// <summary>What AssemblyStart calls first to run the WP DAL's static constructors; the DAL part (053) has
    /// none, so nothing is run.</summary>
    public static class DBHelper
    {
        public static void Init() { }
    }
}

namespace i
{
    /// <summary>The obfuscated start hook WP's door-struct constructors call (i.cj.ekx()); nothing in the files shows more.</summary>
    internal static class cj
    {
        public static void ekx() { }
    }
}

namespace f
{
    /// <summary>The obfuscated formula-code checks BLLWPDoorStructSeriesFormula runs before a save (f.bs.cvr/cvt/cvs);
    /// nothing in the files shows what they check.</summary>
    internal static class bs
    {
        public static void cvr(string code) { }
        public static void cvs(string code) { }
        public static void cvt(string code) { }
    }
}

namespace ZENROVIO.BLLWP
{
    /// <summary>Where a WP object is built: false here, so the program classes create their DAL (the server-side
    /// copy branch that skips it is not taken).</summary>
    public static class BLLObject
    {
        public static bool isExecuteInServer;
    }

    /// <summary>The obfuscated cache flags (BLLWPItemWindowSetting's window-setting cache is off).</summary>
    internal static class cL
    {
        public static bool TSSWPItemWindowSettingCache;
    }

    /// <summary>The cache context BLLWPItemWindowSetting would create with its cache flag on; in no file.</summary>
    internal static class BLLContextCache
    {
        public static object Instance(object owner)
        {
            throw new NotSupportedException("The BLL context cache is not available.");
        }
    }

    /// <summary>One knife position read from a device index string ("K:index,,x,detail,option,name").</summary>
    internal class KeyValue
    {
        public int ProduceTypeId;
        public int KIndex;
        public decimal X;
        public long PutMeterialDetailID;
        public int AutoProduceOptionType;
        public string ProduceTypeName;

        public KeyValue(int produceTypeId, int kIndex, decimal x, long putMeterialDetailID, int autoProduceOptionType, string produceTypeName)
        {
            ProduceTypeId = produceTypeId;
            KIndex = kIndex;
            X = x;
            PutMeterialDetailID = putMeterialDetailID;
            AutoProduceOptionType = autoProduceOptionType;
            ProduceTypeName = produceTypeName;
        }
    }

    /// <summary>The bill serial-number service BLLWPFactorySeriesMaterial calls around its saves; in no file.</summary>
    internal static class BLLCenterEntry
    {
        public static string BillSerialNo_CheckCodeGUID(DALExecuteArgs args, object SessionID, out bool bIsNew, params object[] values)
        {
            throw new NotSupportedException("The bill serial-number service is not available.");
        }
        public static void BillSerialNo_InsertCodeGUID(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The bill serial-number service is not available.");
        }
        public static void BillSerialNo_UpdateCodeGUID(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The bill serial-number service is not available.");
        }
        public static object BillSerialNo_GetCodeGUID(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The bill serial-number service is not available.");
        }
        public static void BillSerialNo_DeleteCodeGUID(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The bill serial-number service is not available.");
        }
    }

    /// <summary>The session log BLLWPMaterialMoreSetting writes after an update; in no file.</summary>
    internal static class BLLCM_SessionLog
    {
        public static void InsertSessionLog(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The session log is not available.");
        }
    }

    /// <summary>The code checks BLLWPProgramFormula/BLLWPProgramParm run: the reserved-word check is the one the
    /// other formula classes run (CommonHelper.CodeCheckSQLWord); the format rule is in no file.</summary>
    internal static class CodeChecker
    {
        public static void CheckCodeFormat(string code)
        {
            throw new NotSupportedException("The code format rule is not available.");
        }
        public static void CheckCodeKeywords(string code) { CommonHelper.CodeCheckSQLWord(code); }
        public static void CheckCodeWord(string code) { CommonHelper.CodeCheckSQLWord(code); }
    }

    /// <summary>The formula helpers BLLWPFormulaCal calls; in no file.</summary>
    internal static class BLLStaticFunc
    {
        public static List<string> cMy_GetFormulaRefCode(string code, string formula, out string formulaResult, List<string> fixationParmCodeResult, List<string> codes)
        {
            throw new NotSupportedException("The formula reference helper is not available.");
        }
        public static void cMy_AddComputeParmValue(string code, string value, int dbType, ref string computeParm)
        {
            throw new NotSupportedException("The formula parameter helper is not available.");
        }
    }

    /// <summary>The glass-set reader and change log BLLWPFactoryGlassFormula calls; in no file.</summary>
    internal static class Common
    {
        public static string WPFactorySeries_GetGlassSetJSON(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The glass-set change log is not available.");
        }
        public static void WPS_RecordLogInfo(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The glass-set change log is not available.");
        }
    }

    /// <summary>The work-flow data-state check BLLWPFactorySeriesParmValue runs around its save; in no file.</summary>
    internal static class DBPageingSearch
    {
        internal static class T4CommonBLL
        {
            public static readonly WorkFlowDataValidator mWorkFlowDataValidator = new WorkFlowDataValidator();
        }
    }

    internal class WorkFlowDataValidator
    {
        public string ValidateDataState(DALExecuteArgs args, object SessionID, out bool bHasError, params object[] values)
        {
            throw new NotSupportedException("The work-flow data-state check is not available.");
        }
    }

    /// <summary>The data-state reports BLLWPFactorySeriesParmValue makes after its save; in no file.</summary>
    internal static class Tools
    {
        public static void ReportDataStateError(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The data-state report is not available.");
        }
        public static void ExistConstraint(DALExecuteArgs args, params object[] values)
        {
            throw new NotSupportedException("The data-state report is not available.");
        }
    }

    /// <summary>The business objects AssemblyStart registers for 1240900-1240902 and 1992001-1992003: no file holds them.</summary>
    public class BLLWPExtendConfig : BLLObjectBase
    {
        public BLLWPExtendConfig()
        {
            throw new NotSupportedException("BLLWPExtendConfig is not available.");
        }
    }

    public class BLLWPExtendSetting : BLLObjectBase
    {
        public BLLWPExtendSetting()
        {
            throw new NotSupportedException("BLLWPExtendSetting is not available.");
        }
    }
}
