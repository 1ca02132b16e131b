// What SM's parameter-group query BDParmGroup_Query uses and no file declares, from its use: the tree it clears on
// refresh (its result's tree), and the page codes and business objects it opens, named as CM's copy of the query
// opens them by number (30014 "all parameters" on object 10033, 30012 a group's parameters on 10032, 30013 the
// group's header on 10031).
using System.Windows.Forms;

namespace ZalveZa.SM.Presentation
{
    public partial class BDParmGroup_Query
    {
        private TreeView tvData
        {
            get { return ParmGroupResult == null ? null : ParmGroupResult.TVData; }
        }
    }

    internal enum enumAppMenuItem
    {
        ParmGroupManage_Detail_AddHardwareSplit = 30012,
        ParmGroupManage_Detail_MenuOpen = 30013,
        ParmGroupManage_Detail_AddHardwareAll = 30014,
    }

    internal enum enumClassType
    {
        ParmGroup = 10031,
        HardwareBOMSplit = 10032,
        HardwareBOMAll = 10033,
    }
}
