// Pieces of the MM business classes that their files use and no file declares, written from their callers.
namespace ZENROVIO.BLLMM
{
    /// <summary>The database type of a door parameter as the calculation lists it (ParmCodeInfo.DoorParmDBType:
    /// 0 text, 1 whole number, as the DAL's DoorParmDBType branches read it).</summary>
    internal enum CalculateParmCodeDBTypeEnum
    {
        NVarchar = 0,
        BigInt = 1,
    }

    /// <summary>The SP codes BLLMMBOMDoorCal asks the registry for its helper BLL objects by.</summary>
    internal static class BDBllClassDef
    {
        /// <summary>BLLWPFormula (the code BLLMMBOMHeaderCal and BomDoorStructCalculator ask for it by).</summary>
        public const int IBLLWPFormula = 1221600;
        /// <summary>The door steel images: no class in the files serves them, so no code is known; no request carries it.</summary>
        public const int IBLLMMBOMDoorDetailImageKey = -1;
    }
}

namespace ZENROVIO.BLLMM.Infrastructure
{
    /// <summary>The warm-up the child BOM classes run first; the files show nothing it does.</summary>
    internal static class StartupHelper
    {
        public static void Warmup() { }
    }
}

namespace ZENROVIO.BLLMM
{
    using System.Data;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALMM;

    /// <summary>The SP codes the door header class asks the registry for its helper BLL objects by: the codes
    /// the parts' AssemblyStarts register for those classes.</summary>
    internal enum BFPTypeDef
    {
        BLLMMItemBase = 1001900,
        BLLMMBOMDoorHeaderParm = 1001200,
        BLLMakeDoorParmFormula = 1001802,
        BLLPTProductionProcess = 1012300,
        BLLBDNCodeTreeView = 1000300,
        BLLMMBOMDoorParm = 34900,
        BLLBDNCode = 1001700,
        BLLMMBOMDoorDetail = 49900,
    }

    /// <summary>The helpers of BLLMMBOMDoorHeaderAndPram that its pieces call and no piece declares.</summary>
    public partial class BLLMMBOMDoorHeaderAndPram
    {
        private static object CreateDoorHeaderAndPramDal() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorHeaderAndPram(); }
        private static object CreateItemBaseDal() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateDALMMItemBase(); }
        private static object CreateDoorHeaderParmDal() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorHeaderParm(); }
        private static object CreateDoorParmGroupDetailDal() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorParmGoupDetail(); }

        private static object InvokeGetItemBase(object dal, DALExecuteArgs args, t_BigID itemNCodeID)
        {
            return ((IDALMMBOMDoorHeaderAndPram)dal).GetItemBase(args, itemNCodeID);
        }

        private static object InvokeGetParmGroupDetail(object dal, DALExecuteArgs args, t_BigID doorParmGroupHeaderID)
        {
            return ((IDALMMBOMDoorParmGoupDetail)dal).GetParmGoupDetail(args, doorParmGroupHeaderID);
        }

        private static void UpdateWpFactorySeriesId(IDALMMBOMDoorHeaderAndPram dal, DALExecuteArgs args, t_BigID factorySeriesID, t_BigID bomDoorHeaderID)
        {
            dal.UpdateFactorySeriesID(args, bomDoorHeaderID, factorySeriesID);
        }

        private static void UpdateParmPosition2(IDALMMBOMDoorHeaderParm dal, DALExecuteArgs args, t_BigID bomDoorParmID, t_BigID bomDoorHeaderID, t_ID row, t_ID column, t_ID width, t_ID height)
        {
            dal.UpdateParmPosition(args, bomDoorParmID, bomDoorHeaderID, row, column, width, height);
        }

        /// <summary>Runs the delegate in one transaction on the request's database.</summary>
        private static void RunInTransaction(DALExecuteArgs args, DBHelper.ExecInTransDelegate method) { DBHelper.ExecInTrans(args, method); }
        private static void RunInTrans(DALExecuteArgs args, DBHelper.ExecInTransDelegate method) { DBHelper.ExecInTrans(args, method); }

        // The construction hooks of DoorStructSyncHelper; the files show nothing they do.
        private static void InitializeHost() { }
        private static void RegisterHost(object host) { }
    }
}

namespace ZENROVIO.BLLMM
{
    using System;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;

    // The flags BLLMMBOMHeaderCal hands back from a calculation; the files show only these members and no values.
    internal enum MMBOMHeaderCalOutIsCalculate { NoCalculate = 0 }
    internal enum MMBOMHeaderCalIsReCal { ToReCal = 0 }
    internal enum MMBOMHeaderCalIsCalculateBommark { NoCalculateBOMMark = 0 }

    /// <summary>The members of BLLMMBOMHeaderCal that its pieces call and no piece declares.</summary>
    public partial class BLLMMBOMHeaderCal
    {
        // Construction hooks; the files show nothing they do.
        private static void InitializeBllHelpers() { }
        private static void RegisterInstance(object instance) { }

