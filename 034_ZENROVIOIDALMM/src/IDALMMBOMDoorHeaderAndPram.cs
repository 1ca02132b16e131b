/*
 * Declares the data access for door headers and what hangs off them: parameter values, formulas,
 * images, detail rows, factory series and outside-work formulas. Every member takes a
 * DALExecuteArgs first. Reads return a DataTable or a bool, and writes return nothing or hand IDs
 * back through out or ref parameters. Creating a header returns its new ID, which most other
 * members take as their key. Each Copy member pairs a source ID with a target ID, and
 * CopyItemInfo, CopyMMBOMDoorDetailImage and WPFormula_Copy return new IDs that later copy calls
 * can take as their targets.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
namespace ZENROVIO.IDALMM
{
    /// <summary>
    /// 单门报价
    /// </summary>
    public interface IDALMMBOMDoorHeaderAndPram
    {
        DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID);
        /// <summary>
        /// Looks a parameter up by its t_nCode code; GetDoorParmByRefID and GetDoorParmByName look
        /// parameters up by reference ID and by name instead.
        /// </summary>
        DataTable GetDoorParm(DALExecuteArgs args, t_nCode BOMParmCode);
        /// <summary>
        /// Takes only the header ID and no parameter ID, so it works on the header's values as a
        /// whole, while BOMDoorHeaderParmValue_Insert takes one parameter ID and value per call.
        /// </summary>
        void BOMDoorHeaderParmValue_Delete(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        void BOMDoorHeaderParmValue_Insert(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_ID BOMDoorParmID, t_nDesc BOMDoorParmValue, t_nDesc IsVerStrFront);
        /// <summary>
        /// The new header's ID comes back through the out parameter BOMDoorHeaderID, which sits
        /// fifth, between UOMID and SndUOMID. Unlike MMBOMDoorHeader_Update, this takes BOMDoorType
        /// and UnitProgramMoreID and no session or login name.
        /// </summary>
        void MMBOMDoorHeader_Insert(DALExecuteArgs args, t_BigID ItemNCodeID, t_nDesc Description, t_ID UOMID, out t_BigID BOMDoorHeaderID, t_ID SndUOMID,t_BigDesc DoorPriceQtyFormula,t_Bool ApproveAutoCalculate, 
            t_BigID RouteNCodeID, t_Qty LimitTime, t_BigID ProjectID, t_Status BOMDoorHeaderType, t_Status BOMDoorType
            ,t_Image WPPutModeSerialize,t_BigID UnitProgramMoreID,t_BigID BOMDoorWPPictureID
            ,t_BigID SNProgramSQLID);
        /// <summary>
        /// Names the caller through SessionID and LoginName, as MMBOMDoorHeader_Delete and
        /// BOMDoorHeaderParmValue_Cal also do. It cannot change BOMDoorType or UnitProgramMoreID,
        /// which only the insert takes.
        /// </summary>
        void MMBOMDoorHeader_Update(
            DALExecuteArgs args, 
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID BOMDoorHeaderID, 
            t_ID UOMID, 
            t_BigID ItemNCodeID, 
            t_nDesc Description, 
            t_ID SndUOMID,
            t_BigDesc DoorPriceQtyFormula, 
            t_Bool ApproveAutoCalculate, 
            t_BigID RouteNCodeID, 
            t_Qty LimitTime, 
            t_BigID ProjectID,
            t_Status BOMDoorHeaderType
            ,t_Image WPPutModeSerialize,t_BigID BOMDoorWPPictureID
            ,t_BigID SNProgramSQLID);
        /// <summary>
        /// Needs the same session and login as the update, while DeleteBOMDoorHeader, keyed by item
        /// ID, takes neither.
        /// </summary>
        void MMBOMDoorHeader_Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID);
        /// <summary>Deletes the door headers of an item, as MMBOMDoorHeader_Delete deletes one.</summary>
        void DeleteBOMDoorHeader(DALExecuteArgs args, t_BigID ItemNCodeID);
        /// <summary>
        /// Returns its computed t_Qty only through the out parameter DoorComputePriceQtyCal. The
        /// header is passed as BOMHeaderID, and DoorComputePriceMethod is a t_Status.
        /// </summary>
        void BOMDoorHeaderParmValue_Cal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_Status DoorComputePriceMethod, out t_Qty DoorComputePriceQtyCal);
        DataTable GetFixationParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        DataTable GetBOMDoorFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Writes one header formula chosen by FormulaCode, giving it a t_Formula and a t_ID
        /// sequence value.
        /// </summary>
        void UpdateFormuParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Code FormulaCode, t_Formula ParmFormulaGen, t_ID ParmFormulaSeq);
        DataTable GetMMBOMDoorImage(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Is keyed by a detail image ID rather than a header ID, so an image's ID must be known
        /// before its formulas can be read.
        /// </summary>
        DataTable GetMMBOMDoorHeaderImageFormula(DALExecuteArgs args, t_BigID BOMDoorDetailImageID);
        /// <summary>
        /// Takes both the header ID and the image ID, plus the same code, formula and sequence
        /// arguments as UpdateFormuParm.
        /// </summary>
        void UpdateImageSeq(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMDoorDetailImageID, t_Code FormulaCode, t_Formula ParmFormulaGen, t_ID ParmFormulaSeq);
        DataTable GetBOMDoorDetail(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Writes one detail row found by BomDetailID. It takes nine formulas (ItemAttrib1 to 6,
        /// the two child quantities and the add price) and five sequence IDs. Of these,
        /// ChildSndUOMRateSeq and DoorUnitPriceCodeSeq have no matching formula parameter.
        /// </summary>
        void UpdateDetialFormu(DALExecuteArgs args, t_BigID BomDetailID, t_Formula ItemAttrib1FormulaGen, t_Formula ItemAttrib2FormulaGen, t_Formula ItemAttrib3FormulaGen,
            t_Formula ItemAttrib4FormulaGen, t_Formula ItemAttrib5FormulaGen, t_Formula ItemAttrib6FormulaGen, t_Formula ChildItemQtyFormulaGen, t_Formula ChildItemSndQtyFormulaGen,
            t_Formula BOMDoorAddPriceFormulaGen, t_ID ChildItemQtySeq, t_ID ChildItemSndQtySeq,t_ID BOMDoorAddPriceSeq,t_ID ChildSndUOMRateSeq, t_ID DoorUnitPriceCodeSeq);
        /// <summary>
        /// Is keyed by DoorParmGroupHeaderID, not by a door header ID.
        /// </summary>
        DataTable GetDefaultParam(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID);

        /// <summary>
        /// 获取门表头信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID">门表头ID</param>
        /// <returns></returns>
        DataTable GetBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// 根据BOMDoorHeaderID获取单据信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        DataTable GetInvoiceDetailByBOMDoorHeaderID(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// Takes the same t_Bool ApproveAutoCalculate flag that the header insert and update take.
        /// </summary>
        void ApproveAndCalculate(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Bool ApproveAutoCalculate);
        DataTable GetItemInfo(DALExecuteArgs args, t_BigID ItemNCodeID);
        /// <summary>
        /// Is keyed by FactorySeriesID, whereas GetItemInfo is keyed by item ID.
        /// </summary>
        DataTable GetItemInfoByWP(DALExecuteArgs args, t_BigID FactorySeriesID);
        DataTable GetParmByItemNCodeID(DALExecuteArgs args, t_BigID ItemNCodeID);
        void CopyBOMDoorDetail(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo);
        void CopyFormulaParm(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo);
        void CopyParmValue(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo);
        void CopySNFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo);
        /// <summary>
        /// Takes the old item and old header and returns both new IDs through out parameters. The
        /// returned NewBOMDoorHeaderID can then be the target of CopyBOMDoorDetail,
        /// CopyFormulaParm, CopyParmValue, CopySNFormula and CopyParmValueLimit.
        /// </summary>
        void CopyItemInfo(DALExecuteArgs args, t_BigID OldItemNCodeID, out t_BigID NewItemNCodeID, t_nDesc NewItemNCodeName, t_BigID OldBOMDoorHeaderID, out t_BigID NewBOMDoorHeaderID, t_BigID ItemPropertyNCodeID01);
        void CopyParmValueLimit(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo);
        DataTable GetMMBOMDoorDetailImage(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Copies one image ID onto a target header and returns the new image ID.
        /// CopyMMBOMDoorDetailImageFormula then takes the old and new image IDs, so images copy in
        /// two steps.
        /// </summary>
        void CopyMMBOMDoorDetailImage(DALExecuteArgs args, t_BigID BOMDoorHeaderIDTo, t_BigID BOMDoorDetailImageIDFrom, out t_BigID BOMDoorDetailImageIDNew);
        void CopyMMBOMDoorDetailImageFormula(DALExecuteArgs args, t_BigID BOMDoorDetailImageIDFrom, t_BigID BOMDoorDetailImageIDTo);
        DataTable GetDoorParmByRefID(DALExecuteArgs args, t_ID BOMDoorParmRefID);
        /// <summary>
        /// Sets the t_ID reference on the parameter given by BOMDoorParmID, the same value that
        /// GetDoorParmByRefID searches on.
        /// </summary>
        void UpdateParmRefID(DALExecuteArgs args, t_BigID BOMDoorParmID, t_ID BOMDoorParmRefID);
        DataTable GetItemStructRefID(DALExecuteArgs args, t_ID NCodeItemRefID);
        DataTable GetItemStructByName(DALExecuteArgs args, t_nDesc NCodeName, t_Bool NCodeIsLeaf);
        /// <summary>
        /// Sets the reference that GetItemStructRefID searches on, for the node given by
        /// NCodeItemID.
        /// </summary>
        void UpdateItemStructRefID(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeItemRefID);
        DataTable GetDoorParmByName(DALExecuteArgs args, t_nCode BOMParmName);
        void UpdateDoorParmCode(DALExecuteArgs args, t_BigID BOMDoorParmID, t_nDesc BOMParmCode);
        void UpdateBOMDoorStructHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMDoorStructHeaderID);
        void UpdateFactorySeriesID(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID FactorySeriesID);

        /// <summary>
        /// 更改物料基础资料中外发系统编号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID">外发系统名称ID编号</param>
        /// <param name="ItemNCodeID">物料基础资料编号</param>
        void UpdateWPFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID ItemNCodeID);
        /// <summary>
        /// Has the same parameter list as UpdateItemName.
        /// </summary>
        void UpdateFactoryName(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID FactorySeriesID, t_nDesc FactorySeriesName);
        void UpdateProjectID(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID ProjectID);
        /// <summary>
        /// Checks by item ID and series name, whereas VerifyFactoryNameIsNotEqualsItemName checks
        /// by item ID and series ID.
        /// </summary>
        bool VerifyFactoryName(DALExecuteArgs args, t_BigID ItemNCodeID, t_nDesc FactorySeriesName);
        void UpdateItemName(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID FactorySeriesID, t_nDesc FactorySeriesName);
        bool VerifyFactoryNameIsNotEqualsItemName(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID FactorySeriesID);
        /// <summary>
        /// Both IDs are ref parameters, so callers must assign them before the call, and the call
        /// may overwrite either one. This is how it hands back a header and an item for the
        /// FactorySeriesID.
        /// </summary>
        void GetFactorySeriesBOMDoorHeader(DALExecuteArgs args, t_BigID FactorySeriesID, ref t_BigID BOMDoorHeaderID, ref t_BigID ItemNCodeID);
        DataTable GetWPFormulaTableInfo(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// 外发单条件公式 复制
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID"></param>
        /// <param name="BOMDoorHeaderIDNew"></param>
        void WPFormulaSingleCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID BOMDoorHeaderIDNew);

        /// <summary>
        /// 外发多条件公式 复制
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID"></param>
        /// <param name="BOMDoorHeaderIDNew"></param>
        void WPFormulaMoreCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID BOMDoorHeaderIDNew);
 
        /// <summary>
        /// 外发公式至表头 复制
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID"></param>
        /// <param name="FormulaIDNew"></param>
        /// <param name="BOMDoorHeaderIDNew"></param>
        void WPFormula_Copy(DALExecuteArgs args, t_BigID FormulaID, out t_BigID FormulaIDNew, t_BigID BOMDoorHeaderIDNew);
        /// <summary>
        /// WPFormulaMoreVariableHeader_Copy takes its five variable formula IDs as t_nDesc, not as
        /// t_BigID like FormulaID.
        /// </summary>
        DataTable GetWPFormulaMoreVariableHeaderTableInfo(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// 外发多变量表头 复制
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaMoreVariableHeaderID"></param>
        /// <param name="BOMDoorHeaderIDNew"></param>
        /// <param name="lVariable1FormulaID"></param>
        /// <param name="lVariable2FormulaID"></param>
        /// <param name="lVariable3FormulaID"></param>
        /// <param name="lVariable4FormulaID"></param>
        /// <param name="lVariable5FormulaID"></param>
        void WPFormulaMoreVariableHeader_Copy(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_BigID BOMDoorHeaderIDNew,t_nDesc lVariable1FormulaID,t_nDesc lVariable2FormulaID, t_nDesc lVariable3FormulaID,t_nDesc lVariable4FormulaID,t_nDesc lVariable5FormulaID);
        /// <summary>
        /// Is keyed by a factory series level and a door structure series together, not by a door
        /// header.
        /// </summary>
        DataTable DALMMBOMDoorHeaderAndPram_GetNCodeItemID4WindowLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID);
    }
}
