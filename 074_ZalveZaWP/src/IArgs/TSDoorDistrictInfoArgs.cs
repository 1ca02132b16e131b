/*
 * Hands a district-information DataTable to handlers through a public field, which any handler can
 * also replace.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSDoorDistrictInfoArgs
    {
        public DataTable mdtDistrictInfo;
        public TSDoorDistrictInfoArgs(DataTable dtDistrictInfo)
        {
            mdtDistrictInfo = dtDistrictInfo;
        }
    }
}
