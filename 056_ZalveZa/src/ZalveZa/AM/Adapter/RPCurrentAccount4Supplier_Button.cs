/*
 * Toolbar button adapter for the supplier variant, with no members of its own; its constructor
 * hands the tool strip to AdapterButtonToolStripPerm.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using CYSAREX.Framework.Adapter.PublicDefine;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.AM.Adapter
{
    public class RPCurrentAccount4Supplier_Button : AdapterButtonToolStripPerm
    {
        public RPCurrentAccount4Supplier_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
    }
}
