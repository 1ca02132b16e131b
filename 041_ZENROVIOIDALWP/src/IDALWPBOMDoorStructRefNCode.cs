/*
 * Declares maintenance of the link between a door structure type and an item code. Every member
 * except GetAll is keyed by BOMDoorStructType alone, so each type carries one BOMDoorStructNCodeID
 * in these calls.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPBOMDoorStructRefNCode
    {
        void WPBOMDoorStructRefNCode_Insert(DALExecuteArgs args, t_ID BOMDoorStructType, t_BigID BOMDoorStructNCodeID);

        void WPBOMDoorStructRefNCode_Update(DALExecuteArgs args, t_ID BOMDoorStructType, t_BigID BOMDoorStructNCodeID);

        void WPBOMDoorStructRefNCode_Delete(DALExecuteArgs args, t_ID BOMDoorStructType);

        DataTable WPBOMDoorStructRefNCode_Get(DALExecuteArgs args, t_ID BOMDoorStructType);

        DataTable WPBOMDoorStructRefNCode_GetAll(DALExecuteArgs args);
    }
}
