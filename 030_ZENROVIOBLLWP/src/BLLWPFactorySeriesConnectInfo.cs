/*
 * Business-layer handling of connection records between two materials of a factory series, their
 * configuration pictures and their production codes. Picture insert and delete calls pass straight
 * to the data-access object made in the constructor. The update method first looks for an existing
 * connection that matches on series, materials, structures, connect type, position, angle and
 * material positions and types. Inside one transaction it then either inserts a new connection or
 * reuses the found one. It then writes or removes the production codes through the separate
 * produce-code business object, and finally hands the resulting connection ID back to the caller.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBase;
using ZENROVIO.DALBase;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Data work goes through the data-access field, and production-code work goes through the
    /// produce-code business object.
    /// </summary>
    public class BLLWPFactorySeriesConnectInfo : BLLObjectBase
    {
        /// <summary>
        /// Public and assigned once in the constructor, so callers can reach data-access calls that
        /// this class does not wrap.
        /// </summary>
        public IDALWPFactorySeriesConnectInfo mWPFactorySeriesConnectInfo;
        private IBLLWPFactorySeriesProduceCode mWPFactorySeriesProduceCode;

        public BLLWPFactorySeriesConnectInfo()
        {
            this.mWPFactorySeriesConnectInfo = (IDALWPFactorySeriesConnectInfo)DataOpeartion.CreateWPFactorySeriesConnectInfo();
            // Fetched through the helper event with a type code rather than constructed directly,
            // so whatever handles that event decides which object is returned.
            this.mWPFactorySeriesProduceCode = (IBLLWPFactorySeriesProduceCode)BLLHelper.RaiseGetBLLObjectEvent((int)SPType.BLL_WPFactorySeriesProduceCode);
        }

        /// <summary>
        /// Maps the three stored-procedure type codes this class uses to their procedure names; any
        /// other code matches no case and returns the value set at the start.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string LstrSPName = "";
            switch (iSPType)
            {
                case (int)SPType.UpdateSeriesConnectInfo: LstrSPName = "UpdateSeriesConnectInfo"; break;
                case (int)SPType.WPFactorySeriesConnectPic_Insert: LstrSPName = "WPFactorySeriesConnectPic_Insert"; break;
                case (int)SPType.WPFactorySeriesConnectPic_Delete: LstrSPName = "WPFactorySeriesConnectPic_Delete"; break;
            }
            return LstrSPName;
        }

        /// <summary>
        /// 新增样式配置图片
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesConnectPicID"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="WindowSerialize"></param>
        /// <param name="WindowImage"></param>
        public void WPFactorySeriesConnectPic_Insert(DALExecuteArgs args, out t_BigID FactorySeriesConnectPicID, t_BigID FactorySeriesID, t_Image WindowSerialize, t_Image WindowImage)
        {
            // Straight delegation; the new picture ID comes back from the data layer through the
            // out parameter.
            mWPFactorySeriesConnectInfo.WPFactorySeriesConnectPic_Insert(args, out FactorySeriesConnectPicID, FactorySeriesID, WindowSerialize, WindowImage);
        }

        /// <summary>
        /// 删除样式配置图片
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesConnectPicID"></param>
        public void WPFactorySeriesConnectPic_Delete(DALExecuteArgs args, t_BigID FactorySeriesConnectPicID)
        {
            // Straight delegation with no existence check before the delete.
            mWPFactorySeriesConnectInfo.WPFactorySeriesConnectPic_Delete(args, FactorySeriesConnectPicID);
        }

        #region 修改工序粒子

        /// <summary>
        /// 修改工序粒子
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesConnectInfoID"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="MainFactorySeriesMaterialID"></param>
        /// <param name="MainMaterialStructID"></param>
        /// <param name="SubFactorySeriesMaterialID"></param>
        /// <param name="SubMaterialStructID"></param>
        /// <param name="ConnectType"></param>
        /// <param name="ConnectPosition"></param>
        /// <param name="ConnectAngle"></param>
        /// <param name="WPDeviceID"></param>
        /// <param name="ProduceCode"></param>
        /// <param name="ProduceDescription"></param>
        /// <param name="MainMaterialPosition"></param>
        /// <param name="SubMaterialPosition"></param>
        /// <param name="MainMaterialType"></param>
        /// <param name="SubMaterialType"></param>
        /// <param name="IsManualTran"></param>
        /// <param name="AutoProduceCodeID"></param>
        /// <param name="AutoProduceX"></param>
        /// <param name="ManualAProduceCodeID"></param>
        /// <param name="ManualAProduceX"></param>
        /// <param name="ManualBProduceCodeID"></param>
        /// <param name="ManualBProduceX"></param>
        /// <param name="ManualCProduceCodeID"></param>
        /// <param name="ManualCProduceX"></param>
        /// <param name="ManualDProduceCodeID"></param>
        /// <param name="ManualDProduceX"></param>
        /// <param name="ManualAProduceY"></param>
        /// <param name="ManualBProduceY"></param>
        /// <param name="ManualCProduceY"></param>
        /// <param name="ManualDProduceY"></param>
        /// <param name="ManualAProduceDepth"></param>
        /// <param name="ManualBProduceDepth"></param>
        /// <param name="ManualCProduceDepth"></param>
        /// <param name="ManualDProduceDepth"></param>
        public void UpdateSeriesConnectInfo(DALExecuteArgs args, ref t_BigID FactorySeriesConnectInfoID, t_BigID FactorySeriesID, t_BigID MainFactorySeriesMaterialID, t_BigID MainMaterialStructID, t_BigID SubFactorySeriesMaterialID, t_BigID SubMaterialStructID, t_Status ConnectType, t_Status ConnectPosition, t_Desc ConnectAngle, t_ID WPDeviceID, t_nDesc ProduceCode, t_nDesc ProduceDescription, t_Status MainMaterialPosition, t_Status SubMaterialPosition, t_Status MainMaterialType, t_Status SubMaterialType, t_Bool IsManualTran, t_BigID AutoProduceCodeID, t_nDesc AutoProduceX, t_BigID ManualAProduceCodeID, t_nDesc ManualAProduceX, t_BigID ManualBProduceCodeID, t_nDesc ManualBProduceX, t_BigID ManualCProduceCodeID, t_nDesc ManualCProduceX, t_BigID ManualDProduceCodeID, t_nDesc ManualDProduceX, t_nDesc ManualAProduceY, t_nDesc ManualBProduceY, t_nDesc ManualCProduceY, t_nDesc ManualDProduceY, t_nDesc ManualAProduceDepth, t_nDesc ManualBProduceDepth, t_nDesc ManualCProduceDepth, t_nDesc ManualDProduceDepth)
        {
            // The lookup runs with the caller's args before the transaction starts, so it is not
            // part of the transaction that follows.
            DataTable ExistsConnectInfo = (DataTable)this.mWPFactorySeriesConnectInfo.ExistsConnectInfo(args, FactorySeriesID, MainFactorySeriesMaterialID, MainMaterialStructID, SubFactorySeriesMaterialID, SubMaterialStructID, ConnectType, ConnectPosition, ConnectAngle, MainMaterialPosition, SubMaterialPosition, MainMaterialType, SubMaterialType);
            // Works on a copy so the caller's ref ID is written only at the end, after ExecInTrans
            // returns; both branches overwrite the copy, so the incoming value is never used to
            // pick the row.
            t_BigID ConnectInfoID = new t_BigID(FactorySeriesConnectInfoID.Value);

            DBHelper.ExecInTransDelegate dbTrans = delegate(DALExecuteArgs e)
            {
                // No matching connection exists, so a new one is inserted and its new ID is used
                // right away for the production codes in the same transaction.
                if (ExistsConnectInfo.Rows.Count <= 0)
                {
                    this.mWPFactorySeriesConnectInfo.InsertSeriesConnectInfo(e, out ConnectInfoID, FactorySeriesID, MainFactorySeriesMaterialID, MainMaterialStructID, SubFactorySeriesMaterialID, SubMaterialStructID, ConnectType, ConnectPosition, ConnectAngle, MainMaterialPosition, SubMaterialPosition, MainMaterialType, SubMaterialType, ProduceDescription);
                    this.mWPFactorySeriesProduceCode.InsertUpdateProCode(e, ConnectInfoID, ConnectType, WPDeviceID, ProduceCode, IsManualTran, AutoProduceCodeID, AutoProduceX, ManualAProduceCodeID, ManualAProduceX, ManualBProduceCodeID, ManualBProduceX, ManualCProduceCodeID, ManualCProduceX, ManualDProduceCodeID, ManualDProduceX, ManualAProduceY, ManualBProduceY, ManualCProduceY, ManualDProduceY, ManualAProduceDepth, ManualBProduceDepth, ManualCProduceDepth, ManualDProduceDepth);
                }
                else
                {
                    // A match exists, so its ID is reused; if several rows match, only the first
                    // is taken.
                    ConnectInfoID.SetValueWithObject(ExistsConnectInfo.Rows[0]["FactorySeriesConnectInfoID"]);

                    // Stays true for any IsManualTran value other than 0 or 1, which always leads
                    // to an insert or update of the codes.
                    bool HasProduceCode = true;
                    if (IsManualTran.Value == 0)
                    {
                        HasProduceCode = AutoProduceCodeID.Value.HasValue;
                    }
                    else if (IsManualTran.Value == 1)
                    {
                        // Manual mode needs at least one of the four slots. For example, with
                        // IsManualTran = 1 and only ManualCProduceCodeID set, this is true and the
                        // codes are updated rather than deleted.
                        HasProduceCode = ManualAProduceCodeID.Value.HasValue || ManualBProduceCodeID.Value.HasValue || ManualCProduceCodeID.Value.HasValue || ManualDProduceCodeID.Value.HasValue;
                    }

                    if (HasProduceCode)
                    {
                        this.mWPFactorySeriesProduceCode.InsertUpdateProCode(e, ConnectInfoID, ConnectType, WPDeviceID, ProduceCode, IsManualTran, AutoProduceCodeID, AutoProduceX, ManualAProduceCodeID, ManualAProduceX, ManualBProduceCodeID, ManualBProduceX, ManualCProduceCodeID, ManualCProduceX, ManualDProduceCodeID, ManualDProduceX, ManualAProduceY, ManualBProduceY, ManualCProduceY, ManualDProduceY, ManualAProduceDepth, ManualBProduceDepth, ManualCProduceDepth, ManualDProduceDepth);
                    }
                    else
                    {
                        // No production code was supplied for the chosen mode, so any codes stored
                        // for this connection, connect type and device are removed.
                        this.mWPFactorySeriesProduceCode.DeleteProCode(e, ConnectInfoID, ConnectType, WPDeviceID);
                    }
                }
            };
            // Both the connection write and the production-code write run through the
            // transaction-scoped args e passed into the delegate.
            DBHelper.ExecInTrans(args, dbTrans);
            // Returns the inserted or matched ID through the ref parameter.
            FactorySeriesConnectInfoID.Value = ConnectInfoID.Value;
        }

        #endregion
    }
}
