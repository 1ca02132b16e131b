/*
 * Saves the serial-number formulas of a door BOM header, choosing between update and insert.
 * Modify looks up existing formula rows for the header through the data-access object created in
 * the constructor. If any rows exist it updates them, otherwise it inserts a new row.
 * OnGetSPTypeMethod exposes only the Modify operation to the base class.
 */
using System.Data;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 对象:经营系统-AsBLL-BLLMMBOMDoorSNFormula
    /// </summary>
    public class BLLMMBOMDoorSNFormula : BLLObjectBase, IBLLMMBOMDoorSNFormula
    {
        #region 构造函数
        /// <summary>
        /// Data-access object assigned in the constructor and used for the lookup, update and
        /// insert.
        /// </summary>
        public IDALMM.IDALMMBOMDoorSNFormula mMMBOMDoorSNFormula; 
        public BLLMMBOMDoorSNFormula()
        {
            this.OnLogSQLHandle(this);
            mMMBOMDoorSNFormula = (IDALMM.IDALMMBOMDoorSNFormula)DataOpeartion.CreateMMBOMDoorSNFormula();
            return;
        }
        #endregion

        #region 得到存储过程类型的指定存储过程的名称
        /// <summary>
        /// Only SPType.Modify maps to a name, and every other type returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string Method = "";
            switch (iSPType)
            {
                case (int)SPType.Modify:
                    Method = "Modify";
                    break;
                default:
                    Method = "";
                    break;
            }
            return Method;
        }
        #endregion

        #region  

        public void Modify(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID BOMDoorHeaderID,
            t_Formula FramSNFormula, t_Formula FanSNFormula, t_Formula GlassSNFormula, 
            t_Formula BoardSNFormula, t_Formula WaistSNFormula, t_Formula FittingSNFormula, 
            t_Formula OtherSNFormula, t_ID FramSNValue, t_ID FanSNValue, 
            t_ID GlassSNValue, t_ID BoardSNValue, t_ID WaistSNValue, 
            t_ID FittingSNValue, t_ID OtherSNValue, t_ID FramSNMulValue, 
            t_ID FanSNMulValue, t_ID GlassSNMulValue, t_ID BoardSNMulValue, 
            t_ID WaistSNMulValue, t_ID FittingSNMulValue, t_ID OtherSNMulValue)
        {
            // The existence check uses BOMDoorHeaderID alone, so ItemNCodeID plays no part in
            // choosing update or insert.
            DataTable dt = (DataTable)mMMBOMDoorSNFormula.GetMMBOMDoorSNFormula(args, BOMDoorHeaderID);
            // One or more rows means the header already has formulas, so they are overwritten.
            // Zero rows falls to the insert branch.
            if (dt.Rows.Count > 0)
            {
                mMMBOMDoorSNFormula.Update(args, BOMDoorHeaderID, FramSNFormula, FanSNFormula, GlassSNFormula,
                BoardSNFormula, WaistSNFormula, FittingSNFormula, OtherSNFormula, FramSNMulValue, FanSNMulValue,
                GlassSNMulValue, BoardSNMulValue, WaistSNMulValue, FittingSNMulValue, OtherSNMulValue);
            }
            else
            {
                // Only the insert passes ItemNCodeID. Each formula is sent with its ...MulValue
                // argument in the same part order: Fram, Fan, Glass, Board, Waist, Fitting, Other.
                mMMBOMDoorSNFormula.Insert(args, ItemNCodeID, BOMDoorHeaderID, FramSNFormula, FanSNFormula, GlassSNFormula,
                BoardSNFormula, WaistSNFormula, FittingSNFormula, OtherSNFormula, FramSNMulValue, FanSNMulValue,
                GlassSNMulValue, BoardSNMulValue, WaistSNMulValue, FittingSNMulValue, OtherSNMulValue);
            }

        }
        
        #endregion
    }
}
