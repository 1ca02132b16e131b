/*
 * Groups the header, item and detail DataTables that are passed together to a price calculation
 * call.
 */
using System.Data;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 订单计算，调用算价接口时，需要的参数列表。
    /// </summary>
    public class GetPriceParm4WinCalArgs
    {
        public DataTable mdtWinCal_Header;
        public DataTable mdtWinCal_Item;
        public DataTable mdtWinCal_Detail;
    }
}
