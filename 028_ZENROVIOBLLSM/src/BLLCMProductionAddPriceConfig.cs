/*
 * Business-layer wrapper around a data-access object for price-detail rows. The constructor gets
 * that object from the factory, and each public method forwards its typed arguments to the
 * matching data method, together with the caller's DALExecuteArgs. OnGetSPTypeMethod overrides the
 * base-class hook that turns an integer code into a name string, and any code it does not list
 * yields an empty string. Insert first runs IsNullToZero on its quantity, price and amount. The
 * lookup method puts its table on args and also returns it.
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
	/// BLLCMProductionAddPriceConfig(从工艺基材料价格明细)
	/// </summary>
	public partial class BLLCMProductionAddPriceConfig : BLLObjectBase
	{
		#region 构造函数
		/// <summary>
		/// Data-access object that every method here delegates to. It is a public field, so code
		/// outside can replace it after construction.
		/// </summary>
		public IDALCMProductionAddPriceConfig mDALCMProductionAddPriceConfig;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public BLLCMProductionAddPriceConfig()
		{
			// The factory result is cast to the interface, so a factory object of any other type
			// throws InvalidCastException here, during construction.
			mDALCMProductionAddPriceConfig = (IDALCMProductionAddPriceConfig)DataOpeartion.CreateCMProductionAddPriceConfig();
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
			// Because this starts empty, a code missing from the switch returns an empty string
			// rather than throwing.
			string str = "";
			
			switch(iSPType)
			{						
				// 255200 and 1026606 both map to "Insert", so two different codes reach the same
				// name.
				case 255200:
                    str = "Insert";
                    break;
				case 255201:
					str = "Update";
					break;
				case 255202:
                    str = "Delete";
					break;
				// the price-item dialog (frmProgramSetting): a plan's items added, read by its product, cleared
				case 1026606:
					str = "Insert";
					break;
				// This code maps to the same string as the name of the lookup method further down
				// in this class.
				case 1026607:
					str = "CMProgramAddOrMinus_GetInfo";
					break;
				case 1026609:
					str = "DeleteByProductionPriceID";
					break;
			}
			return str;
		}
        #endregion

		#region Insert(工艺基材料价格明细-增加)
		/// <summary>
		/// Insert(工艺基材料价格明细-增加)
		/// </summary>
		public void Insert(DALExecuteArgs args,
                           t_BigID ProductionPriceID,
                           t_Desc ProductionAddPriceName,
                           t_Qty ProductionAddPriceQty,
                           t_Price ProductionAddPrice,
                           t_Price ProductionAddAmount)
		{
            // IsNullToZero runs on the three numeric objects that are then handed to the data
            // layer. The ID and the name are forwarded exactly as given.
            ProductionAddPriceQty.IsNullToZero();
            ProductionAddPrice.IsNullToZero();
            ProductionAddAmount.IsNullToZero();

			mDALCMProductionAddPriceConfig.Insert(args,
                                                    ProductionPriceID,
                                                    ProductionAddPriceName,
                                                    ProductionAddPriceQty,
                                                    ProductionAddPrice,
                                                    ProductionAddAmount
                                                    );
		}
        #endregion

		#region Update(工艺基材料价格明细-修改)
		/// <summary>
		/// Update(工艺基材料价格明细-修改)
		/// </summary>
		public void Update(DALExecuteArgs args ,
                           t_BigID ProductionAddPriceID,
                           t_Desc ProductionAddPriceName,
                           t_Qty ProductionAddPriceQty,
                           t_Price ProductionAddPrice,
                           t_Price ProductionAddAmount
        )
		{
            // Every value is forwarded as received, with no IsNullToZero step before the call.
            mDALCMProductionAddPriceConfig.Update(args,
                                                    ProductionAddPriceID,
                                                    ProductionAddPriceName,
                                                    ProductionAddPriceQty,
                                                    ProductionAddPrice,
                                                    ProductionAddAmount
                                                    );
		}
        #endregion

		#region Delete(工艺基材料价格明细-删除)
		/// <summary>
		/// Delete(工艺基材料价格明细-删除)
		/// </summary>
		public void Delete(DALExecuteArgs args, t_BigID ProductionAddPriceID)
		{
            // Removes one row by its own ID. Removal keyed by ProductionPriceID has its own
            // separate code in the switch above.
            mDALCMProductionAddPriceConfig.Delete(args, ProductionAddPriceID);

		}
        #endregion


        #region CMProgramAddOrMinus_GetInfo(工艺增价扣价－加载信息)
        /// <summary>
        /// CMProgramAddOrMinus_GetInfo(工艺增价扣价－加载信息)
        /// </summary>
        public DataTable CMProgramAddOrMinus_GetInfo(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            long? ItemNCode;
            ItemNCode = ItemNCodeID.Value;
            // An ItemNCodeID with no value returns null without calling the data layer and without
            // setting args.SelectResult, so any earlier value stays there.
            if (!ItemNCode.HasValue)
                return null;

            // The cast throws if the data method returns something other than a DataTable. A null
            // result passes the cast and is stored and returned as null.
            DataTable R = (DataTable)mDALCMProductionAddPriceConfig.CMProgramAddOrMinus_GetInfo(args, ItemNCodeID);
            // Putting the table on args means code that holds only the args also sees the result.
            args.SelectResult = R;

            return R;
        }

        #endregion

		#endregion
	}
}
