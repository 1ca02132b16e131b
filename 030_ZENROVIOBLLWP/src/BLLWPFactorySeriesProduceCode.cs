/*
 * Wraps a data-access object from DALFactoryWP to keep one process-code record per combination of
 * series, produce type and device. Insert/update and single delete first look up the record ID for
 * that key. If a record is found, it is updated or deleted in place. If none is found, the insert
 * goes to one of three data-access calls chosen by produce type. Every method uses the field set
 * in the constructor, so the object has to be built before any call.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLL组件对象：ZENROVIO.BLLWP.BLLWPFactorySeriesProduceCode
    /// </summary>
    public class BLLWPFactorySeriesProduceCode : BLLObjectBase, IBLLWPFactorySeriesProduceCode
    {
        /// <summary>
        /// 业务逻辑对象初始化，用于访问数据库
        /// </summary>
        public BLLWPFactorySeriesProduceCode()
        {
            InitializationWhenIsInFramework();
            // The cast fails with InvalidCastException if the factory returns an object that does
            // not implement this interface.
            this.d = (IDALWP.IDALWPFactorySeriesProduceCode)DALFactoryWP.DataOpeartion.CreateWPFactorySeriesProduceCode();
        }

        /// <summary>
        /// Assigned only in the constructor and used by every data method below.
        /// </summary>
        private IDALWP.IDALWPFactorySeriesProduceCode d;
        /// <summary>
        /// 根据数据库配置对象，返回SQL部分脚本
        /// </summary>
        /// <param name="iSPType">查询类型</param>
        /// <returns>SQL脚本部分</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sPProcedureFile = "";
            // Only SPType.specification maps to a name here; any other type returns the empty
            // string set just above.
            switch (iSPType)
            {
                case (int)SPType.specification:
                    {
                        sPProcedureFile = "InsertUpdateProCode";
                        break;
                    }
            }

            return sPProcedureFile;
        }

        /// <summary>
        /// 新增或修改
        /// </summary>
        /// <param name="args">数据库执行对象，与DAL执行的数据库对象一致</param>
        public void InsertUpdateProCode(DALExecuteArgs args
            , t_BigID FactorySeriesInfoID
            , t_Status ProduceType
            , t_ID WPDeviceID
            , t_nDesc ProduceCode
            , t_Bool IsManualTran
            , t_BigID AutoProduceCodeID
            , t_nDesc AutoProduceX
            , t_BigID ManualAProduceCodeID
            , t_nDesc ManualAProduceX
            , t_BigID ManualBProduceCodeID
            , t_nDesc ManualBProduceX
            , t_BigID ManualCProduceCodeID
            , t_nDesc ManualCProduceX
            , t_BigID ManualDProduceCodeID
            , t_nDesc ManualDProduceX
            , t_nDesc ManualAProduceY
            , t_nDesc ManualBProduceY
            , t_nDesc ManualCProduceY
            , t_nDesc ManualDProduceY
            , t_nDesc ManualAProduceDepth
            , t_nDesc ManualBProduceDepth
            , t_nDesc ManualCProduceDepth
            , t_nDesc ManualDProduceDepth)
        {
            // Only a placeholder, because the out argument in the next call always replaces it.
            t_BigID FactorySeriesProduceCodeID = new t_BigID();
            // The lookup key is produce type, series info ID and device ID, so each device gets
            // its own record under a series and type.
            this.d.GetFactorySeriesProduceCodeID(args
                , out FactorySeriesProduceCodeID
                , ProduceType
                , FactorySeriesInfoID
                , WPDeviceID);

            // A found ID means a record exists. It is updated with every supplied value, including
            // the Y and depth fields that only the 3/4 insert path stores. The key fields are left
            // out because they already identify the row.
            if (FactorySeriesProduceCodeID.Value.HasValue)
            {
                this.d.UpdateFactorySeriesProCode(args
                    , FactorySeriesProduceCodeID
                    , ProduceCode
                    , IsManualTran
                    , AutoProduceCodeID
                    , AutoProduceX
                    , ManualAProduceCodeID
                    , ManualAProduceX
                    , ManualBProduceCodeID
                    , ManualBProduceX
                    , ManualCProduceCodeID
                    , ManualCProduceX
                    , ManualDProduceCodeID
                    , ManualDProduceX
                    , ManualAProduceY
                    , ManualBProduceY
                    , ManualCProduceY
                    , ManualDProduceY
                    , ManualAProduceDepth
                    , ManualBProduceDepth
                    , ManualCProduceDepth
                    , ManualDProduceDepth);
                // Returning here skips the insert dispatch, so a found record is never inserted a
                // second time.
                return;
            }

            // Chooses the insert call by produce type. For example, type 3 with no existing record
            // goes to InsertDrainInfoProCode, which also stores the Y and depth values, while
            // types 0 and 1 drop them.
            switch (ProduceType.Value)
            {
                case 0:
                case 1:
                    {
                        this.d.InsertConnectInfoProCode(args
                            , out FactorySeriesProduceCodeID
                            , FactorySeriesInfoID
                            , ProduceType
                            , WPDeviceID
                            , ProduceCode
                            , IsManualTran
                            , AutoProduceCodeID
                            , AutoProduceX
                            , ManualAProduceCodeID
                            , ManualAProduceX
                            , ManualBProduceCodeID
                            , ManualBProduceX
                            , ManualCProduceCodeID
                            , ManualCProduceX
                            , ManualDProduceCodeID
                            , ManualDProduceX);
                        break;
                    }
                // Types 3 and 4 are the only insert path that passes the Y and depth values.
                case 3:
                case 4:
                    {
                        this.d.InsertDrainInfoProCode(args
                            , out FactorySeriesProduceCodeID
                            , FactorySeriesInfoID
                            , ProduceType
                            , WPDeviceID
                            , ProduceCode
                            , IsManualTran
                            , AutoProduceCodeID
                            , AutoProduceX
                            , ManualAProduceCodeID
                            , ManualAProduceX
                            , ManualBProduceCodeID
                            , ManualBProduceX
                            , ManualCProduceCodeID
                            , ManualCProduceX
                            , ManualDProduceCodeID
                            , ManualDProduceX
                            , ManualAProduceY
                            , ManualBProduceY
                            , ManualCProduceY
                            , ManualDProduceY
                            , ManualAProduceDepth
                            , ManualBProduceDepth
                            , ManualCProduceDepth
                            , ManualDProduceDepth);
                        break;
                    }
                // Type 2 takes the same arguments as types 0/1 but goes to a separate insert call.
                case 2:
                    {
                        this.d.InsertLockInfoProCode(args
                            , out FactorySeriesProduceCodeID
                            , FactorySeriesInfoID
                            , ProduceType
                            , WPDeviceID
                            , ProduceCode
                            , IsManualTran
                            , AutoProduceCodeID
                            , AutoProduceX
                            , ManualAProduceCodeID
                            , ManualAProduceX
                            , ManualBProduceCodeID
                            , ManualBProduceX
                            , ManualCProduceCodeID
                            , ManualCProduceX
                            , ManualDProduceCodeID
                            , ManualDProduceX);
                        break;
                    }
                // Any produce type other than 0 to 4 inserts nothing and raises no error.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="args">数据库执行对象，与DAL执行的数据库对象一致</param>
        public void DeleteProCode(DALExecuteArgs args
            , t_BigID FactorySeriesInfoID
            , t_Status ProduceType
            , t_ID WPDeviceID)
        {
            // Uses the same lookup key as InsertUpdateProCode, so a delete hits the record that
            // method wrote.
            t_BigID FactorySeriesProduceCodeID = new t_BigID();
            this.d.GetFactorySeriesProduceCodeID(args
                , out FactorySeriesProduceCodeID
                , ProduceType
                , FactorySeriesInfoID
                , WPDeviceID);

            // If no record matches the key, nothing happens, so deleting a missing code is not an
            // error.
            if (FactorySeriesProduceCodeID.Value.HasValue)
            {
                this.d.DeleteProCode(args
                    , FactorySeriesProduceCodeID);
            }
        }

        /// <summary>
        /// 删除系列工单的所有工艺编码
        /// </summary>
        /// <param name="args">数据库执行对象，与DAL执行的数据库对象一致</param>
        public void DeleteAllProCode(DALExecuteArgs args
            , t_BigID FactorySeriesInfoID
            , t_Status ProduceType)
        {
            // Gets no device ID and does no lookup first, so the whole delete for the series and
            // produce type is left to the data-access method.
            this.d.DeleteAllProCode(args
                , FactorySeriesInfoID
                , ProduceType);
        }
    }
}
