/*
 * Holds the page's shared state and its hooks into the UIQuery base: the enabled-type lookup, the
 * comma-joined selection string, the node index used while building the tree, and the post-save
 * flag exposed as OBJCT_CATGRY.
 */
namespace ZalveZa.SBBase
{
    using System.Collections.Generic;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;
    using System.Windows.Forms;

    using ZalveZa.Styles;

    /// <summary>
    /// 类名：SBConfigMeterial_d
    /// 描述：物料编码设置界面
    /// </summary>
    public partial class SBConfigMeterial_d : UIQuery
    {
        /// <summary>
        /// 启用的物料类型
        /// </summary>
        private Dictionary<string, bool> _dicMaterialEnable;
        /// <summary>
        /// Set by SubmitData4PutMeterialConfig: 1 when the saved selection was non-empty, otherwise
        /// 0.
        /// </summary>
        private int _iTree_OBJCT_CATGRY = 0;
        private string _strSelect = "";

        /// <summary>
        /// 物料编码,最原始的嵌套地图
        /// </summary>
        Dictionary<long, TreeNode> mdictNodes = new Dictionary<long, TreeNode>();
        
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            this.erpToolStrip1.BackColor = CustomStyle.ColorAppBack;
        }

        /// <summary>
        /// 保存后是否有选中的物料编码
        /// </summary>
        internal int OBJCT_CATGRY
        {
            get
            {
                return _iTree_OBJCT_CATGRY;
            }
            set
            {
                _iTree_OBJCT_CATGRY = value;
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // Signals that the page is ready only after the base class has finished its own
            // pre-show work.
            this.OnPageReady(e);
        }
    }
}
