/*
 * Manages drivers, each stored as a row in a shared code master table plus a row in a driver table
 * that uses the same ID. Insert first builds a 13-digit serial code ending in a check digit, then
 * writes both rows in one transaction and returns the new ID. Delete removes both rows in one
 * transaction, while Update changes only the master row's name and description. The constructor
 * creates the data-access object and the code-master logic object, and every operation uses them.
 */
using System;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 经济运行司机 
    /// </summary>
    public class BLLBDOutStockDriver : BLLObjectBase
    {
        public IDALBDOutStockDriver mBDOutStockDriver = null;
        public IBLLBDNCode mIBLLBDNCode = null;

        public BLLBDOutStockDriver()
        {
            mBDOutStockDriver = (IDALBDOutStockDriver)DataOpeartion.CreateBDOutStockDriver();
            mIBLLBDNCode = (IBLLBDNCode)BLLHelper.RaiseGetBLLObjectEvent(1001700);
        }

        /// <summary>
        /// Maps each operation type number to the name of the method on this class that handles it;
        /// any other number gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sResult;
            switch (iSPType)
            {
                case 1106800:
                    sResult = "Insert";
                    break;
                case 1106801:
                    sResult = "Update";
                    break;
                case 1106802:
                    sResult = "Delete";
                    break;
                default:
                    sResult = "";
                    break;
            }
            return sResult;
        }
        /// <summary>
        /// 经济运行司机的插入操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockDriverID">经济运行司机生成的ID</param>
        /// <param name="OutStockDriverSNCode">经济运行司机生成的编码</param>
        /// <param name="OutStockDriverNCodeName">经济运行司机的名称</param>
        /// <param name="Description">描述</param>
        public void Insert(DALExecuteArgs args,
            out t_BigID OutStockDriverID,
            out t_Code OutStockDriverSNCode,
            t_nDesc OutStockDriverNCodeName,
            t_nDesc Description)
        {
            //系统产生流水码
            GetOutStockDriverSNCode(args, out OutStockDriverSNCode);

            // The serial code above is read and computed with args before the transaction below
            // begins, so it is not produced inside that transaction.
            OutStockDriverID = new t_BigID();
            t_NumCode NCode = new t_NumCode();
            t_BigID NewID = new t_BigID();
            t_Code SNCode = new t_Code(OutStockDriverSNCode.Value);

            // The delegate runs inside ExecInTrans with its own args e. The master insert fills
            // NewID, which then becomes the driver row's key, so the master row must be inserted
            // first.
            DBHelper.ExecInTransDelegate mDeleg = delegate(DALExecuteArgs e)
                {
                    //向编码主表插入一条记录
                    this.mIBLLBDNCode.Insert(e,
                        out NewID,
                        new t_ID(2081),
                        ref NCode,
                        OutStockDriverNCodeName,
                        Description,
                        new t_BigID(0),
                        new t_Bool((byte)1),
                        new t_Bool((byte)0)
                        );

                    //向经济运行司机表插入记录
                    this.mBDOutStockDriver.Insert(e,
                        NewID,
                        SNCode
                        );
                };

            DBHelper.ExecInTrans(args, mDeleg);

            // NewID is assigned inside the delegate, so its value is copied to the out parameter
            // only after the transaction call returns.
            OutStockDriverID.Value = NewID.Value;
        }

        /// <summary>
        /// 系统产生流水码
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void GetOutStockDriverSNCode(DALExecuteArgs e, out t_Code o)
        {
            t_nDesc MaxCode = new t_nDesc();
            o = new t_Code("");
            string sCodeBasic = "120101";
            string sNextCode = "";
            int iSerial;

            // Fetches the largest existing code that begins with the prefix; an empty value means
            // no code exists yet.
            this.mBDOutStockDriver.GetMaxCode(e, new t_Desc(sCodeBasic), out MaxCode);

            if (MaxCode.Value != "")
            {
                // Characters 7 to 12 hold the six-digit serial after the prefix, and the 13th, the
                // old check digit, is skipped. For example, a maximum of "1201014000010" gives
                // 400001 + 1 = 400002.
                iSerial = System.Convert.ToInt32(MaxCode.Value.Substring(6, 6)) + 1;
            }
            else
            {
                // With no existing code, the first serial is 400001, so the 12-digit base is
                // "120101400001".
                iSerial = 400001;
            }

            sNextCode = sCodeBasic + iSerial.ToString();

            //计算校验位
            int iOddSum = 0;
            int iEvenSum = 0;
            // Digits at even indexes (first, third, and so on) add into iOddSum, and digits at odd
            // indexes add into iEvenSum, which is weighted by 3.
            for (int i = 0; i < 12; i += 2)
            {
                iOddSum += System.Convert.ToInt32(sNextCode.Substring(i, 1));
                iEvenSum += System.Convert.ToInt32(sNextCode.Substring(i + 1, 1));
            }

            // The check digit brings the weighted sum up to a multiple of 10. For "120101400002":
            // odd sum 5, even sum 6, 5 + 18 = 23, remainder 3, so the check digit is 7 and the
            // code is "1201014000027".
            int iRemainder = (iOddSum + iEvenSum * 3) % 10;
            int iCheckDigit = 0;
            if (iRemainder != 0)
            {
                iCheckDigit = 10 - iRemainder;
            }

            o.Value = sNextCode + iCheckDigit.ToString();
        }
        /// <summary>
        /// 经济运行司机的修改操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockDriverID">经济运行司机生成的ID</param>
        /// <param name="OutStockDriverNCodeName">经济运行司机的名称</param>
        /// <param name="Description">描述</param>
        public void Update(DALExecuteArgs args,
            t_BigID OutStockDriverID,
            t_nDesc OutStockDriverNCodeName,
            t_nDesc Description)
        {
            // Only the code master row is changed, so the driver row and its serial code stay as
            // they were.
            t_NumCode NCode = new t_NumCode();

            //修改编码主表的记录
            mIBLLBDNCode.Update(args,
                OutStockDriverID,
                ref NCode,
                OutStockDriverNCodeName,
                Description,
                new t_BigID(0),
                new t_Bool((byte)0));
        }
        /// <summary>
        /// 经济运行司机的删除操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OutStockDriverID">经济运行司机生成的ID</param>
        public void Delete(DALExecuteArgs args,
            t_BigID OutStockDriverID)
        {
            // The master row is deleted before the driver row, and both deletes use the same
            // transactional args e.
            DBHelper.ExecInTransDelegate mDeleg = delegate(DALExecuteArgs e)
            {
                this.mIBLLBDNCode.Delete(e, OutStockDriverID);
                this.mBDOutStockDriver.Delete(e, OutStockDriverID);

            };

            DBHelper.ExecInTrans(args, mDeleg);
        }

    }
}
