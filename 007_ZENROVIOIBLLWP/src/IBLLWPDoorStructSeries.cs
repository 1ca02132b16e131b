/*
 * Declares one operation that takes execution arguments and a door-structure series ID and returns
 * nothing.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗结构系列
    /// </summary>
    public interface IBLLWPDoorStructSeries
    {
        void ChangeWPDoorStructVersion(DALExecuteArgs args, t_BigID DoorStructSeriesID);
    }
}
