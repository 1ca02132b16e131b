/*
 * Forwards calls for door-waist programs (create, update, delete and setting the forbidden flag)
 * and for their levels (create, update and delete). Each call goes to one of two data-access
 * objects that the WP factory builds. The constructor fills both fields before any method can run.
 * OnGetSPTypeMethod translates the seven SPType codes handled here into stored-procedure name
 * strings. The insert methods hand back the new ID through an out parameter set by the DAL call,
 * and no method returns a value.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPDoorWaistProgram : BLLObjectBase
    {
        /// <summary>
        /// Serves the program records and is used by the four WPDoorWaistProgram_* methods.
        /// </summary>
        IDALWP.IDALWPDoorWaistProgram m_DL_WPDoorWaistProgram;
        /// <summary>
        /// Serves the level records and is used by the three WPDoorWaistProgramLevel_* methods.
        /// </summary>
        IDALWP.IDALWPDoorWaistProgramLevel m_DL_WPDoorWaistProgramLevel;

        public BLLWPDoorWaistProgram()
        {
            // Registers this instance with the factory's data operation before either DAL object
            // is created.
            DALFactoryWP.DataOpeartion.AssemblyUI(this);
            // Each cast throws InvalidCastException if the factory returns an object that doesn't
            // implement the target interface.
            m_DL_WPDoorWaistProgram = (IDALWP.IDALWPDoorWaistProgram)DALFactoryWP.DataOpeartion.CreateWPDoorWaistProgram();
            m_DL_WPDoorWaistProgramLevel = (IDALWP.IDALWPDoorWaistProgramLevel)DALFactoryWP.DataOpeartion.CreateWPDoorWaistProgramLevel();
        }
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Stays empty when iSPType matches none of the seven cases, and that empty name is
            // returned.
            string strSPName = "";
            switch (iSPType)
            {
                case (int)SPType.WPDoorWaistProgram_Insert:
                    strSPName = "WPDoorWaistProgram_Insert";
                    break;
                case (int)SPType.WPDoorWaistProgram_Update:
                    strSPName = "WPDoorWaistProgram_Update";
                    break;
                case (int)SPType.WPDoorWaistProgram_Delete:
                    strSPName = "WPDoorWaistProgram_Delete";
                    break;
                case(int)SPType.WPDoorWaistProgramLevel_Insert:
                    strSPName = "WPDoorWaistProgramLevel_Insert";
                    break;
                case (int)SPType.WPDoorWaistProgramLevel_Update:
                    strSPName = "WPDoorWaistProgramLevel_Update";
                    break;
                case (int)SPType.WPDoorWaistProgramLevel_Delete:
                    strSPName = "WPDoorWaistProgramLevel_Delete";
                    break;
                // This case is listed after the level cases but maps the same way, and the order
                // of cases has no effect on the result.
                case (int)SPType.WPDoorWaistProgram_UpdateIsForbidden:
                    strSPName = "WPDoorWaistProgram_UpdateIsForbidden";
                    break;
            }
            return strSPName;
        }
        /// <summary>
        /// DoorWaistProgramID is an out parameter, so the caller holds the new ID only after the
        /// DAL call returns. DoorStructSeriesLevelID is passed here, while the Update method takes
        /// no such argument.
        /// </summary>
        public void WPDoorWaistProgram_Insert(DALExecuteArgs args, out t_BigID DoorWaistProgramID, t_nDesc DoorWaistProgramName, t_BigID DoorStructSeriesLevelID, t_Bool IsForbidden, t_Image DoorWaistSerialize, t_nDesc Description, t_Image DoorWaistImage)
        {
            m_DL_WPDoorWaistProgram.WPDoorWaistProgram_Insert(args, out DoorWaistProgramID, DoorWaistProgramName, DoorStructSeriesLevelID, IsForbidden,DoorWaistSerialize,Description,DoorWaistImage);
        }
        /// <summary>
        /// Passes the ID, name, flag, serialized data, description and image straight to the DAL
        /// update.
        /// </summary>
        public void WPDoorWaistProgram_Update(DALExecuteArgs args, t_BigID DoorWaistProgramID, t_nDesc DoorWaistProgramName, t_Bool IsForbidden, t_Image DoorWaistSerialize, t_nDesc Description, t_Image DoorWaistImage)
        {
            m_DL_WPDoorWaistProgram.WPDoorWaistProgram_Update(args, DoorWaistProgramID, DoorWaistProgramName, IsForbidden, DoorWaistSerialize, Description, DoorWaistImage);
        }
        public void WPDoorWaistProgram_Delete(DALExecuteArgs args, t_BigID DoorWaistProgramID)
        {
            m_DL_WPDoorWaistProgram.WPDoorWaistProgram_Delete(args, DoorWaistProgramID);
        }
        /// <summary>
        /// Changes only the IsForbidden flag and takes just the program ID and the flag, unlike the
        /// full Update.
        /// </summary>
        public void WPDoorWaistProgram_UpdateIsForbidden(DALExecuteArgs args, t_BigID DoorWaistProgramID, t_Bool IsForbidden)
        {
            m_DL_WPDoorWaistProgram.WPDoorWaistProgram_UpdateIsForbidden(args, DoorWaistProgramID, IsForbidden);
        }

        /// <summary>
        /// The new level ID comes back through the out parameter. The name, parent level ID and
        /// leaf flag are passed to the DAL insert in that order.
        /// </summary>
        public void WPDoorWaistProgramLevel_Insert(DALExecuteArgs args, out t_BigID DoorWaistProgramLevelID, t_nDesc DoorWaistProgramLevelName, t_BigID ParentDoorWaistProgramLevelID, t_Bool LevelIsLeaf)
        {
            m_DL_WPDoorWaistProgramLevel.WPDoorWaistProgramLevel_Insert(args, out DoorWaistProgramLevelID, DoorWaistProgramLevelName,ParentDoorWaistProgramLevelID,LevelIsLeaf);
        }
        public void WPDoorWaistProgramLevel_Update(DALExecuteArgs args, t_BigID DoorWaistProgramLevelID, t_nDesc DoorWaistProgramLevelName, t_BigID ParentDoorWaistProgramLevelID, t_Bool LevelIsLeaf, t_BigID DoorWaistProgramID)
        {
            // Passes only the level ID and name to the DAL update.
            m_DL_WPDoorWaistProgramLevel.WPDoorWaistProgramLevel_Update(args, DoorWaistProgramLevelID, DoorWaistProgramLevelName);
        }
        public void WPDoorWaistProgramLevel_Delete(DALExecuteArgs args, t_BigID DoorWaistProgramLevelID)
        {
            // Deletes by the level ID alone.
            m_DL_WPDoorWaistProgramLevel.WPDoorWaistProgramLevel_Delete(args, DoorWaistProgramLevelID);
        }
    }
}
