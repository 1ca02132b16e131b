/*
 * Declares data access for a header's pricing parameters, each row named by the pair of a header
 * ID and a parameter ID. Insert and Update take BOMDoorHeaderParmID by ref, so the caller must
 * pass an assigned variable, which the call may overwrite. Besides single-row edits there are
 * layout, formula and net-order flag updates, and checks for use by invoices. The batch members
 * take several header or parameter IDs packed into one t_nLongDesc value.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
namespace ZENROVIO.IDALMM
{
    /// <summary>
    /// 成品参数定价
    /// </summary>
    public interface IDALMMBOMDoorHeaderParm
    {
        void Delete(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID);
        /// <summary>
        /// Takes only the two keys and CanBeEmpty, while Insert also takes the editor layout,
        /// default value, formula and flags.
        /// </summary>
        void InsertNewDoorHeaderParm(DALExecuteArgs args, ref t_BigID BOMDoorHeaderParmID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID, t_Bool CanBeEmpty);
        void Insert(DALExecuteArgs args, ref t_BigID BOMDoorHeaderParmID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID,
            t_Bool CanBeEmpty, t_Formula ParamFormula, t_Status EditorWidth, t_Status EditorHeight,
            t_Status EditorRow, t_Status EditorColumn, t_nDesc DefaultValue,
            t_Bool UseSpecialParmFormula, t_Bool ForbiddenToNetOrder);

        /// <summary>
        /// 更新参数定价记录
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderParmID"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="BOMDoorParmID"></param>
        /// <param name="CanBeEmpty"></param>
        /// <param name="ParamFormula"></param>
        /// <param name="EditorWidth"></param>
        /// <param name="EditorHeight"></param>
        /// <param name="EditorRow"></param>
        /// <param name="EditorColumn"></param>
        /// <param name="DefaultValue"></param>
        /// <param name="ParmDigitsType"></param>
        /// <param name="BOMParmCode"></param>
        /// <param name="BOMParmName"></param>
        /// <param name="UseSpecialParmFormula"></param>
        /// <param name="ForbiddenToNetOrder"></param>
        void Update(DALExecuteArgs args, ref t_BigID BOMDoorHeaderParmID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID,
            t_Bool CanBeEmpty, t_Formula ParamFormula, t_Status EditorWidth, t_Status EditorHeight,
            t_Status EditorRow, t_Status EditorColumn, t_nDesc DefaultValue, t_Status ParmDigitsType, t_nCode BOMParmCode, t_nDesc BOMParmName,
            t_Bool UseSpecialParmFormula, t_Bool ForbiddenToNetOrder);
        /// <summary>
        /// Takes two parameter IDs within one header, the current one and the next.
        /// </summary>
        void UpdatePosition(DALExecuteArgs args, t_BigID CurrentBOMDoorParmID, t_BigID NextBOMDoorParmID, t_BigID BOMDoorHeaderID);
        void UpdateParamFormula(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID, t_Formula ParamFormula, t_Bool UseSpecialParmFormula);
        /// <summary>
        /// Uses plain long, int and string rather than the t_ types and returns three values
        /// through out parameters.
        /// </summary>
        void GetOldFormula(DALExecuteArgs args, long lBOMDoorParmID, long lBOMDoorHeaderID, out int iDoorParmUseType, out string strBOMDoorParmFormula, out string strParamFormula);
        DataTable GetReCalculateBOMDoorHeader(DALExecuteArgs args, long lBOMDoorParmID);
        bool VerifyIsUsedByInvoice(DALExecuteArgs args, t_BigID BOMDoorParmID);
        /// <summary>
        /// Adds a header ID to the parameter ID and returns rows, whereas VerifyIsUsedByInvoice
        /// returns only a bool.
        /// </summary>
        DataTable GetUsedInBillInvoice(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Takes row, column, width and height as t_ID, while Insert and Update take the editor
        /// layout as t_Status.
        /// </summary>
        void UpdateParmPosition(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID, t_ID RowIndex, t_ID ColumnIndex, t_ID Width, t_ID Height);
        void BathReplaceParm(DALExecuteArgs args, t_BigID BOMDoorHeaderIDOrg, t_BigID BOMDoorHeaderIDTo);
        void BathReplaceParmValueLimit(DALExecuteArgs args, t_BigID BOMDoorHeaderIDOrg, t_BigID BOMDoorHeaderIDTo);
        bool VierfyParmIsExists(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID);
        DataTable GetMMBOMDoorHeaderParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Applies one parameter ID to many headers passed in a single t_nLongDesc, while
        /// MultipleDelete packs both headers and parameters this way.
        /// </summary>
        void MultipleInsert(DALExecuteArgs args, t_nLongDesc BOMDoorHeaderIDStr, t_BigID BOMDoorParmID);
        void MultipleDelete(DALExecuteArgs args, t_nLongDesc BOMDoorHeaderIDStr, t_nLongDesc BOMDoorParmIDStr);

        /// <summary>
        /// 成品定价行禁止下单属性修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorParmID"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="ForbiddenToNetOrder"></param>
        void BLLMMBOMDoorHeaderParm_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID, t_Bool ForbiddenToNetOrder);
        /// <summary>
        /// Takes no flag value of its own, only the source header in OriginalBOMDoorHeaderID and
        /// the target headers in one t_nLongDesc.
        /// </summary>
        void BLLMMBOMDoorHeaderParm_BatchUpdateForbiddenToNetOrder(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID OriginalBOMDoorHeaderID, t_nLongDesc BOMDoorHeaderIDs);
    }
}