        /// <summary>
        /// The calculation of an order line by its factory series (CalBySalesOrder for each of the project's
        /// series, ProcessBomHeaderDetails when the line has a factory series). No file holds it, so it is
        /// not carried out: the request fails with this message.
        /// </summary>
        private void CalculateBomHeaderDetails(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID InvoiceDetailID,
            ref t_BigID BOMHeaderID, ref t_Status IsReCal, t_BigID FactorySeriesID, t_BigID BOMDoorStructHeaderID, bool OnlyMD,
            int RowIndex, t_Object MoreInfo)
        {
            throw new NotSupportedException("The factory-series BOM calculation is in no file of this project.");
        }
    }
}

namespace ZENROVIO.BLLMM
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALMM;

    /// <summary>Marks a method that its caller runs inside a transaction; nothing in the files reads it.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class DALTransactionAttribute : Attribute
    {
    }

    /// <summary>The kinds of formula BLLMMBOMHeaderCal hands to the DAL's GetFormulaParmValue, which declares
    /// kind 2 as a number (t_Qty).</summary>
    internal enum enumFormulaCategory
    {
        SNCalFormulaSP = 2,
    }

    public partial class BLLMMBOMHeaderCal
    {
        /// <summary>The lost piece of an order line's calculation state (the fields ProcessBomHeaderDetails fills).</summary>
        private sealed partial class BomHeaderState
        {
            public BLLMMBOMHeaderCal Owner;
            public t_nUser User;
            /// <summary>The request's session id (OrderEditDetailID).</summary>
            public t_BigID DetailId;
            public t_BigID ItemId;
            public t_BigID ImageId;
            public t_BigID RecordId;
            public t_BigID ParentId;
            public t_Status Status;
            public t_Status NewStatus;
            public t_Bool IsVisible;
            public bool IsSaved;
            /// <summary>The order line's quantity.</summary>
            public int Index;

            /// <summary>
            /// Saves the calculated bill of materials of the order line and its new status in one transaction. Its
            /// body is in no file (only the helpers it used are, above it in BLLMMBOMHeaderCal.13), so the save is
            /// not carried out: the request fails with this message.
            /// </summary>
            internal void ExecuteSave(DALExecuteArgs args)
            {
                throw new NotSupportedException("The save of a calculated bill of materials (BomHeaderState.ExecuteSave) is in no file of this project.");
            }
        }

        /// <summary>The recalculation's detail table save and fill: their bodies are in no file, so a recalculation
        /// fails with this message.</summary>
        private void FillBomHeaderTable(DALExecuteArgs args, ref DataTable table)
        {
            throw new NotSupportedException("The fill of a recalculated bill of materials (FillBomHeaderTable) is in no file of this project.");
        }

        private void SaveBomHeaderTable(DALExecuteArgs args, DataTable table)
        {
            throw new NotSupportedException("The save of a recalculated bill of materials (SaveBomHeaderTable) is in no file of this project.");
        }

        /// <summary>The calculation a BomCalcState belongs to.</summary>
        private sealed class BomHeaderContext
        {
            public BLLMMBOMHeaderCal Owner;
        }

        /// <summary>The completion callback of a batch run: pops the mark CalculateDoorBomHeader pushed, which
        /// ends its wait (as BLLMMBOMDoorCal.TryPopNesting does for the door calculation).</summary>
        private void PopCallDepth()
        {
            lock (callDepths)
            {
                if (callDepths.Count > 0)
                    callDepths.Pop();
            }
        }

        /// <summary>The parameters a formula refers to and the formula as SQL, as BLLMakeDoorParmFormula (code 1001802) works them out.</summary>
        private List<string> GetFormulaRelateParm(string strCode, string strFormula, out string strFormulaInSP, List<string> lstParms, List<string> lstFormulaCode)
        {
            ZENROVIO.IBLLMM.IBLLMakeDoorParmFormula maker = (ZENROVIO.IBLLMM.IBLLMakeDoorParmFormula)GetBllObject(1001802);
            return maker.GetFormulaRelateParm(strCode, strFormula, out strFormulaInSP, lstParms, lstFormulaCode);
        }

        /// <summary>All door parameters.</summary>
        private static object GetDoorParmTable(IDALMMBOMDoorParm dal, DALExecuteArgs args)
        {
            return dal.GetAllParm(args);
        }
    }
}

namespace ZENROVIO.BLLMM
{
    using System;

    /// <summary>The value conversions BLLMMBOMHeaderCal.10 reads the merged detail rows with.</summary>
    internal static class UtilConvert
    {
        public static long ObjToInt64(object value) { return Convert.ToInt64(value); }
        public static int ObjToInt(object value) { return Convert.ToInt32(value); }
        public static decimal ObjToDecimal(object value) { return Convert.ToDecimal(value); }
        public static byte ObjToByte(object value) { return Convert.ToByte(value); }
    }
}

namespace ZENROVIO.BLLMM
{
    /// <summary>The BLL objects BLLMMBOMDoorHeaderAndPram's series contexts use, created through the registry.</summary>
    internal static class BLLCreate
    {
        public static object CreateBObj(int spType) { return ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(spType); }
    }

    /// <summary>The SL objects asked for; the files show no code for the factory series and no class serving it, so no request carries it.</summary>
    internal enum BLLIndex_SL
    {
        FactorySeries = -1,
    }

    /// <summary>The WP objects asked for: the factory series by the code BLLMMBOMDoorHeaderAndPram.DeleteWindow asks for it by.</summary>
    internal enum BLLIndex_WP
    {
        FactorySeries = 1231200,
    }
}
