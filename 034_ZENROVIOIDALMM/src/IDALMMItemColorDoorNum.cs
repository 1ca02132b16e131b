/*
 * Declares insert, update and delete of door-number quantities keyed by material series and
 * ItemAttrib4. Insert returns the new id through out, and Update and Delete use that id.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMItemColorDoorNum
    {
        void Insert(DALExecuteArgs args, out t_BigID MMItemColorDoorNumID, t_BigID MeterialSeriesNCodeID, t_nDesc ItemAttrib4, t_Qty DoorNumQty);

        void Update(DALExecuteArgs args, t_BigID MMItemColorDoorNumID, t_BigID MeterialSeriesNCodeID, t_nDesc ItemAttrib4, t_Qty DoorNumQty);

        void Delete(DALExecuteArgs args, t_BigID MMItemColorDoorNumID);
    }
}
