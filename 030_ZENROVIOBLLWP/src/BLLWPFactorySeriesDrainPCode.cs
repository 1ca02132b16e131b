/*
 * Saves, deletes and views the drain records of a factory series through a data-access object, and
 * keeps the produce-code links of each drain record in step with them. Save and delete each wrap
 * their steps in an anonymous delegate and run it through DBHelper.ExecInTrans. Save writes the
 * drain record first, so that its ID can key the Act and Fix produce-code links that follow.
 * Delete clears those links for every drain row of the series before it removes the rows. GetView
 * only forwards a query.
 */
using System.Data;

using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesDrainPCode : ZENROVIO.BLLCommon.BLLObjectBase
    { 
        /// <summary>
        /// Key passed to BLLHelper.RaiseGetBLLObjectEvent to obtain the produce-code business
        /// object used by save and delete.
        /// </summary>
        private const int BLL_WPFactorySeriesProduceCode = 1242700;
        /// <summary>
        /// These three IDs are mapped to procedure names in OnGetSPTypeMethod.
        /// </summary>
        private const int SP_WPFactorySeriesDrainPCode_Save = 1241900;
        private const int SP_WPFactorySeriesDrainPCode_Delete = 1241901;
        private const int SP_WPFactorySeriesDrainPCode_GetView = 1241902;
        /// <summary>
        /// Passed as a t_Status to every produce-code call, so the Act and Fix link sets of one
        /// drain record stay apart.
        /// </summary>
        private const byte ProCode_Act = 3;
        private const byte ProCode_Fix = 4;

        /// <summary>
        /// Built once per instance by the data-access factory. Save, delete and view all go through
        /// this object.
        /// </summary>
        public ZENROVIO.IDALWP.IDALWPFactorySeriesDrainPCode mWPFactorySeriesDrainPCode = (ZENROVIO.IDALWP.IDALWPFactorySeriesDrainPCode)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesDrainPCode();
        /// <summary>
        /// Shared by save and delete to insert, update or remove produce-code links.
        /// </summary>
        private IBLLWPFactorySeriesProduceCode mWPFactorySeriesProduceCode = (IBLLWPFactorySeriesProduceCode)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(BLL_WPFactorySeriesProduceCode); 

        public BLLWPFactorySeriesDrainPCode()
        {
        }
        /// <summary>
        /// Returns the procedure name for a known ID and an empty string for any other ID.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string ls;
            switch (iSPType)
            {
                case SP_WPFactorySeriesDrainPCode_Save:
                    ls = "WPFactorySeriesDrainPCode_Save";
                    break;
                case SP_WPFactorySeriesDrainPCode_Delete:
                    ls = "WPFactorySeriesDrainPCode_Delete";
                    break;
                case SP_WPFactorySeriesDrainPCode_GetView:
                    ls = "WPFactorySeriesDrainPCode_GetView";
                    break;
                default:
                    ls = "";
                    break;
            }
            return ls;
        }
        public void WPFactorySeriesDrainPCode_Save(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesDrainPCodeID, t_BigID FactorySeriesID, t_ID WPDeviceID, t_BigID FactorySeriesStructID, t_Desc DrainActPCode, t_Desc DrainFixPCode, t_Bool ActPIsManualTran, t_BigID ActAutoProduceCodeID, t_nDesc ActAutoProduceX, t_BigID ActManualAProduceCodeID, t_nDesc ActManualAProduceX, t_BigID ActManualBProduceCodeID, t_nDesc ActManualBProduceX, t_BigID ActManualCProduceCodeID, t_nDesc ActManualCProduceX, t_BigID ActManualDProduceCodeID, t_nDesc ActManualDProduceX, t_nDesc ActManualAProduceY, t_nDesc ActManualBProduceY, t_nDesc ActManualCProduceY, t_nDesc ActManualDProduceY, t_nDesc ActManualAProduceDepth, t_nDesc ActManualBProduceDepth, t_nDesc ActManualCProduceDepth, t_nDesc ActManualDProduceDepth
                                            , t_Bool FixPIsManualTran, t_BigID FixAutoProduceCodeID, t_nDesc FixAutoProduceX, t_BigID FixManualAProduceCodeID, t_nDesc FixManualAProduceX, t_BigID FixManualBProduceCodeID, t_nDesc FixManualBProduceX, t_BigID FixManualCProduceCodeID, t_nDesc FixManualCProduceX, t_BigID FixManualDProduceCodeID, t_nDesc FixManualDProduceX, t_nDesc FixManualAProduceY, t_nDesc FixManualBProduceY, t_nDesc FixManualCProduceY, t_nDesc FixManualDProduceY, t_nDesc FixManualAProduceDepth, t_nDesc FixManualBProduceDepth, t_nDesc FixManualCProduceDepth, t_nDesc FixManualDProduceDepth)
        { 
            // A ref parameter cannot be used inside an anonymous method in C#, so the delegate
            // works on this local copy. Its value is copied back after the transaction call.
            t_BigID mFactorySeriesDrainPCodeID = new t_BigID();
            mFactorySeriesDrainPCodeID.Value = FactorySeriesDrainPCodeID.Value;
            DBHelper.ExecInTransDelegate SaveWPFactorySeriesDrainPCode = delegate(DALExecuteArgs e)
            {
                // The drain record is saved first, and by ref, so any ID the data layer assigns is
                // in place before the link calls below use it.
                this.mWPFactorySeriesDrainPCode.WPFactorySeriesDrainPCode_Save(e, SessionID, ref mFactorySeriesDrainPCodeID, FactorySeriesID, FactorySeriesStructID);

                // If any of the five Act code IDs is above zero, the Act link is written;
                // otherwise it is deleted. For example, with all five IDs at 0 the link is
                // removed, while ActManualBProduceCodeID = 7 alone is enough to keep it.
                if (ActAutoProduceCodeID.Value > 0 || ActManualAProduceCodeID.Value > 0 || ActManualBProduceCodeID.Value > 0 || ActManualCProduceCodeID.Value > 0 || ActManualDProduceCodeID.Value > 0)
                {
                    // The Act code text is wrapped into a new t_nDesc because the produce-code
                    // call takes that type.
                    mWPFactorySeriesProduceCode.InsertUpdateProCode(e, mFactorySeriesDrainPCodeID, new t_Status((byte?)ProCode_Act), WPDeviceID, new t_nDesc(DrainActPCode.Value), ActPIsManualTran, ActAutoProduceCodeID, ActAutoProduceX, ActManualAProduceCodeID, ActManualAProduceX, ActManualBProduceCodeID, ActManualBProduceX, ActManualCProduceCodeID, ActManualCProduceX, ActManualDProduceCodeID, ActManualDProduceX, ActManualAProduceY, ActManualBProduceY, ActManualCProduceY, ActManualDProduceY, ActManualAProduceDepth, ActManualBProduceDepth, ActManualCProduceDepth, ActManualDProduceDepth);
                }
                else
                { 
                    mWPFactorySeriesProduceCode.DeleteProCode(e, mFactorySeriesDrainPCodeID, new t_Status((byte?)ProCode_Act), WPDeviceID);
                }

                // Fix links follow the same rule on their own, so one drain record can keep its
                // Act link while its Fix link is deleted.
                if (FixAutoProduceCodeID.Value > 0 || FixManualAProduceCodeID.Value > 0 || FixManualBProduceCodeID.Value > 0 || FixManualCProduceCodeID.Value > 0 || FixManualDProduceCodeID.Value > 0)
                {
                    mWPFactorySeriesProduceCode.InsertUpdateProCode(e, mFactorySeriesDrainPCodeID, new t_Status((byte?)ProCode_Fix), WPDeviceID, new t_nDesc(DrainFixPCode.Value), FixPIsManualTran, FixAutoProduceCodeID, FixAutoProduceX, FixManualAProduceCodeID, FixManualAProduceX, FixManualBProduceCodeID, FixManualBProduceX, FixManualCProduceCodeID, FixManualCProduceX, FixManualDProduceCodeID, FixManualDProduceX, FixManualAProduceY, FixManualBProduceY, FixManualCProduceY, FixManualDProduceY, FixManualAProduceDepth, FixManualBProduceDepth, FixManualCProduceDepth, FixManualDProduceDepth);
                }
                else
                {
                    mWPFactorySeriesProduceCode.DeleteProCode(e, mFactorySeriesDrainPCodeID, new t_Status((byte?)ProCode_Fix), WPDeviceID);
                }
            };
            DBHelper.ExecInTrans(args, SaveWPFactorySeriesDrainPCode);
            // Hands a newly assigned or unchanged ID back to the caller after ExecInTrans returns.
            FactorySeriesDrainPCodeID.Value = mFactorySeriesDrainPCodeID.Value;
        }
        /// <summary>
        /// Works on every drain record of the given factory series, not on a single drain record.
        /// </summary>
        public void WPFactorySeriesDrainPCode_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID)
        {
            DBHelper.ExecInTransDelegate DeleteWPFactorySeriesDrainPCode = delegate(DALExecuteArgs e)
            {
                // The rows are read first so that the ID of each drain record is known while its
                // links can still be found. The using block disposes the table once the loop ends.
                using (DataTable mdtProDrainPCode = mWPFactorySeriesDrainPCode.WPFactorySeriesDrainPCode_Get(e, FactorySeriesID))
                {
                    foreach (DataRow dRow in mdtProDrainPCode.Rows)
                    {
                        t_BigID mProDrainPCodeID;
                        mProDrainPCodeID = new t_BigID(dRow["FactorySeriesDrainPCodeID"]);
                        // Each link is cleared by drain record ID with the opening-part and
                        // fixed-part status values.
                        mWPFactorySeriesProduceCode.DeleteAllProCode(e, mProDrainPCodeID, new t_Status((byte?)ProCode_Act));
                        mWPFactorySeriesProduceCode.DeleteAllProCode(e, mProDrainPCodeID, new t_Status((byte?)ProCode_Fix));
                    }
                }
                // The drain records are removed only after all their links have been cleared.
                mWPFactorySeriesDrainPCode.WPFactorySeriesDrainPCode_Delete(e, SessionID, FactorySeriesID);
            };
            DBHelper.ExecInTrans(args, DeleteWPFactorySeriesDrainPCode);
        }


        /// <summary>
        /// Runs without ExecInTrans and returns its rows through args.SelectResult.
        /// BOMDoorStructTypeStr is passed to the data layer unchanged.
        /// </summary>
        public void WPFactorySeriesDrainPCode_GetView(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc BOMDoorStructTypeStr)
        {
            args.SelectResult = mWPFactorySeriesDrainPCode.WPFactorySeriesDrainPCode_GetView(args, FactorySeriesID, BOMDoorStructTypeStr);
        }
    }
}
