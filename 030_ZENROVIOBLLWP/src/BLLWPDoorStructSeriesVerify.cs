/*
 * Forwards door structure series verification operations to a data-access object: a verify config
 * record, the window and forbidden-unit records linked to it by SeriesVerifyConfigID, and a
 * compare operation. The constructor creates a transaction of its own only when
 * bIsOuterTransaction is false, then obtains the data-access object from the factory. Most methods
 * are one-line pass-throughs with the caller's DALExecuteArgs. Deleting a config differs from the
 * other methods: it also clears every window and forbidden-unit row that refers to that config.
 * OnGetSPTypeMethod maps ten SPType codes to operation names for the base class and returns an
 * empty string for any other code.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPDoorStructSeriesVerify : BLLObjectBase
    {
        /// <summary>
        /// Set once by the constructor and used by every operation below.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPDoorStructSeriesVerify iDal;
        public BLLWPDoorStructSeriesVerify()
        {
            // Only when no outer transaction is flagged does this object create its own
            // transaction through the base class.
            if ((false == bIsOuterTransaction))
            {
                this.iDalTransaction = this.CreateDalTransaction();
            }
            iDal = ((ZENROVIO.IDALWP.IDALWPDoorStructSeriesVerify)(DataOpeartion.CreateWPDoorStructSeriesVerify()));
        }
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPTypeMethod = "";
            // Covers insert, update and delete for Config, Window and ForbidUnit, plus
            // Config_Compare; each returned name matches a public method below.
            switch (iSPType)
            {
                case ((int)(SPType.WPDoorStructSeriesVerifyConfig_Insert)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyConfig_Insert";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyConfig_Update)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyConfig_Update";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyConfig_Delete)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyConfig_Delete";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyWindow_Insert)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyWindow_Insert";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyWindow_Update)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyWindow_Update";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyWindow_Delete)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyWindow_Delete";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyForbidUnit_Insert)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyForbidUnit_Insert";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyForbidUnit_Update)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyForbidUnit_Update";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyForbidUnit_Delete)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyForbidUnit_Delete";
                    break;
                case ((int)(SPType.WPDoorStructSeriesVerifyConfig_Compare)):
                    sSPTypeMethod = "WPDoorStructSeriesVerifyConfig_Compare";
                    break;
            }
            // Empty when iSPType matched none of the ten cases.
            return sSPTypeMethod;
        }
        /// <summary>
        /// The new config's ID is returned through the out parameter; DoorStructSeriesID ties the
        /// config to a door structure series.
        /// </summary>
        public void WPDoorStructSeriesVerifyConfig_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyConfigID, t_Status PullDoorType, t_Status PushTrackType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_BigID DoorStructSeriesID)
        {
            iDal.WPDoorStructSeriesVerifyConfig_Insert(args, out SeriesVerifyConfigID, PullDoorType, PushTrackType, IsPullContainScreen, IsPushContainScreen, DoorStructSeriesID);
        }
        public void WPDoorStructSeriesVerifyConfig_Update(DALExecuteArgs args, t_BigID SeriesVerifyConfigID, t_Status PullDoorType, t_Status PushTrackType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_BigID DoorStructSeriesID)
        {
            iDal.WPDoorStructSeriesVerifyConfig_Update(args, SeriesVerifyConfigID, PullDoorType, PushTrackType, IsPullContainScreen, IsPushContainScreen, DoorStructSeriesID);
        }
        /// <summary>
        /// Deletes the config row first, then all window rows and all forbidden-unit rows carrying
        /// that SeriesVerifyConfigID, so none of them is left pointing at a removed config. All
        /// three calls receive the same args.
        /// </summary>
        public void WPDoorStructSeriesVerifyConfig_Delete(DALExecuteArgs args, t_BigID SeriesVerifyConfigID)
        {
            iDal.WPDoorStructSeriesVerifyConfig_Delete(args, SeriesVerifyConfigID);
            iDal.WPDoorStructSeriesVerifyWindow_DeleteBySeriesVerifyConfigID(args, SeriesVerifyConfigID);
            iDal.WPDoorStructSeriesVerifyForbidUnit_DeleteBySeriesVerifyConfigID(args, SeriesVerifyConfigID);
        }
        /// <summary>
        /// The window is stored as two binary values, a serialized form and an image, under the
        /// given config ID; the new window ID comes back through the out parameter.
        /// </summary>
        public void WPDoorStructSeriesVerifyWindow_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyWindowID, t_BigID SeriesVerifyConfigID, t_Image WindowSerialize, t_Image WindowImage)
        {
            iDal.WPDoorStructSeriesVerifyWindow_Insert(args, out SeriesVerifyWindowID, SeriesVerifyConfigID, WindowSerialize, WindowImage);
        }
        public void WPDoorStructSeriesVerifyWindow_Update(DALExecuteArgs args, t_BigID SeriesVerifyWindowID, t_BigID SeriesVerifyConfigID, t_Image WindowSerialize, t_Image WindowImage)
        {
            iDal.WPDoorStructSeriesVerifyWindow_Update(args, SeriesVerifyWindowID, SeriesVerifyConfigID, WindowSerialize, WindowImage);
        }
        /// <summary>
        /// Removes only the single window row with this ID; other windows under the same config
        /// remain.
        /// </summary>
        public void WPDoorStructSeriesVerifyWindow_Delete(DALExecuteArgs args, t_BigID SeriesVerifyWindowID)
        {
            iDal.WPDoorStructSeriesVerifyWindow_Delete(args, SeriesVerifyWindowID);
        }
        /// <summary>
        /// Links a unit program to a config as a forbidden unit and returns the new link's ID
        /// through the out parameter.
        /// </summary>
        public void WPDoorStructSeriesVerifyForbidUnit_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyForbidUnitID, t_BigID SeriesVerifyConfigID, t_BigID UnitProgramID)
        {
            iDal.WPDoorStructSeriesVerifyForbidUnit_Insert(args, out SeriesVerifyForbidUnitID, SeriesVerifyConfigID, UnitProgramID);
        }
        public void WPDoorStructSeriesVerifyForbidUnit_Update(DALExecuteArgs args, t_BigID SeriesVerifyForbidUnitID, t_BigID SeriesVerifyConfigID, t_BigID UnitProgramID)
        {
            iDal.WPDoorStructSeriesVerifyForbidUnit_Update(args, SeriesVerifyForbidUnitID, SeriesVerifyConfigID, UnitProgramID);
        }
        /// <summary>
        /// Removes one forbidden-unit link by its own ID; the config and its windows are not
        /// touched.
        /// </summary>
        public void WPDoorStructSeriesVerifyForbidUnit_Delete(DALExecuteArgs args, t_BigID SeriesVerifyForbidUnitID)
        {
            iDal.WPDoorStructSeriesVerifyForbidUnit_Delete(args, SeriesVerifyForbidUnitID);
        }
        /// <summary>
        /// Unlike Config_Insert and Config_Update, which take the two screen flags as t_Bool, this
        /// passes them as t_Status, together with a FactorySeriesID that no other method here
        /// takes. The call returns nothing, so any outcome reaches the caller only through the data
        /// layer or args.
        /// </summary>
        public void WPDoorStructSeriesVerifyConfig_Compare(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID FactorySeriesID, t_Status PullDoorType, t_Status PushTrackType, t_Status IsPullContainScreen, t_Status IsPushContainScreen)
        {
            iDal.WPDoorStructSeriesVerifyConfig_Compare(args, DoorStructSeriesID, FactorySeriesID, PullDoorType, PushTrackType, IsPullContainScreen, IsPushContainScreen);
        }
    }
}
