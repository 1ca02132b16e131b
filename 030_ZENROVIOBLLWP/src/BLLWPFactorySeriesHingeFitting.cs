/*
 * Business-layer wrapper for the factory-series hinge fitting mapping records. These records hold
 * a hinge item and a slip item, each with its own quantity formula, plus an effect formula and
 * FanType. The constructor creates the data-access object, and every public method forwards its
 * arguments unchanged to the method of the same name on that object. OnGetSPTypeMethod turns
 * numeric operation codes into the names of the four operations. The constructor must have run
 * before any call, since the field it sets is the only path to the data layer.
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
    public class BLLWPFactorySeriesHingeFitting : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that all four public methods forward to; it is public and can be
        /// reassigned by callers.
        /// </summary>
        public IDALWPFactorySeriesHingeFitting mWPFactorySeriesHingeFitting;
        public BLLWPFactorySeriesHingeFitting()
        {
            // If the factory's object does not implement IDALWPFactorySeriesHingeFitting, the 'as'
            // cast leaves this field null, and the first forwarded call then fails with a null
            // reference.
            mWPFactorySeriesHingeFitting = DataOpeartion.CreateWPFactorySeriesHingeFitting() as IDALWPFactorySeriesHingeFitting;
        }

        /// <summary>
        /// The codes 1234600 to 1234603 map in order to insert, update, delete and copy. Any other
        /// code, such as 1234604, matches no case and returns the empty string set at the start.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sProName = "";
            switch (iSPType)
            {
                case 1234600:
                    sProName = "WPFactorySeriesHingeFitting_Insert";
                    break;
                
                case 1234601:
                    sProName = "WPFactorySeriesHingeFitting_Update";
                    break;
                
                case 1234602:
                    sProName = "WPFactorySeriesHingeFitting_Delete";
                    break;

                case 1234603:
                    sProName = "WPFactorySeriesHingeFitting_Copy";
                    break;
            }
            return sProName;
        }
        
        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesHingeFittingID">记录ID</param>
        /// <param name="FactorySeriesID">厂家系列</param>
        /// <param name="EffectFormula">生效公式</param>
        /// <param name="HingeItemNCodeID">合页货号</param>
        /// <param name="HingeItemQtyFormula">合页數量公式</param>
        /// <param name="SlipItemNCodeID">滑块货号</param>
        /// <param name="SlipItemQtyFormula">滑块数量公式</param>
        /// <param name="FanType">合页加强件类型</param>
        public void WPFactorySeriesHingeFitting_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesHingeFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID HingeItemNCodeID, t_Formula HingeItemQtyFormula, t_BigID SlipItemNCodeID, t_Formula SlipItemQtyFormula, t_Status FanType)
        {
            // FactorySeriesHingeFittingID is passed by ref, so a value the data layer assigns to
            // it is visible in the caller's variable afterwards. The hinge and slip item/formula
            // pairs are passed in the same order as the parameter list.
            mWPFactorySeriesHingeFitting.WPFactorySeriesHingeFitting_Insert(args, ref FactorySeriesHingeFittingID, FactorySeriesID, EffectFormula, HingeItemNCodeID, HingeItemQtyFormula, SlipItemNCodeID, SlipItemQtyFormula, FanType);
        }

        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesHingeFittingID">记录ID</param>
        /// <param name="FactorySeriesID">厂家系列</param>
        /// <param name="EffectFormula">生效公式</param>
        /// <param name="HingeItemNCodeID">合页货号</param>
        /// <param name="HingeItemQtyFormula">合页數量公式</param>
        /// <param name="SlipItemNCodeID">滑块货号</param>
        /// <param name="SlipItemQtyFormula">滑块数量公式</param>
        /// <param name="FanType">合页加强件类型</param>
        public void WPFactorySeriesHingeFitting_Update(DALExecuteArgs args, t_BigID FactorySeriesHingeFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID HingeItemNCodeID, t_Formula HingeItemQtyFormula, t_BigID SlipItemNCodeID, t_Formula SlipItemQtyFormula, t_Status FanType)
        {
            // Update takes the same fields as insert, but the record ID is passed by value, so
            // nothing flows back to the caller.
            mWPFactorySeriesHingeFitting.WPFactorySeriesHingeFitting_Update(args, FactorySeriesHingeFittingID, FactorySeriesID, EffectFormula, HingeItemNCodeID, HingeItemQtyFormula, SlipItemNCodeID, SlipItemQtyFormula, FanType);
        }

        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesHingeFittingID">记录ID</param>
        public void WPFactorySeriesHingeFitting_Delete(DALExecuteArgs args, t_BigID FactorySeriesHingeFittingID)
        {
            // The delete is forwarded without any existence or dependency check at this layer.
            mWPFactorySeriesHingeFitting.WPFactorySeriesHingeFitting_Delete(args, FactorySeriesHingeFittingID);
        }
        
        /// <summary>
        /// 厂家系列合页与配件的映射表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID">厂家系列</param>
        /// <param name="FactorySeriesIDNew">新厂家系列</param>
        /// <param name="FanType">合页加强件类型</param>
        public void WPFactorySeriesHingeFitting_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesIDNew, t_ID FanType)
        {
            // Copy is keyed by factory series, not by record: it passes the source series, the new
            // series and a FanType through to the data layer unchanged.
            mWPFactorySeriesHingeFitting.WPFactorySeriesHingeFitting_Copy(args, FactorySeriesID, FactorySeriesIDNew, FanType);
        }
        
    }
}
