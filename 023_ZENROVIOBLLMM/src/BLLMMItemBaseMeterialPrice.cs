/*
 * Maintains a per-day material price record. Update truncates the current time to midnight and
 * looks up that day's record through the DAL object built in the constructor. If a record exists,
 * it overwrites the first match; otherwise it inserts a new row. Both paths stamp the caller's
 * login name. OnGetSPTypeMethod maps only code 1013000 to the name "Update".
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLCommon.Validate;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using System.Data.SqlClient;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLMM;
namespace ZENROVIO.BLLMM
{
    public class BLLMMItemBaseMeterialPrice : BLLObjectBase
    {

        public IDALMMItemBaseMeterialPrice mMMItemBaseMeterialPrice;
        #region "构造和析构函数"

          /// <summary>
          /// 构造函数
          /// </summary>
        public BLLMMItemBaseMeterialPrice()
        {
            // The factory result is cast; an object that does not implement
            // IDALMMItemBaseMeterialPrice makes the constructor throw InvalidCastException.
            mMMItemBaseMeterialPrice = (IDALMMItemBaseMeterialPrice)DataOpeartion.CreateMMItemBaseMeterialPrice();
        }

        /// <summary>
        /// Any code other than 1013000 falls to the default branch and returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strFunName = "";
            switch (iSPType)
            {
                case 1013000:
                    strFunName = "Update";
                    break;
                default:
                    break;
            }

            return strFunName;

        }
        #endregion
        #region "更新物价"
        /// <summary>
        /// 更新物价
        /// </summary>
        public void Update(
            DALExecuteArgs args,
            t_Price MeterialPrice
            )
        {
            // The login name carried by args becomes the recording user for both the update and
            // the insert path.
            t_nUser RecordRefID = new t_nUser((string)args.LoginName);
            // Formatting to yyyy-MM-dd and parsing back drops the time of day: a call at 14:35
            // yields 00:00 of the same day, so every call that day looks up and writes the same
            // date key.
            t_DTSmall TimeNow = new t_DTSmall(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")));
            // Starts as null so the finally block can tell whether GetByTime returned a table
            // before any exception.
            DataTable dataTable=null;
            try
            {
          
                //根据时间查询
                dataTable = (DataTable)mMMItemBaseMeterialPrice.GetByTime(args, TimeNow);
                //判断是否有当天的记录， 有的话直接修改 
                if (dataTable.Rows.Count > 0)
                {
                    // If several rows match the day, only the first row's MeterialPriceID is
                    // updated.
                    t_BigID MeterialPriceID = new t_BigID(dataTable.Rows[0]["MeterialPriceID"]);
                    mMMItemBaseMeterialPrice.Update(args, MeterialPriceID, MeterialPrice, RecordRefID, TimeNow);
                }
                //没有 就新增
                else
                {
                    mMMItemBaseMeterialPrice.Insert(args, MeterialPrice, RecordRefID, TimeNow);
                }
      
            }
            finally
            {
                // The table is disposed whether the update or insert succeeded or threw; any
                // exception still propagates to the caller.
                if (dataTable != null) { dataTable.Dispose(); }
            }
            

        }
        #endregion
    }
}
