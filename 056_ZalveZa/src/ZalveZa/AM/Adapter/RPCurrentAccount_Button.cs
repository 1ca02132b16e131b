/*
 * Toolbar button adapter with no members of its own; its constructor only passes the tool strip to
 * the AdapterButtonToolStripPerm base.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using CYSAREX.Framework.Adapter.PublicDefine;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.AM.Adapter
{
    public class RPCurrentAccount_Button : AdapterButtonToolStripPerm
    {
        public RPCurrentAccount_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
    }
}
