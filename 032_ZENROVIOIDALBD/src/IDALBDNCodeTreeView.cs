/*
 * Declares the data-access contract for code items shown as a tree within a class. Insert hands
 * back both an ID and a code through out parameters. The remaining members read nodes, their
 * children or level data as DataTables, move items under another node, region or type, and update
 * flags for sets of items.
 */
using CYSAREX.DWPUB.Contants;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDNCodeTreeView
    {
        /// <summary>
        /// APP_PermissionData is a plain bool, unlike the wrapped t_Bool used elsewhere.
        /// </summary>
        DataTable GetNCodeRegionLevel(DALExecuteArgs args, t_ID NCodeClassID,bool APP_PermissionData);
        /// <summary>
        /// Returns t_Bool rather than bool, unlike other existence checks in this namespace.
        /// </summary>
        t_Bool ExistsNCodeName(DALExecuteArgs args, t_ID NCodeClassID, t_nDesc NCodeName, t_BigID NCodeItemID);
        /// <summary>
        /// Takes NCode in and returns NCodeReturn separately, so callers should read the returned
        /// code, not the one they passed.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, out t_NumCode NCodeReturn, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf);
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID);
        /// <summary>
        /// Three move variants: by region with class ID, by type without class ID, and under a
        /// parent node with class ID.
        /// </summary>
        void Transfer(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID RegionNCodeID);
        void Transfer4CanningType(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID CanningTypeNCodeID);
        void Transfer4Node(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID ParentNCodeItemID);
        t_Bool ExistsItem(DALExecuteArgs args, t_ID NCodeClassID, t_BigID NCodeItemID);
        DataTable GetNCodeItemID4NoExistsItem(DALExecuteArgs args, t_ID NCodeClassID);
        DataTable GetTreeNodeInfo(DALExecuteArgs args, t_BigID NCodeItemID);
        DataTable GetTreeNodeChildren(DALExecuteArgs args, t_BigID NCodeItemID);
        DataTable DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID);
        void DALBDNCodeTreeView_UpdateMMItemCategory(DALExecuteArgs args,t_BigID NCodeItemID, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_Status ItemCategoryStatus);
        /// <summary>
        /// The series IDs come in as one t_nText value.
        /// </summary>
        DataTable DALBDNCodeTreeView_GetNCodeItemIDByFactorySeriesID(DALExecuteArgs args, t_nText FactorySeriesIDs);
        /// <summary>
        /// Item IDs come in as one t_nDesc value, and the same flag is set for every item it names.
        /// </summary>
        void DALBDNCodeTreeView_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_nDesc NCodeItemIDs, t_Bool ForbiddenToNetOrder);
    }
}
