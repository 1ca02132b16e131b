/*
 * Defines a class that has no members, so there is nothing on it to call.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public class IDALMMBOMDoorHeader
    {

    }
}
