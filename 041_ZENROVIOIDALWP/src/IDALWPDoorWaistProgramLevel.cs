/*
 * Declares the data-access contract for door waist program levels, where each level is created
 * with a name, a parent level ID and a leaf flag. Every member takes DALExecuteArgs first.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.IDALWP
{
    #region 交互接口

    public interface IDALWPDoorWaistProgramLevel
    {
        #region WPDoorWaistProgramLevel
        /// <summary>
        /// The new level's key comes back only through the out parameter. Parent and leaf flag can
        /// be set only here, because Update takes just the ID and the name.
        /// </summary>
        void WPDoorWaistProgramLevel_Insert(DALExecuteArgs args,
                                                            out t_BigID DoorWaistProgramLevelID,
                                                            t_nDesc DoorWaistProgramLevelName,
                                                            t_BigID ParentDoorWaistProgramLevelID,
                                                            t_Bool LevelIsLeaf
                                                            );

        void WPDoorWaistProgramLevel_Update(DALExecuteArgs args,
                                                            t_BigID DoorWaistProgramLevelID,
                                                            t_nDesc DoorWaistProgramLevelName
                                                            );

        void WPDoorWaistProgramLevel_Delete(DALExecuteArgs args,
                                                            t_BigID DoorWaistProgramLevelID
                                                            );
        #endregion
    }
    #endregion
}
