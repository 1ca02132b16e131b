/*
 * Declares insert, update and delete for door structure configuration rows. Insert hands back the
 * new BOMDoorStructConfigID through out, and that ID is the key for the update and the delete.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPBOMDoorStructConfig
    {
        void WPBOMDoorStructConfig_Insert(DALExecuteArgs args, out t_BigID BOMDoorStructConfigID, t_ID BOMDoorStructType, t_BigID DoorStructSeriesID, t_Status StructCategoryType, t_ID DetailIndex, t_Image BOMDoorStructImage);

        void WPBOMDoorStructConfig_Update(DALExecuteArgs args, t_BigID BOMDoorStructConfigID, t_ID BOMDoorStructType, t_BigID DoorStructSeriesID, t_Status StructCategoryType, t_ID DetailIndex, t_Image BOMDoorStructImage);

        void WPBOMDoorStructConfig_Delete(DALExecuteArgs args, t_BigID BOMDoorStructConfigID);
    }
}
