/*
 * Wraps a TSDataGridViewExt grid in the AdapterResultGrid base and exposes the base's Detail view
 * as a DataView. Its cell handlers and column-built hook have empty bodies, so grid behaviour
 * comes only from the base.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Dict;
using ZalveZa.Sql;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.PERef;
using CYSAREX.Client.Adapter;
using System.Data;
using CYSAREX.Client.APIRef;
using CYSAREX.Client.Item.Detail;
using CYSAREX.Common.Contants;
using ZalveZa.UIBase.Forms;
using ZalveZa.PageCommon.Code;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 工厂结构详细信息
    /// </summary>
    public partial class WPFactorySeriesStructDetail_Result : AdapterResultGrid
    {
        /// <summary>
        /// The grid reaches the base constructor before InitializeComponent runs, so the base
        /// already holds it during designer setup.
        /// </summary>
        public WPFactorySeriesStructDetail_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            InitializeComponent();
        }


        #region 设置赋值

        void CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
        }

        void CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
        }

        void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        void CellValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// Because base is never called here, any base column-built logic is skipped.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            
        }
        #endregion

        /// <summary>
        /// Returns the inherited Detail property unchanged, so other code can read the grid's
        /// detail rows.
        /// </summary>
        public DataView GetDetail()
        {
            return Detail;
        }
    }
}
