/*
 * Derives one bill status from a bill header row. Seven columns are read first, with DBNull
 * treated as 0 or false. They are then tested in a fixed order in which the first matching
 * condition decides the result and later ones are ignored. A row with no flags set and zero for
 * all numbers falls through to CommonBill.
 */
using System;
using System.Data;

namespace ZalveZa.CM
{
    public class TSBillStatus
    {
        public static BillStatus GetBillStatus(DataRow drHeader)
        {
            BillStatus returnValue;
            int IntApproveStatus, IntBillVersionDone, IntInStockStatus, IntOutStockStatus;
            bool bolIsAllowProduce, bolIsPlanned, bolIsCompleted;

            #region 
            // Each named column must exist in the row's table. Only DBNull is replaced by a
            // default, and any other value goes through Convert, which can throw if it is not
            // numeric or boolean.
            if (drHeader["BillVersionDone"] != DBNull.Value)
            {
                IntBillVersionDone = Convert.ToInt32(drHeader["BillVersionDone"]);
            }
            else
            {
                IntBillVersionDone = 0;
            }
            if (drHeader["ApproveStatus"] != DBNull.Value)
            {
                IntApproveStatus = Convert.ToInt32(drHeader["ApproveStatus"]);
            }
            else
            {
                IntApproveStatus = 0;
            }
            if (drHeader["IsAllowProduce"] != DBNull.Value)
            {
                bolIsAllowProduce = Convert.ToBoolean(drHeader["IsAllowProduce"]);
            }
            else
            {
                bolIsAllowProduce = false;
            }
            if (drHeader["IsPlanned"] != DBNull.Value)
            {
                bolIsPlanned = Convert.ToBoolean(drHeader["IsPlanned"]);
            }
            else
            {
                bolIsPlanned = false;
            }
            if (drHeader["InStockStatus"] != DBNull.Value)
            {
                IntInStockStatus = Convert.ToInt32(drHeader["InStockStatus"]);
            }
            else
            {
                IntInStockStatus = 0;
            }
            if (drHeader["OutStockStatus"] != DBNull.Value)
            {
                IntOutStockStatus = Convert.ToInt32(drHeader["OutStockStatus"]);
            }
            else
            {
                IntOutStockStatus = 0;
            }
            if (drHeader["IsCompleted"] != DBNull.Value)
            {
                bolIsCompleted = Convert.ToBoolean(drHeader["IsCompleted"]);
            }
            else
            {
                bolIsCompleted = false;
            }
            #endregion

            #region 
            // The order sets precedence: IsCompleted comes first, then the two stock counts, then
            // IsPlanned, then IsAllowProduce, then ApproveStatus exactly 2, then BillVersionDone
            // exactly 1. For example, a row with IsPlanned true, ApproveStatus 2 and both stock
            // counts 0 returns Planned. An ApproveStatus of 1 or 3 falls through to the version
            // check.
            if (bolIsCompleted)
            {
                returnValue = BillStatus.Completed;
            }
            else if (IntInStockStatus > 0)
            {
                returnValue = BillStatus.OutStock;
            }
            else if (IntOutStockStatus > 0)
            {
                returnValue = BillStatus.InStock;
            }
            else if (bolIsPlanned)
            {
                returnValue = BillStatus.Planned;
            }
            else if (bolIsAllowProduce)
            {
                returnValue = BillStatus.AllowProcedure;
            }
            else if (IntApproveStatus == 2)
            {
                returnValue = BillStatus.Approve;
            }
            else if (IntBillVersionDone == 1)
            {
                returnValue = BillStatus.Submit;
            }
            else
            {
                returnValue = BillStatus.CommonBill;
            }
            #endregion
            return returnValue;
        }
    }
}
