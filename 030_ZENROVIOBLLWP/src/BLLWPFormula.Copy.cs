// The pieces of BLLWPFormula.WPFormula_Copy (.4) that no file holds: the copied formula's details are plain
// data; the copy steps themselves (copying a formula row and its conditions/variables) are in no file.
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula
    {
        /// <summary>The formula being copied and where its copy goes.</summary>
        private sealed class WPFormulaDetailCopy
        {
            public BLLWPFormula Owner;
            public t_BigID FormulaID;
            public t_BigID NewBOMDoorHeaderID;
            public t_BigID NewProgramID;
            public t_BigID NewFormulaParmTypeRefID;
            public DataRow FormulaRow;
            public int FormulaOperateType;
            public int FormulaParmInitType;
        }

        private sealed class WPFormulaCopy_FormulaSet_Base
        {
            public WPFormulaDetailCopy Detail;
            public t_BigID NewFormulaID;
            public int CopyResult;
            public void CopyForOperateType0(DALExecuteArgs e) { throw CopyNotAvailable(); }
            public void CopyForOperateType1(DALExecuteArgs e) { throw CopyNotAvailable(); }
        }

        private sealed class WPFormulaCopy_MoreValueSet_Base
        {
            public WPFormulaDetailCopy Detail;
            public t_BigID MoreVariableHeaderID;
            public t_ID ConditionColumnCount;
            public Dictionary<int, DataRow> FormulaRows;
            public Dictionary<int, t_BigID> NewFormulaIDs;
            public Dictionary<int, int> IndexMap;
            public void CopyWithoutHeader(DALExecuteArgs e) { throw CopyNotAvailable(); }
        }

        private sealed class WPFormulaCopy_MoreValueHeader
        {
            public WPFormulaCopy_MoreValueSet_Base MoreValueSet;
            public t_BigID NewHeaderID;
            public void CopyWithHeader(DALExecuteArgs e) { throw CopyNotAvailable(); }
        }

        private sealed class WPFormulaCopy_OtherSet_Base
        {
            public WPFormulaDetailCopy Detail;
            public t_BigID NewFormulaID;
            public int CopyResult;
            public void Copy(DALExecuteArgs e) { throw CopyNotAvailable(); }
        }

        private void CopyFormulaRow(DALExecuteArgs args, DataRow formulaRow, t_BigID newBOMDoorHeaderID, t_BigID newProgramID,
            t_BigID newFormulaParmTypeRefID, int formulaOperateType, out int copyResult, ref t_BigID newFormulaID)
        {
            throw CopyNotAvailable();
        }

        private static Exception CopyNotAvailable()
        {
            return new NotSupportedException("Copying a formula block is not available.");
        }

        /// <summary>A database cell read as a number (as stringHelper reads it).</summary>
        private static class DotNetToSqlBase
        {
            internal static class DotNetToSql
            {
                public static int Int(object value) { return ZENROVIO.Base.stringHelper.getInteger(value); }
            }
        }
    }
}

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula
    {
        /// <summary>The calculation parameters of a formula (code WPFormula_GetCalParm); in no file.</summary>
        public void WPFormula_GetCalParm(DALExecuteArgs args, t_BigID FormulaID, t_BigDesc FormulaIDStr, t_BigID AutoID, t_Status FormulaParmType, t_Status FormulaParmInitType, out t_Table FormulaParm)
        {
            throw new NotSupportedException("Reading a formula's calculation parameters is not available.");
        }

        /// <summary>The form WPFormula_HandleFormula calls (module, program, formula text); in no file.</summary>
        private string GetFormulaRelateParm(string module, string program, string formula)
        {
            throw new NotSupportedException("Resolving a formula's related parameters is not available.");
        }
    }

    /// <summary>string.Format and Trim under the names BLLWPFormula.7 calls them.</summary>
    internal static class WPStringExtensions
    {
        public static string FormatWith(this string format, params object[] args) { return string.Format(format, args); }
        public static string StringTrim(this string value) { return value == null ? null : value.Trim(); }
    }
}

namespace ZENROVIO.DALFactoryMM
{
    /// <summary>The obfuscated accessor BLLWPFormula.6 reaches the MM door-calculation DAL through (dcfa is the factory's
    /// CreateMMBOMDoorCal); the calculation-parameter read GetCalParm is in no file.</summary>
    internal static class DALMMBOMDoorCal
    {
        public static ZENROVIO.IDALMM.IDALMMBOMDoorCal dcfa() { return DataOpeartion.CreateMMBOMDoorCal(); }

        public static System.Data.DataTable GetCalParm(DALExecuteArgs args)
        {
            throw new NotSupportedException("Reading the door calculation parameters is not available.");
        }
    }
}

namespace ZENROVIO.BLLWP
{
    /// <summary>A cell or nullable value read as a number under the names BLLWPFormula.3 calls (DBNull, null and blank
    /// read as 0, as stringHelper reads them).</summary>
    internal static class WPConvertExtensions
    {
        public static int ToInt(this object value) { return ZENROVIO.Base.stringHelper.getInteger(value); }
        public static int ToInt32(this object value) { return ZENROVIO.Base.stringHelper.getInteger(value); }
        public static long ToLong(this object value) { return ZENROVIO.Base.stringHelper.getLong(value); }
    }
}
