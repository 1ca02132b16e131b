/*
 * A result-grid adapter that hands the supplied extended data grid to its base result-grid adapter
 * and adds no behaviour of its own.
 */
using ZalveZa.Helper;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public class FinishProduct_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        public FinishProduct_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 以下数据为生成器生成初始化代码，不允许编辑

        #endregion
    }
}
