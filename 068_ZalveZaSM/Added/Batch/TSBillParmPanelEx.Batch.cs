using System;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.Helper;

namespace ZalveZa.SM.ParmModule
{
    // SM's pages joined to CM's parameter panel (where a class stands twice, one copy is built) call
    // GetParmValues2Dataview, which only SM's pending copy (TSBillParmPanelEx.9) holds: the same reading.
    public static class TSBillParmPanelExBatch
    {
        /// <summary>
        /// 获取这个参数写到DataView格式中
        /// </summary>
        public static DataView GetParmValues2Dataview(this ZalveZa.CM.ParmModule.TSBillParmPanelEx panel)
        {
            try
            {
                // This reads the saved values of the bill, not the current editor contents. On
                // failure the exception is shown and an empty view is returned.
                return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55201, "\r\nBOMParmName,BOMDoorParmValue", "BOMHeaderID=" + panel.mPageParam["BOMHeaderID"]);
            }
            catch (Exception e)
            {
                WinFunction.DealWithError(e);
                return new DataView();
            }
        }
    }
}
