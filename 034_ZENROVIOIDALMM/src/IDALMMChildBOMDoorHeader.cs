using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALMM
{
    /// <summary>The data access of MMChildBOMDoorHeader, as the BLL calls it (written from DALMMChildBOMDoorHeader and its callers).</summary>
    public interface IDALMMChildBOMDoorHeader
    {
        void Insert(DALExecuteArgs args, out t_BigID ChildBOMDoorHeaderID, t_nDesc ChildBOMDoorHeaderName, t_BigID MaterialID);
        void Update(DALExecuteArgs args, t_BigID ChildBOMDoorHeaderID, t_nDesc ChildBOMDoorHeaderName);
        void Delete(DALExecuteArgs args, t_BigID ChildBOMDoorHeaderID);
    }
}
