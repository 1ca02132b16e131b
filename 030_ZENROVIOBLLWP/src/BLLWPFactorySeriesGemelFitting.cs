/*
 * Business-layer wrapper for the factory-series fitting mapping records. The constructor obtains a
 * data-access object from DataOpeartion, and each public method passes its arguments, including
 * the shared DALExecuteArgs, straight on to the matching method of that object without checks or
 * changes. OnGetSPTypeMethod turns a numeric operation code into the name of one of the four
 * operations (insert, update, delete, copy). The constructor must have run before any call,
 * because every method goes through mWPFactorySeriesGemelFitting.
 */
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL.Ext;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesGemelFitting : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that every public method forwards to; it is public, so callers can
        /// also use or replace it directly.
        /// </summary>
        public IDALWPFactorySeriesGemelFitting mWPFactorySeriesGemelFitting;
        public BLLWPFactorySeriesGemelFitting()
        {
            // The 'as' cast gives null instead of throwing when the factory's object does not
            // implement IDALWPFactorySeriesGemelFitting, so such a mismatch only shows up at the
            // first forwarded call.
            mWPFactorySeriesGemelFitting = DataOpeartion.CreateWPFactorySeriesGemelFitting() as IDALWPFactorySeriesGemelFitting;
        }

        /// <summary>
        /// The codes run consecutively from 1234500 to 1234503 in the order insert, update, delete,
        /// copy. Any other code falls through the switch, so sProName keeps its initial empty
        /// string; for example, 1234504 returns "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sProName = "";
            switch (iSPType)//存储厂家系列合页与配件的映射表对象
            {
                case 1234500:
                    sProName = "WPFactorySeriesGemelFitting_Insert";
                    break;
                
                case 1234501:
                    sProName = "WPFactorySeriesGemelFitting_Update";
                    break;
                
                case 1234502:
                    sProName = "WPFactorySeriesGemelFitting_Delete";
                    break;

                case 1234503:
                    sProName = "WPFactorySeriesGemelFitting_Copy";
                    break;

            }
            return sProName;
        }
        
        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesGemelFittingID">记录ID</param>
        /// <param name="FactorySeriesID">厂家系列</param>
        /// <param name="EffectFormula">生效公式</param>
        /// <param name="ItemNCodeID">配件货号</param>
        /// <param name="ItemQtyFormula">配件数量公式</param>
        /// <param name="FanType">合页加强件类型</param>
        public void WPFactorySeriesGemelFitting_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesGemelFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID ItemNCodeID, t_Formula ItemQtyFormula, t_Status FanType)
        {
            // The record ID is passed by ref, so whatever the data layer writes into
            // FactorySeriesGemelFittingID ends up in the caller's variable when this returns.
            mWPFactorySeriesGemelFitting.WPFactorySeriesGemelFitting_Insert(args, ref FactorySeriesGemelFittingID, FactorySeriesID, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType);
        }

        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesGemelFittingID">记录ID</param>
        /// <param name="FactorySeriesID">厂家系列</param>
        /// <param name="EffectFormula">生效公式</param>
        /// <param name="ItemNCodeID">配件货号</param>
        /// <param name="ItemQtyFormula">配件数量公式</param>
        /// <param name="FanType">合页加强件类型</param>
        public void WPFactorySeriesGemelFitting_Update(DALExecuteArgs args, t_BigID FactorySeriesGemelFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID ItemNCodeID, t_Formula ItemQtyFormula, t_Status FanType)
        {
            // Unlike insert, the record ID is passed by value here, so nothing is written back to
            // the caller.
            mWPFactorySeriesGemelFitting.WPFactorySeriesGemelFitting_Update(args, FactorySeriesGemelFittingID, FactorySeriesID, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType);
        }

        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesGemelFittingID">记录ID</param>
        public void WPFactorySeriesGemelFitting_Delete(DALExecuteArgs args, t_BigID FactorySeriesGemelFittingID)
        {
            // No check happens before the delete is forwarded, unlike the level wrapper, which
            // first asks the data layer whether children exist.
            mWPFactorySeriesGemelFitting.WPFactorySeriesGemelFitting_Delete(args, FactorySeriesGemelFittingID);
        }

        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID">厂家系列</param>
        /// <param name="FactorySeriesIDNew">新厂家系列</param>
        /// <param name="FanType">合页加强件类型</param>
        public void WPFactorySeriesGemelFitting_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesIDNew, t_ID FanType)
        {
            // Copy works on a whole factory series rather than a single record: it passes the
            // source series, the target series and a FanType straight through.
            mWPFactorySeriesGemelFitting.WPFactorySeriesGemelFitting_Copy(args, FactorySeriesID, FactorySeriesIDNew, FanType);
        }
        
    }
}
