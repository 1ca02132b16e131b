/*
 * Business-layer wrapper for price-detail rows tied to a result header. The constructor creates
 * the data object through the factory, and the insert, clear and lookup methods forward to it once
 * their ID arguments carry a value. OnGetSPTypeMethod maps three integer codes to names identical
 * to those three methods and returns an empty string for any other code. A header ID with no value
 * makes insert and clear return silently and makes the lookup return null, so none of them reports
 * that nothing was done. The lookup also stores its table on args.SelectResult.
 */
using System.Data.Common;
using System.Data.Odbc;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;


namespace ZENROVIO.BLLSM
{
	/// <summary>
	/// BLLCMProgramPriceDetail(工艺基材料价格明细)
	/// </summary>
	public class BLLCMProgramPriceDetail:BLLObjectBase
	{
		#region 构造函数
		/// <summary>
		/// Data object used by all three methods. Since it is a public field, outside code can swap
		/// it after construction.
		/// </summary>
		public IDALCMProgramPriceDetail mCMProductionPrice;

		/// <summary>
		/// 构造函数
		/// </summary>
		public BLLCMProgramPriceDetail()
		{
			// The factory result is cast to the interface, so a wrong type throws
			// InvalidCastException here, during construction.
			mCMProductionPrice = (IDALCMProgramPriceDetail)DataOpeartion.CreateCMProgramPriceDetail();

		}
		#endregion

		#region 数据库方法
		
		#region OnGetSPTypeMethod(GetSPName的辅助方法)
        /// <summary>
		/// GetSPName的辅助方法
		/// </summary>
		/// <param name="iSPType"></param>
		/// <returns></returns>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			// The empty start makes any code not listed return an empty string instead of
			// throwing.
			string str="";
			
			switch(iSPType)
			{		
							
				// Each code returns the name of one public method below. For example, 255401 gives
				// "CMProductionPriceDetail_Clear".
				case 255400:
                    str="CMProgramPriceDetail_Insert";
					break;
				case 255401:
					str="CMProductionPriceDetail_Clear";
					break;
				case 255402:
					str="CMProductionPriceDetail_GetInfo";
					break;
			}
			
			return str;
		}
		#endregion


		#region CMProgramPriceDetail_Insert(工艺基本用料明细-新增)
		/// <summary>
		/// CMProgramPriceDetail_Insert(工艺基本用料明细-新增)
		/// </summary>
		public void CMProgramPriceDetail_Insert(DALExecuteArgs args,
                                        t_BigID ProductionPriceResultHeaderID,
                                        t_Desc ProductionPriceName,
                                        t_Status ProductionPriceType,
                                        t_Qty ProductionPriceQty,
                                        t_Price ProductionPrice,
                                        t_Price ProductionAmount,
                                        t_BigID ProductionAddPriceID        
            )
		{
            // Only the header ID is checked. If it has no value, the method returns without
            // inserting and without raising an error. ProductionAddPriceID and the name, type,
            // quantity and price values are forwarded unchecked.
            long? ProductionPriceResultHeaderIDInfo;
            ProductionPriceResultHeaderIDInfo = ProductionPriceResultHeaderID.Value;
            if (!ProductionPriceResultHeaderIDInfo.HasValue)
                return;

            mCMProductionPrice.CMProgramPriceDetail_Insert(args, 
                                                                ProductionPriceResultHeaderID, 
                                                                ProductionPriceName,
                                                                ProductionPriceType, 
                                                                ProductionPriceQty, 
                                                                ProductionPrice, 
                                                                ProductionAmount, 
                                                                ProductionAddPriceID);
        }
        #endregion


        #region CMProductionPriceDetail_Clear(工艺基本用料明细-重算)
        /// <summary>
        /// CMProductionPriceDetail_Clear(工艺基本用料明细-重算)
        /// </summary>
        public void CMProductionPriceDetail_Clear(DALExecuteArgs args,
                                        t_BigID ProductionPriceResultHeaderID   )
        {
            // Same guard as insert: a header ID with no value turns the clear into a no-op, so the
            // data layer is never called.
            long? ProductionPriceResultHeaderIDInfo;
            ProductionPriceResultHeaderIDInfo = ProductionPriceResultHeaderID.Value;
            if (!ProductionPriceResultHeaderIDInfo.HasValue)
                return;

            // Only the header ID is passed, the same key that insert attaches to each detail row.
            mCMProductionPrice.CMProductionPriceDetail_Clear(args, ProductionPriceResultHeaderID);
        }
        #endregion

        #region CMProductionPriceDetail_GetInfo(工艺基本用料明细－查询条件)
        /// <summary>
        /// CMProductionPriceDetail_GetInfo(工艺基本用料明细－查询条件)
        /// </summary>
        public DataTable CMProductionPriceDetail_GetInfo(DALExecuteArgs args,
                                                        t_BigID ItemNCodeID,
                                                        t_BigID ProductionPriceResultHeaderID)
        {
            // Both IDs are checked in turn. For example, an ItemNCodeID with a value but an empty
            // header ID still returns null. In either null case, args.SelectResult is left as it
            // was.
            long? ItemNCode;
            ItemNCode = ItemNCodeID.Value;
            if (!ItemNCode.HasValue)
                return null;

            long? ProductionPriceResultHeaderIDInfo;
            ProductionPriceResultHeaderIDInfo = ProductionPriceResultHeaderID.Value;
            if (!ProductionPriceResultHeaderIDInfo.HasValue)
                return null;

            // The cast throws if the data method returns anything other than a DataTable. A null
            // result passes through and is stored and returned as null.
            DataTable R = (DataTable)mCMProductionPrice.CMProductionPriceDetail_GetInfo(args, ItemNCodeID, ProductionPriceResultHeaderID);
            // Storing the table on args lets code that holds only the args read the lookup result
            // without the return value.
            args.SelectResult = R;

            return R;
        }
        #endregion

		#endregion
	}
}
