// SBConfigMeterial_Result's constructors and fields, lost with its designer piece: the form the framework creates
// it in, and the one its page (SBConfigMeterial_q) creates it with: the page's material tree, filled here from the
// configured materials (select type 245400) and the non-leaf material codes; a tick on the tree runs its handler.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.SBBase.Adapter
{
    partial class SBConfigMeterial_Result
    {
        private TreeView tvOwnNCode;
        private ZalveZa.SBBase.SBConfigMeterial_q mConfigQuery;
        private Dictionary<long, TreeNode> mdictNodes = new Dictionary<long, TreeNode>();
        private Dictionary<string, bool> mdictWantedItem = new Dictionary<string, bool>();

        public SBConfigMeterial_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        public SBConfigMeterial_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, TreeView tvOwnNCode, ZalveZa.SBBase.SBConfigMeterial_q configQuery)
            : base(dataGrid)
        {
            this.tvOwnNCode = tvOwnNCode;
            this.mConfigQuery = configQuery;
            this.mdictWantedItem = GetArrayWantedItemByWebSvce();
            InitialTreeView();
            this.tvOwnNCode.AfterCheck += new TreeViewEventHandler(tvOwnNCode_AfterCheck);
        }
    }
}
