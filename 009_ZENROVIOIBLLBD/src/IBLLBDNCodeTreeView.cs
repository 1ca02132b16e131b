/*
 * Declares tree operations on coded items within an NCodeClassID: insert, rename, delete, moves
 * between parents or groups, existence checks, and node or child lookups returned as DataTable.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLBD
{
    public interface IBLLBDNCodeTreeView
    {
        void GetNCodeRegionLevel(DALExecuteArgs args, t_ID NCodeClassID);
        /// <summary>
        /// Unlike IBLLBDNCode.Insert, NCode is input only here, and the stored code comes back
        /// separately as NCodeReturn.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, out t_NumCode NCodeReturn, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf);
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID);
        /// <summary>
        /// The three Transfer members move a node under a region, a canning type or a new parent;
        /// only Transfer4CanningType omits NCodeClassID.
        /// </summary>
        void Transfer(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID RegionNCodeID);
        void Transfer4CanningType(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID CanningTypeNCodeID);
        void Transfer4Node(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID ParentNCodeItemID);
        /// <summary>
        /// Reports existence through an out flag rather than throwing or returning a value.
        /// </summary>
        void ExistsItem(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, out t_Bool bExists);
        void GetNCodeItemID4NoExistsItem(DALExecuteArgs args, t_ID NCodeClassID);
        DataTable GetTreeNodeInfo(DALExecuteArgs args, t_BigID NCodeItemID);
        /// <summary>
        /// Returns the direct children of one node, next to GetTreeNodeInfo for the node itself.
        /// </summary>
        DataTable GetTreeNodeChildren(DALExecuteArgs args, t_BigID NCodeItemID);
    }
}
