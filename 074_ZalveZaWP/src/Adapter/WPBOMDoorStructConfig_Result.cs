/*
 * Declares part of a partial result grid deriving from AdapterResultGrid. Both click handlers and
 * the multi-input override have empty bodies, so none of them acts on the grid.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 拆单结果
    /// </summary>
    public partial class WPBOMDoorStructConfig_Result : AdapterResultGrid
    {
        private void MenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ToolStripMenuItemBOMExplosion_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Does not call the base method, so any handling the base class does for multi-input reads
        /// is skipped for this grid.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
        }
    }
}
