/*
 * Declares storage for an item's drawing data keyed by ItemNCodeID: a full save with dimensions,
 * flags, heights and a placement image, a delete, and a save of the drawing bytes alone.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    public interface IDALMMItemDXF
    {
        void MMItemDXF_Save(DALExecuteArgs args, t_BigID SessionID, t_BigID ItemNCodeID, t_Image ItemFileDxf, t_Qty MeterialHeight, t_Qty MeterialWidth, t_Qty CavityWidth, t_Bool IsNeedCutDevice, t_Status OptimizeViewType, t_Image PlaceImage, t_Float ProduceAHeight, t_Float ProduceBHeight, t_Float ProduceCHeight, t_Float ProduceDHeight);

        void MMItemDXF_Delete(DALExecuteArgs args, t_BigID ItemNCodeID);

        void MMItemDXF_SaveDxf(DALExecuteArgs args, t_BigID SessionID, t_BigID ItemNCodeID, t_Image ItemFileDxf);
    }
}
