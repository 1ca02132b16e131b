/*
 * Replaces the whole set of other-cost rows for one put-material header from a DataTable.
 * PTPutMeterialOtherCost_Save deletes the header's existing costs and inserts one row per table
 * row, all inside one DBHelper.ExecInTrans call. OnGetSPTypeMethod maps the save SPType to the
 * method's own name.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALPT;

namespace ZENROVIO.BLLPT
{
    public class BLLPTPutMeterialOtherCost : BLLObjectBase
    {
        #region 数据层对象
        public IDALPTPutMeterialOtherCost mPTPutMeterialOtherCost = null;
        #endregion

        #region 构造函数
        public BLLPTPutMeterialOtherCost()
        {
            CreateObject(this);
            mPTPutMeterialOtherCost = (IDALPTPutMeterialOtherCost)DataOpeartion.CreatePTPutMeterialOtherCost();
        }
        #endregion

        #region 取得存储过程的类型
        /// <summary>
        /// 取得存储过程的类型
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case (int)SPType.PTPutMeterialOtherCost_Save:
                    return "PTPutMeterialOtherCost_Save";
                default:
                    return "";
            }
        }
        #endregion

        #region 保存
        public void PTPutMeterialOtherCost_Save(DALExecuteArgs args, t_BigID PutMeterialHeaderNo, t_Object dtOtherCost)
        {
            t_BigID PutMeterlaOtherCostNo = default(t_BigID);
            // Value must hold a DataTable; otherwise as yields null, and reading Rows inside the
            // delegate then throws.
            DataTable dtCost = dtOtherCost.Value as DataTable;
            t_Status PutMeterialCostType = default(t_Status);
            //用事务方式保存 
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                //先删除该单据原有的加工费用，再保存
                mPTPutMeterialOtherCost.PTPutMeterialOtherCost_Delete(o, PutMeterialHeaderNo);
                // An empty table leaves the header with no cost rows after the delete. Each row
                // needs the columns PutMeterialCostType, CostText, CostQty, CostPrice and
                // CostManagePercent; a missing column makes the DataRow indexer throw.
                foreach (DataRow dr in dtCost.Rows)
                {
                    // Rebuilt from each row; only this value goes through IsNullToZero before the
                    // insert, and the other columns are wrapped as read.
                    PutMeterialCostType = new t_Status(dr["PutMeterialCostType"]);
                    PutMeterialCostType.IsNullToZero();
                    mPTPutMeterialOtherCost.PTPutMeterialOtherCost_Insert(o, out PutMeterlaOtherCostNo, PutMeterialHeaderNo, new t_nDesc(dr["CostText"]), new t_Qty(dr["CostQty"]), new t_Price(dr["CostPrice"]), new t_Float(dr["CostManagePercent"]), PutMeterialCostType);
                }
            });
        }
        #endregion
    }
}
