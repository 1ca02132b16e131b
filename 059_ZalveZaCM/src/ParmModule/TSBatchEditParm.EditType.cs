// The batch edits TSBatchEditParm does (its edit types 0-3), named as the bill parameter panel opens them.
using ZalveZa.BaseType;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSBatchEditParm
    {
        public enum BatchEditType
        {
            EditParmFormula = 0,
            EditPosition = 1,
            EditValueLimit = 2,
            ResetBillParm = 3
        }

        public TSBatchEditParm(StringDict PageParm, BatchEditType editType)
            : this(PageParm, (int)editType)
        {
        }
    }
}
