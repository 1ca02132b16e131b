/*
 * Data-access contract for extra unit program settings: a screen flag, two images and a fold type.
 * Insert returns no key, while Update and Delete work by a separate UnitProgramMoreID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgramMore
    {
        void Insert(DALExecuteArgs args, t_BigID UnitProgramID, t_Bool IsContainScreen, t_Image DoorUnitImg, t_Image DoorOverViewkImg, t_Status DoorFoldType);
        void Update(DALExecuteArgs args, t_BigID UnitProgramMoreID, t_BigID UnitProgramID, t_Bool IsContainScreen, t_Image DoorUnitImg, t_Image DoorOverViewkImg, t_Status DoorFoldType);
        void Delete(DALExecuteArgs args, t_BigID UnitProgramMoreID);
    }
}
