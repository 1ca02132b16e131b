namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// The codes of BLLBDNCodeTreeView's requests (its file names them DALExecuteArgs.SPType; their short
    /// names Insert/Update/Delete stand in SPType with other codes). The client shows 1000300 (tree of a
    /// class), 1000301-1000304, 1000305 (to a region), 1000309 (to a parent node), 1000310 (class only),
    /// 1000312 (to a canning type); the rest of BD's AssemblyStart's codes for the class go in case order.
    /// </summary>
    public enum NCodeTreeViewSPType
    {
        GetNCodeRegionLevel = 1000300,
        Insert = 1000301,
        Update = 1000302,
        Delete = 1000303,
        ExistsItem = 1000304,
        Transfer = 1000305,
        Transfer4Node = 1000309,
        GetNCodeItemID4NoExistsItem = 1000310,
        Transfer4CanningType = 1000312,
        BLLBDNCodeTreeView_UpdateWindowLevel = 1000315,
        BLLBDNCodeTreeView_InsertWindowLevel = 1000316,
        BLLBDNCodeTreeView_DeleteWindowLevel = 1000317,
        BLLBDNCodeTreeView_UpdateParentWindowLevel = 1000318,
        BLLBDNCodeTreeView_UpdateWindowParentLevel = 1000319,
        BLLBDNCodeTreeView_BacthUpdateWindowParentLevel = 1000320,
        BatchTransfer4Node = 1000321,
        BLLBDNCodeTreeView_UpdateForbiddenToNetOrder = 1000322,
    }
}
