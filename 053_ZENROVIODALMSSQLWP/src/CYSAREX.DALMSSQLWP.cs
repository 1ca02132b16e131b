/*
 * Stores and reads door against-line program rows in the SQL Server table
 * dbo.WPDoorAgainstLineProgram, one row per program holding its material IDs, widths, imports,
 * deviations, opening types, colour choices and lock or opening positions. Each method builds a
 * fresh TSDbParameterCollection, casts every typed argument to ITSDbType under the name of its
 * T-SQL parameter, and passes the collection with a fixed SQL text to DBHelper. Writes go through
 * ExecuteNonQuery, and reads go through ExecuteQueryUnCommitted with the result cast to DataTable.
 * The class holds no fields, so calls share no state and can come in any order; the caller
 * supplies the DALExecuteArgs each call runs under. Insert alone hands a value back, the new row's
 * identity, through its out parameter.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Implements IDALWPDoorAgainstLineProgram with inline T-SQL rather than stored procedures, so
    /// the column names in each SQL string must match the table exactly. Instances carry nothing
    /// between calls.
    /// </summary>
    public class DALWPDoorAgainstLineProgram : IDALWPDoorAgainstLineProgram
    {
        #region 成员方法
        /// <summary>
        /// Adds one program row and returns its generated key in DoorAgainstLineProgramID. The
        /// signature order does not follow the INSERT column list (for example
        /// AgainstLineHorImport2 comes late in the signature but sits after FactorySeriesID among
        /// the parameters), so positional callers must go by the signature. Unlike Update, this
        /// method takes FactorySeriesID and writes it, so a row's series is set here.
        /// </summary>
        public void WPDoorAgainstLineProgram_Insert(DALExecuteArgs args, out t_BigID DoorAgainstLineProgramID, t_Desc DoorAgainstLineProgramName, t_BigID AgainstLineHorMaterialID, t_BigID AgainstLineVerMaterialID, t_Float AgainstLineHorWidth, t_Float AgainstLineVerWidth, t_BigID AgainstLineFrameUpMaterialID, t_BigID AgainstLineFrameDownMaterialID, t_BigID AgainstLineFrameLeftMaterialID, t_BigID AgainstLineFrameRightMaterialID, t_Float AgainstLineFrameUpWidth, t_Float AgainstLineFrameDownWidth, t_Float AgainstLineFrameLeftWidth, t_Float AgainstLineFrameRightWidth, t_Bool IsUseNormalType, t_Float NormalTypeInterval, t_Bool IsUseLockType, t_Float LockToAgainstLine, t_Float LockPositionWidth, t_Float LockTypeIntervalB, t_Float LockTypeIntervalE, t_Bool IsLockMiddle, t_Float FrameInterval, t_Float AgainstLineFrameUpImport, t_Float AgainstLineFrameDownImport, t_Float AgainstLineFrameLeftImport, t_Float AgainstLineFrameRightImport, t_Float AgainstLineHorImport, t_Float AgainstLineVerImport, t_BigID AgainstFrameCoverMaterialID, t_Status AgainstFrameConnectType, t_BigID FactorySeriesID, t_Float DiastemaWidth, t_BigID AgainstPadHorMaterialID, t_BigID AgainstPadVerMaterialID, t_Float AgainstPadHorDeviation, t_Float AgainstPadVerDeviation, t_Status AgainstOpenInnerType, t_Status AgainstOpenTopBottomType, t_Status AgainstDoubleFanType, t_Status AgainstOpenOuterTopType, t_Status AgainstOpenInnerDownType, t_Status AgainstOpenSymmetryType, t_Float DrainDecrease, t_Float AgainstLineHorDeviation, t_Float AgainstLineVerDeviation, t_Status FrameMaterialColorType, t_nDesc FrameInnerMaterial, t_nDesc FrameOuterMaterial, t_Status LineMaterialColorType, t_nDesc LineInnerMaterial, t_nDesc LineOuterMaterial, t_Float StileInterval, t_Bool IsPartInterval, t_nDesc FrameFixedColor, t_nDesc LineFixedColor, t_Float AgainstLineHorImport2, t_Float AgainstLineVerImport2, t_Float NormalTypeIntervalE, t_Status AgainstOpenOuterType, t_Bool IsUseLockToDownLine, t_Float LockToDownLine, t_Bool IsUseOpenUpType, t_Float OpenUpTypeIntervalB, t_Float OpenUpTypeIntervalE, t_Float OpenUpTypeLockToRight, t_Float LockPositionHeight, t_Float NormalLockPositionHeight)
        {
            // C# forbids reading an out parameter before it is assigned, so it gets a default
            // here; that default is only a placeholder placed into the first parameter, and the
            // real key arrives after execution.
            DoorAgainstLineProgramID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // Only this parameter passes true as a third constructor argument; it is the one whose
            // Value is read back after execution, carrying the identity that the SQL assigns to
            // @DoorAgainstLineProgramID.
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramID", (ITSDbType)DoorAgainstLineProgramID, true));
            // Each parameter name must match its @-name in the SQL text. Since T-SQL binds these
            // by name, the order in which parameters are added need not match the column list, as
            // the placement of the Import2 and DiastemaWidth entries shows.
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramName", (ITSDbType)DoorAgainstLineProgramName));
            parameters.Add(new TSDbParameter("AgainstLineHorMaterialID", (ITSDbType)AgainstLineHorMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineVerMaterialID", (ITSDbType)AgainstLineVerMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineHorWidth", (ITSDbType)AgainstLineHorWidth));
            parameters.Add(new TSDbParameter("AgainstLineVerWidth", (ITSDbType)AgainstLineVerWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameUpMaterialID", (ITSDbType)AgainstLineFrameUpMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameDownMaterialID", (ITSDbType)AgainstLineFrameDownMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameLeftMaterialID", (ITSDbType)AgainstLineFrameLeftMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameRightMaterialID", (ITSDbType)AgainstLineFrameRightMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameUpWidth", (ITSDbType)AgainstLineFrameUpWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameDownWidth", (ITSDbType)AgainstLineFrameDownWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameLeftWidth", (ITSDbType)AgainstLineFrameLeftWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameRightWidth", (ITSDbType)AgainstLineFrameRightWidth));
            parameters.Add(new TSDbParameter("IsUseNormalType", (ITSDbType)IsUseNormalType));
            parameters.Add(new TSDbParameter("NormalTypeInterval", (ITSDbType)NormalTypeInterval));
            parameters.Add(new TSDbParameter("IsUseLockType", (ITSDbType)IsUseLockType));
            parameters.Add(new TSDbParameter("LockToAgainstLine", (ITSDbType)LockToAgainstLine));
            parameters.Add(new TSDbParameter("LockPositionWidth", (ITSDbType)LockPositionWidth));
            parameters.Add(new TSDbParameter("LockTypeIntervalB", (ITSDbType)LockTypeIntervalB));
            parameters.Add(new TSDbParameter("LockTypeIntervalE", (ITSDbType)LockTypeIntervalE));
            parameters.Add(new TSDbParameter("IsLockMiddle", (ITSDbType)IsLockMiddle));
            parameters.Add(new TSDbParameter("FrameInterval", (ITSDbType)FrameInterval));
            parameters.Add(new TSDbParameter("AgainstLineFrameUpImport", (ITSDbType)AgainstLineFrameUpImport));
            parameters.Add(new TSDbParameter("AgainstLineFrameDownImport", (ITSDbType)AgainstLineFrameDownImport));
            parameters.Add(new TSDbParameter("AgainstLineFrameLeftImport", (ITSDbType)AgainstLineFrameLeftImport));
            parameters.Add(new TSDbParameter("AgainstLineFrameRightImport", (ITSDbType)AgainstLineFrameRightImport));
            parameters.Add(new TSDbParameter("AgainstLineHorImport", (ITSDbType)AgainstLineHorImport));
            parameters.Add(new TSDbParameter("AgainstLineVerImport", (ITSDbType)AgainstLineVerImport));
            parameters.Add(new TSDbParameter("AgainstFrameCoverMaterialID", (ITSDbType)AgainstFrameCoverMaterialID));
            parameters.Add(new TSDbParameter("AgainstFrameConnectType", (ITSDbType)AgainstFrameConnectType));
            // FactorySeriesID appears only in the insert; no other method here writes this column,
            // and WPDoorAgainstLineProgram_Get filters on it.
            parameters.Add(new TSDbParameter("FactorySeriesID", (ITSDbType)FactorySeriesID));
            // Added here, right after FactorySeriesID, while the column list names
            // AgainstLineHorImport2 and AgainstLineVerImport2 near its end; binding by name keeps
            // this consistent.
            parameters.Add(new TSDbParameter("AgainstLineHorImport2", (ITSDbType)AgainstLineHorImport2));
            parameters.Add(new TSDbParameter("AgainstLineVerImport2", (ITSDbType)AgainstLineVerImport2));
            parameters.Add(new TSDbParameter("DiastemaWidth", (ITSDbType)DiastemaWidth));
            parameters.Add(new TSDbParameter("AgainstPadHorMaterialID", (ITSDbType)AgainstPadHorMaterialID));
            parameters.Add(new TSDbParameter("AgainstPadVerMaterialID", (ITSDbType)AgainstPadVerMaterialID));
            parameters.Add(new TSDbParameter("AgainstPadHorDeviation", (ITSDbType)AgainstPadHorDeviation));
            parameters.Add(new TSDbParameter("AgainstPadVerDeviation", (ITSDbType)AgainstPadVerDeviation));
            parameters.Add(new TSDbParameter("AgainstOpenInnerType", (ITSDbType)AgainstOpenInnerType));
            parameters.Add(new TSDbParameter("AgainstOpenTopBottomType", (ITSDbType)AgainstOpenTopBottomType));
            parameters.Add(new TSDbParameter("AgainstDoubleFanType", (ITSDbType)AgainstDoubleFanType));
            parameters.Add(new TSDbParameter("AgainstOpenOuterTopType", (ITSDbType)AgainstOpenOuterTopType));
            parameters.Add(new TSDbParameter("AgainstOpenInnerDownType", (ITSDbType)AgainstOpenInnerDownType));
            parameters.Add(new TSDbParameter("AgainstOpenSymmetryType", (ITSDbType)AgainstOpenSymmetryType));
            parameters.Add(new TSDbParameter("AgainstOpenOuterType", (ITSDbType)AgainstOpenOuterType));
            parameters.Add(new TSDbParameter("DrainDecrease", (ITSDbType)DrainDecrease));
            parameters.Add(new TSDbParameter("AgainstLineHorDeviation", (ITSDbType)AgainstLineHorDeviation));
            parameters.Add(new TSDbParameter("AgainstLineVerDeviation", (ITSDbType)AgainstLineVerDeviation));
            parameters.Add(new TSDbParameter("FrameMaterialColorType", (ITSDbType)FrameMaterialColorType));
            parameters.Add(new TSDbParameter("FrameInnerMaterial", (ITSDbType)FrameInnerMaterial));
            parameters.Add(new TSDbParameter("FrameOuterMaterial", (ITSDbType)FrameOuterMaterial));
            parameters.Add(new TSDbParameter("LineMaterialColorType", (ITSDbType)LineMaterialColorType));
            parameters.Add(new TSDbParameter("LineInnerMaterial", (ITSDbType)LineInnerMaterial));
            parameters.Add(new TSDbParameter("LineOuterMaterial", (ITSDbType)LineOuterMaterial));
            parameters.Add(new TSDbParameter("StileInterval", (ITSDbType)StileInterval));
            parameters.Add(new TSDbParameter("IsPartInterval", (ITSDbType)IsPartInterval));
            parameters.Add(new TSDbParameter("FrameFixedColor", (ITSDbType)FrameFixedColor));
            parameters.Add(new TSDbParameter("LineFixedColor", (ITSDbType)LineFixedColor));
            parameters.Add(new TSDbParameter("NormalTypeIntervalE", (ITSDbType)NormalTypeIntervalE));
            parameters.Add(new TSDbParameter("IsUseLockToDownLine", (ITSDbType)IsUseLockToDownLine));
            parameters.Add(new TSDbParameter("LockToDownLine", (ITSDbType)LockToDownLine));
            parameters.Add(new TSDbParameter("IsUseOpenUpType", (ITSDbType)IsUseOpenUpType));
            parameters.Add(new TSDbParameter("OpenUpTypeIntervalB", (ITSDbType)OpenUpTypeIntervalB));
            parameters.Add(new TSDbParameter("OpenUpTypeIntervalE", (ITSDbType)OpenUpTypeIntervalE));
            parameters.Add(new TSDbParameter("OpenUpTypeLockToRight", (ITSDbType)OpenUpTypeLockToRight));
            parameters.Add(new TSDbParameter("LockPositionHeight", (ITSDbType)LockPositionHeight));
            parameters.Add(new TSDbParameter("NormalLockPositionHeight", (ITSDbType)NormalLockPositionHeight));
            // The INSERT leaves out DoorAgainstLineProgramID, so the table generates it.
            // scope_identity() then returns the identity made by this insert within the current
            // scope, not one made by a trigger on another table, and the SET copies it into the
            // output parameter. Adding a column means editing the column list, the VALUES list and
            // the parameter collection together, and the two lists must stay aligned position by
            // position.
            string _sql = "\r\nINSERT dbo.WPDoorAgainstLineProgram (DoorAgainstLineProgramName, \r\n        AgainstLineHorMaterialID, AgainstLineVerMaterialID, AgainstLineHorWidth,AgainstLineVerWidth, \r\n        AgainstLineFrameUpMaterialID, AgainstLineFrameDownMaterialID,AgainstLineFrameLeftMaterialID,AgainstLineFrameRightMaterialID,\r\n        AgainstLineFrameUpWidth,AgainstLineFrameDownWidth,AgainstLineFrameLeftWidth,AgainstLineFrameRightWidth,\r\n        IsUseNormalType, NormalTypeInterval, IsUseLockType, LockToAgainstLine, LockPositionWidth, LockTypeIntervalB, \r\n        LockTypeIntervalE, IsLockMiddle, FrameInterval,\r\n        AgainstLineFrameUpImport,AgainstLineFrameDownImport,AgainstLineFrameLeftImport,AgainstLineFrameRightImport,\r\n        AgainstLineHorImport,AgainstLineVerImport,AgainstFrameCoverMaterialID,AgainstFrameConnectType,FactorySeriesID,\r\n        DiastemaWidth,AgainstPadHorMaterialID,AgainstPadVerMaterialID,AgainstPadHorDeviation,AgainstPadVerDeviation,\r\n        AgainstOpenInnerType,AgainstOpenTopBottomType,AgainstDoubleFanType,AgainstOpenOuterTopType,AgainstOpenInnerDownType,\r\n        AgainstOpenSymmetryType,DrainDecrease,AgainstLineHorDeviation,AgainstLineVerDeviation,FrameMaterialColorType,\r\n        FrameInnerMaterial,FrameOuterMaterial,LineMaterialColorType,LineInnerMaterial,LineOuterMaterial,StileInterval,IsPartInterval,\r\n        FrameFixedColor,LineFixedColor,AgainstLineHorImport2,AgainstLineVerImport2,NormalTypeIntervalE,AgainstOpenOuterType,\r\n        IsUseLockToDownLine,LockToDownLine,IsUseOpenUpType,OpenUpTypeIntervalB,OpenUpTypeIntervalE,OpenUpTypeLockToRight,\r\n        LockPositionHeight,NormalLockPositionHeight)\r\nVALUES (@DoorAgainstLineProgramName, \r\n        @AgainstLineHorMaterialID, @AgainstLineVerMaterialID, @AgainstLineHorWidth,@AgainstLineVerWidth, \r\n        @AgainstLineFrameUpMaterialID, @AgainstLineFrameDownMaterialID,@AgainstLineFrameLeftMaterialID,@AgainstLineFrameRightMaterialID,\r\n        @AgainstLineFrameUpWidth,@AgainstLineFrameDownWidth,@AgainstLineFrameLeftWidth,@AgainstLineFrameRightWidth,\r\n        @IsUseNormalType, @NormalTypeInterval, @IsUseLockType, @LockToAgainstLine, @LockPositionWidth, @LockTypeIntervalB, \r\n        @LockTypeIntervalE, @IsLockMiddle, @FrameInterval,\r\n        @AgainstLineFrameUpImport,@AgainstLineFrameDownImport,@AgainstLineFrameLeftImport,@AgainstLineFrameRightImport,\r\n        @AgainstLineHorImport,@AgainstLineVerImport,@AgainstFrameCoverMaterialID,@AgainstFrameConnectType,@FactorySeriesID,\r\n        @DiastemaWidth,@AgainstPadHorMaterialID,@AgainstPadVerMaterialID,@AgainstPadHorDeviation,@AgainstPadVerDeviation,\r\n        @AgainstOpenInnerType,@AgainstOpenTopBottomType,@AgainstDoubleFanType,@AgainstOpenOuterTopType,@AgainstOpenInnerDownType,\r\n        @AgainstOpenSymmetryType,@DrainDecrease,@AgainstLineHorDeviation,@AgainstLineVerDeviation,@FrameMaterialColorType,\r\n        @FrameInnerMaterial,@FrameOuterMaterial,@LineMaterialColorType,@LineInnerMaterial,@LineOuterMaterial,@StileInterval,@IsPartInterval,\r\n        @FrameFixedColor,@LineFixedColor,@AgainstLineHorImport2,@AgainstLineVerImport2,@NormalTypeIntervalE,@AgainstOpenOuterType,\r\n        @IsUseLockToDownLine,@LockToDownLine,@IsUseOpenUpType,@OpenUpTypeIntervalB,@OpenUpTypeIntervalE,@OpenUpTypeLockToRight,\r\n        @LockPositionHeight,@NormalLockPositionHeight)\r\n\r\nSET @DoorAgainstLineProgramID = scope_identity()\r\n";
            // Runs the INSERT and the SET as one batch under the caller's args, with the same
            // trailing true argument that every write in this class passes.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, parameters, true);
            // Copies the identity from the parameter collection into the out argument through
            // SetValueWithObject, so the caller receives the new key in the same typed wrapper.
            DoorAgainstLineProgramID.SetValueWithObject(parameters["DoorAgainstLineProgramID"].Value);
        }

        /// <summary>
        /// Overwrites every stored column of the row whose key is DoorAgainstLineProgramID, apart
        /// from FactorySeriesID, which is neither taken nor set, so a program keeps the series it
        /// was inserted with. Every argument is written, so a caller that wants to change one value
        /// must pass the current values of all the others.
        /// </summary>
        public void WPDoorAgainstLineProgram_Update(DALExecuteArgs args, t_BigID DoorAgainstLineProgramID, t_Desc DoorAgainstLineProgramName, t_BigID AgainstLineHorMaterialID, t_BigID AgainstLineVerMaterialID, t_Float AgainstLineHorWidth, t_Float AgainstLineVerWidth, t_BigID AgainstLineFrameUpMaterialID, t_BigID AgainstLineFrameDownMaterialID, t_BigID AgainstLineFrameLeftMaterialID, t_BigID AgainstLineFrameRightMaterialID, t_Float AgainstLineFrameUpWidth, t_Float AgainstLineFrameDownWidth, t_Float AgainstLineFrameLeftWidth, t_Float AgainstLineFrameRightWidth, t_Bool IsUseNormalType, t_Float NormalTypeInterval, t_Bool IsUseLockType, t_Float LockToAgainstLine, t_Float LockPositionWidth, t_Float LockTypeIntervalB, t_Float LockTypeIntervalE, t_Bool IsLockMiddle, t_Float FrameInterval, t_Float AgainstLineFrameUpImport, t_Float AgainstLineFrameDownImport, t_Float AgainstLineFrameLeftImport, t_Float AgainstLineFrameRightImport, t_Float AgainstLineHorImport, t_Float AgainstLineVerImport, t_BigID AgainstFrameCoverMaterialID, t_Status AgainstFrameConnectType, t_Float DiastemaWidth, t_BigID AgainstPadHorMaterialID, t_BigID AgainstPadVerMaterialID, t_Float AgainstPadHorDeviation, t_Float AgainstPadVerDeviation, t_Status AgainstOpenInnerType, t_Status AgainstOpenTopBottomType, t_Status AgainstDoubleFanType, t_Status AgainstOpenOuterTopType, t_Status AgainstOpenInnerDownType, t_Status AgainstOpenSymmetryType, t_Float DrainDecrease, t_Float AgainstLineHorDeviation, t_Float AgainstLineVerDeviation, t_Status FrameMaterialColorType, t_nDesc FrameInnerMaterial, t_nDesc FrameOuterMaterial, t_Status LineMaterialColorType, t_nDesc LineInnerMaterial, t_nDesc LineOuterMaterial, t_Float StileInterval, t_Bool IsPartInterval, t_nDesc FrameFixedColor, t_nDesc LineFixedColor, t_Float AgainstLineHorImport2, t_Float AgainstLineVerImport2, t_Float NormalTypeIntervalE, t_Status AgainstOpenOuterType, t_Bool IsUseLockToDownLine, t_Float LockToDownLine, t_Bool IsUseOpenUpType, t_Float OpenUpTypeIntervalB, t_Float OpenUpTypeIntervalE, t_Float OpenUpTypeLockToRight, t_Float LockPositionHeight, t_Float NormalLockPositionHeight)
        {
            // The key goes in as an ordinary input parameter here, used only by the WHERE clause.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramID", (ITSDbType)DoorAgainstLineProgramID));
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramName", (ITSDbType)DoorAgainstLineProgramName));
            parameters.Add(new TSDbParameter("AgainstLineHorMaterialID", (ITSDbType)AgainstLineHorMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineVerMaterialID", (ITSDbType)AgainstLineVerMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineHorWidth", (ITSDbType)AgainstLineHorWidth));
            parameters.Add(new TSDbParameter("AgainstLineVerWidth", (ITSDbType)AgainstLineVerWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameUpMaterialID", (ITSDbType)AgainstLineFrameUpMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameDownMaterialID", (ITSDbType)AgainstLineFrameDownMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameLeftMaterialID", (ITSDbType)AgainstLineFrameLeftMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameRightMaterialID", (ITSDbType)AgainstLineFrameRightMaterialID));
            parameters.Add(new TSDbParameter("AgainstLineFrameUpWidth", (ITSDbType)AgainstLineFrameUpWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameDownWidth", (ITSDbType)AgainstLineFrameDownWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameLeftWidth", (ITSDbType)AgainstLineFrameLeftWidth));
            parameters.Add(new TSDbParameter("AgainstLineFrameRightWidth", (ITSDbType)AgainstLineFrameRightWidth));
            parameters.Add(new TSDbParameter("IsUseNormalType", (ITSDbType)IsUseNormalType));
            parameters.Add(new TSDbParameter("NormalTypeInterval", (ITSDbType)NormalTypeInterval));
            parameters.Add(new TSDbParameter("IsUseLockType", (ITSDbType)IsUseLockType));
            parameters.Add(new TSDbParameter("LockToAgainstLine", (ITSDbType)LockToAgainstLine));
            parameters.Add(new TSDbParameter("LockPositionWidth", (ITSDbType)LockPositionWidth));
            parameters.Add(new TSDbParameter("LockTypeIntervalB", (ITSDbType)LockTypeIntervalB));
            parameters.Add(new TSDbParameter("LockTypeIntervalE", (ITSDbType)LockTypeIntervalE));
            parameters.Add(new TSDbParameter("IsLockMiddle", (ITSDbType)IsLockMiddle));
            parameters.Add(new TSDbParameter("FrameInterval", (ITSDbType)FrameInterval));
            parameters.Add(new TSDbParameter("AgainstLineFrameUpImport", (ITSDbType)AgainstLineFrameUpImport));
            parameters.Add(new TSDbParameter("AgainstLineFrameDownImport", (ITSDbType)AgainstLineFrameDownImport));
            parameters.Add(new TSDbParameter("AgainstLineFrameLeftImport", (ITSDbType)AgainstLineFrameLeftImport));
            parameters.Add(new TSDbParameter("AgainstLineFrameRightImport", (ITSDbType)AgainstLineFrameRightImport));
            parameters.Add(new TSDbParameter("AgainstLineHorImport", (ITSDbType)AgainstLineHorImport));
            parameters.Add(new TSDbParameter("AgainstLineVerImport", (ITSDbType)AgainstLineVerImport));
            parameters.Add(new TSDbParameter("AgainstFrameCoverMaterialID", (ITSDbType)AgainstFrameCoverMaterialID));
            parameters.Add(new TSDbParameter("AgainstFrameConnectType", (ITSDbType)AgainstFrameConnectType));
            // As in the insert, the Import2 pair is added among the first values while the SQL
            // assigns those columns near the end; name binding keeps them matched.
            parameters.Add(new TSDbParameter("AgainstLineHorImport2", (ITSDbType)AgainstLineHorImport2));
            parameters.Add(new TSDbParameter("AgainstLineVerImport2", (ITSDbType)AgainstLineVerImport2));
            parameters.Add(new TSDbParameter("DiastemaWidth", (ITSDbType)DiastemaWidth));
            parameters.Add(new TSDbParameter("AgainstPadHorMaterialID", (ITSDbType)AgainstPadHorMaterialID));
            parameters.Add(new TSDbParameter("AgainstPadVerMaterialID", (ITSDbType)AgainstPadVerMaterialID));
            parameters.Add(new TSDbParameter("AgainstPadHorDeviation", (ITSDbType)AgainstPadHorDeviation));
            parameters.Add(new TSDbParameter("AgainstPadVerDeviation", (ITSDbType)AgainstPadVerDeviation));
            parameters.Add(new TSDbParameter("AgainstOpenInnerType", (ITSDbType)AgainstOpenInnerType));
            parameters.Add(new TSDbParameter("AgainstOpenTopBottomType", (ITSDbType)AgainstOpenTopBottomType));
            parameters.Add(new TSDbParameter("AgainstDoubleFanType", (ITSDbType)AgainstDoubleFanType));
            parameters.Add(new TSDbParameter("AgainstOpenOuterTopType", (ITSDbType)AgainstOpenOuterTopType));
            parameters.Add(new TSDbParameter("AgainstOpenInnerDownType", (ITSDbType)AgainstOpenInnerDownType));
            parameters.Add(new TSDbParameter("AgainstOpenSymmetryType", (ITSDbType)AgainstOpenSymmetryType));
            parameters.Add(new TSDbParameter("DrainDecrease", (ITSDbType)DrainDecrease));
            parameters.Add(new TSDbParameter("AgainstLineHorDeviation", (ITSDbType)AgainstLineHorDeviation));
            parameters.Add(new TSDbParameter("AgainstLineVerDeviation", (ITSDbType)AgainstLineVerDeviation));
            parameters.Add(new TSDbParameter("FrameMaterialColorType", (ITSDbType)FrameMaterialColorType));
            parameters.Add(new TSDbParameter("FrameInnerMaterial", (ITSDbType)FrameInnerMaterial));
            parameters.Add(new TSDbParameter("FrameOuterMaterial", (ITSDbType)FrameOuterMaterial));
            parameters.Add(new TSDbParameter("LineMaterialColorType", (ITSDbType)LineMaterialColorType));
            parameters.Add(new TSDbParameter("LineInnerMaterial", (ITSDbType)LineInnerMaterial));
            parameters.Add(new TSDbParameter("LineOuterMaterial", (ITSDbType)LineOuterMaterial));
            parameters.Add(new TSDbParameter("StileInterval", (ITSDbType)StileInterval));
            parameters.Add(new TSDbParameter("IsPartInterval", (ITSDbType)IsPartInterval));
            parameters.Add(new TSDbParameter("FrameFixedColor", (ITSDbType)FrameFixedColor));
            parameters.Add(new TSDbParameter("LineFixedColor", (ITSDbType)LineFixedColor));
            parameters.Add(new TSDbParameter("NormalTypeIntervalE", (ITSDbType)NormalTypeIntervalE));
            // AgainstOpenOuterType sits in its SQL position here, whereas the insert adds it
            // earlier; either order binds the same way.
            parameters.Add(new TSDbParameter("AgainstOpenOuterType", (ITSDbType)AgainstOpenOuterType));
            parameters.Add(new TSDbParameter("IsUseLockToDownLine", (ITSDbType)IsUseLockToDownLine));
            parameters.Add(new TSDbParameter("LockToDownLine", (ITSDbType)LockToDownLine));
            parameters.Add(new TSDbParameter("IsUseOpenUpType", (ITSDbType)IsUseOpenUpType));
            parameters.Add(new TSDbParameter("OpenUpTypeIntervalB", (ITSDbType)OpenUpTypeIntervalB));
            parameters.Add(new TSDbParameter("OpenUpTypeIntervalE", (ITSDbType)OpenUpTypeIntervalE));
            parameters.Add(new TSDbParameter("OpenUpTypeLockToRight", (ITSDbType)OpenUpTypeLockToRight));
            parameters.Add(new TSDbParameter("LockPositionHeight", (ITSDbType)LockPositionHeight));
            parameters.Add(new TSDbParameter("NormalLockPositionHeight", (ITSDbType)NormalLockPositionHeight));
            // A single UPDATE keyed on DoorAgainstLineProgramID. An ID that matches no row changes
            // nothing, and this method reads no affected-row count, so it raises nothing in that
            // case.
            string _sql = "\r\nUPDATE dbo.WPDoorAgainstLineProgram SET\r\n    DoorAgainstLineProgramName = @DoorAgainstLineProgramName,\r\n    AgainstLineHorMaterialID = @AgainstLineHorMaterialID,\r\n    AgainstLineVerMaterialID = @AgainstLineVerMaterialID,\r\n    AgainstLineHorWidth = @AgainstLineHorWidth,\r\n    AgainstLineVerWidth = @AgainstLineVerWidth,\r\n    AgainstLineFrameUpMaterialID = @AgainstLineFrameUpMaterialID,\r\n    AgainstLineFrameDownMaterialID = @AgainstLineFrameDownMaterialID,\r\n    AgainstLineFrameLeftMaterialID = @AgainstLineFrameLeftMaterialID,\r\n    AgainstLineFrameRightMaterialID = @AgainstLineFrameRightMaterialID,\r\n    AgainstLineFrameUpWidth = @AgainstLineFrameUpWidth,\r\n    AgainstLineFrameDownWidth = @AgainstLineFrameDownWidth,\r\n    AgainstLineFrameLeftWidth = @AgainstLineFrameLeftWidth,\r\n    AgainstLineFrameRightWidth = @AgainstLineFrameRightWidth,\r\n    IsUseNormalType = @IsUseNormalType,\r\n    NormalTypeInterval = @NormalTypeInterval,\r\n    IsUseLockType = @IsUseLockType,\r\n    LockToAgainstLine = @LockToAgainstLine,\r\n    LockPositionWidth = @LockPositionWidth,\r\n    LockTypeIntervalB = @LockTypeIntervalB,\r\n    LockTypeIntervalE = @LockTypeIntervalE,\r\n    IsLockMiddle = @IsLockMiddle,\r\n    FrameInterval = @FrameInterval,\r\n    AgainstLineFrameUpImport = @AgainstLineFrameUpImport,\r\n    AgainstLineFrameDownImport = @AgainstLineFrameDownImport,\r\n    AgainstLineFrameLeftImport = @AgainstLineFrameLeftImport,\r\n    AgainstLineFrameRightImport = @AgainstLineFrameRightImport,\r\n    AgainstLineHorImport = @AgainstLineHorImport,\r\n    AgainstLineVerImport = @AgainstLineVerImport,\r\n    AgainstFrameCoverMaterialID = @AgainstFrameCoverMaterialID,\r\n    AgainstFrameConnectType = @AgainstFrameConnectType,\r\n    DiastemaWidth = @DiastemaWidth,\r\n    AgainstPadHorMaterialID = @AgainstPadHorMaterialID,\r\n    AgainstPadVerMaterialID = @AgainstPadVerMaterialID,\r\n    AgainstPadHorDeviation = @AgainstPadHorDeviation,\r\n    AgainstPadVerDeviation = @AgainstPadVerDeviation,\r\n    AgainstOpenInnerType = @AgainstOpenInnerType,\r\n    AgainstOpenTopBottomType = @AgainstOpenTopBottomType,\r\n    AgainstDoubleFanType = @AgainstDoubleFanType,\r\n    AgainstOpenOuterTopType = @AgainstOpenOuterTopType,\r\n    AgainstOpenInnerDownType = @AgainstOpenInnerDownType,\r\n    AgainstOpenSymmetryType = @AgainstOpenSymmetryType,\r\n    DrainDecrease = @DrainDecrease,\r\n    AgainstLineHorDeviation = @AgainstLineHorDeviation,\r\n    AgainstLineVerDeviation = @AgainstLineVerDeviation,\r\n    FrameMaterialColorType = @FrameMaterialColorType,\r\n    FrameInnerMaterial = @FrameInnerMaterial,\r\n    FrameOuterMaterial = @FrameOuterMaterial,\r\n    LineMaterialColorType = @LineMaterialColorType,\r\n    LineInnerMaterial = @LineInnerMaterial,\r\n    LineOuterMaterial = @LineOuterMaterial,\r\n    StileInterval = @StileInterval,\r\n    IsPartInterval = @IsPartInterval,\r\n    FrameFixedColor = @FrameFixedColor,\r\n    LineFixedColor = @LineFixedColor,\r\n    AgainstLineHorImport2 = @AgainstLineHorImport2,\r\n    AgainstLineVerImport2 = @AgainstLineVerImport2,\r\n    NormalTypeIntervalE = @NormalTypeIntervalE,\r\n    AgainstOpenOuterType = @AgainstOpenOuterType,\r\n    IsUseLockToDownLine = @IsUseLockToDownLine,\r\n    LockToDownLine = @LockToDownLine,\r\n    IsUseOpenUpType = @IsUseOpenUpType,\r\n    OpenUpTypeIntervalB = @OpenUpTypeIntervalB,\r\n    OpenUpTypeIntervalE = @OpenUpTypeIntervalE,\r\n    OpenUpTypeLockToRight = @OpenUpTypeLockToRight,\r\n    LockPositionHeight = @LockPositionHeight,\r\n    NormalLockPositionHeight = @NormalLockPositionHeight\r\nWHERE DoorAgainstLineProgramID = @DoorAgainstLineProgramID\r\n";
            // Executes under the caller's args; any transaction handling lives in DBHelper and the
            // args, not in this class.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, parameters, true);
        }

        /// <summary>
        /// Removes the program row with the given key; an unknown key deletes zero rows and returns
        /// normally from this method.
        /// </summary>
        public void WPDoorAgainstLineProgram_Delete(DALExecuteArgs args, t_BigID DoorAgainstLineProgramID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramID", (ITSDbType)DoorAgainstLineProgramID));
            // Touches only this table. Any WPFactorySeries row that holds the same
            // DoorAgainstLineProgramID, the link that WPDoorAgainstLineProgram_Query follows, is
            // left as it is by this statement.
            string _sql = "\r\nDELETE dbo.WPDoorAgainstLineProgram WHERE DoorAgainstLineProgramID = @DoorAgainstLineProgramID\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, parameters, true);
        }

        /// <summary>
        /// Returns the programs visible to one factory series: rows with no series, stored as NULL
        /// or 0, plus rows whose FactorySeriesID equals the argument.
        /// </summary>
        public DataTable WPDoorAgainstLineProgram_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            // IsNullToZero is called on the argument before it is turned into a parameter, so the
            // value bound below is whatever that call leaves in FactorySeriesID.
            FactorySeriesID.IsNullToZero();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", (ITSDbType)FactorySeriesID));
            // isnull(FactorySeriesID,0)=0 treats NULL and 0 alike as shared rows. For example,
            // with @FactorySeriesID = 5, rows holding NULL, 0 or 5 come back and a row holding 7
            // does not; with an argument of 0 only the shared rows return, because the second test
            // then matches the same rows. A NULL parameter would never satisfy the equality under
            // standard NULL comparison, again leaving only shared rows.
            string _sql = "\r\nSELECT * \r\nFROM dbo.WPDoorAgainstLineProgram\r\nwhere isnull(FactorySeriesID,0)=0 or\r\n    FactorySeriesID = @FactorySeriesID\r\n";
            // The result comes back untyped and is cast to DataTable; SELECT * means the columns
            // follow the table's current definition, so adding a column changes the shape callers
            // receive.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, _sql, parameters);
        }

        /// <summary>
        /// Renames one program without touching any other column, for callers that would otherwise
        /// have to resend the whole row through Update.
        /// </summary>
        public void WPDoorAgainstLineProgram_UpdateName(DALExecuteArgs args, t_BigID DoorAgainstLineProgramID, t_Desc DoorAgainstLineProgramName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramID", (ITSDbType)DoorAgainstLineProgramID));
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramName", (ITSDbType)DoorAgainstLineProgramName));
            // Keyed on DoorAgainstLineProgramID, like Update; a key with no row changes nothing.
            string _sql = "\r\nUPDATE dbo.WPDoorAgainstLineProgram SET\r\nDoorAgainstLineProgramName = @DoorAgainstLineProgramName\r\nWHERE DoorAgainstLineProgramID = @DoorAgainstLineProgramID\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, parameters, true);
        }

        /// <summary>
        /// Finds programs through the WPFactorySeries table, following that table's
        /// DoorAgainstLineProgramID link, rather than through the program's own FactorySeriesID
        /// column that Get filters on. The two methods can therefore return different sets for the
        /// same series ID.
        /// </summary>
        public DataTable WPDoorAgainstLineProgram_Query(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", (ITSDbType)FactorySeriesID));
            // The WHERE test on w.FactorySeriesID drops the rows where the LEFT JOIN found no
            // series row, because w's columns are NULL there; the query therefore returns only
            // programs linked from a WPFactorySeries row with that ID. Each matching series row
            // yields one result row, so a program referenced by two such rows appears twice.
            // Shared programs whose own FactorySeriesID is NULL or 0 are not included unless a
            // series row points at them.
            string _sql = "\r\nSELECT a.* FROM dbo.WPDoorAgainstLineProgram a\r\nLEFT JOIN dbo.WPFactorySeries w on a.DoorAgainstLineProgramID = w.DoorAgainstLineProgramID\r\nWHERE w.FactorySeriesID = @FactorySeriesID\r\n";
            // Read through the same query path as Get, and cast to DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, _sql, parameters);
        }

        /// <summary>
        /// Returns every program row with no filter, whatever its series.
        /// </summary>
        public DataTable WPDoorAgainstLineProgram_GetAll(DALExecuteArgs args)
        {
            // The query has no parameters, yet an empty collection is still passed, so DBHelper
            // gets the same call shape as in the other reads.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // Because SELECT * is used, the DataTable holds every column the table currently has,
            // in table order.
            string _sql = "SELECT * FROM dbo.WPDoorAgainstLineProgram";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, _sql, parameters);
        }
        #endregion 成员方法

        #region 构造函数

        /// <summary>
        /// The constructor does nothing; the class keeps no fields, so one instance can serve any
        /// number of calls and each call builds its own parameters.
        /// </summary>
        public DALWPDoorAgainstLineProgram()
        {
        }
        #endregion 构造函数
    }
}
