using ZalveZa.Presentation;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.PERef;
using ZalveZa.Constants;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 生产过滤条件模式
    /// </summary>
    public enum PriductionFilterCtrlType
    {
        /// <summary>
        /// The numbers are fixed explicitly; keep them unchanged if a mode is stored or passed by
        /// its integer value rather than by its name.
        /// </summary>
        ProductionTask = 0,
        ProductionTaskWorkProcess = 1,
        InvoiceProductionProject = 2,
        // The process-project pages' modes (PTProductionTaskProcessProject, PTProductProcessProjectNew):
        // the filter has no mode-specific row or criterion for them, only its common ones.
        None = 3,
        MPS = 4,
    }
}
