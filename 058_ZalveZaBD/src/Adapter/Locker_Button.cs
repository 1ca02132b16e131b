/*
 * After the base class creates its permission-aware buttons, adds one more drop-down button to the
 * end of the command strip, obtained from VideoHelper with the number 1503.
 */
using System.Windows.Forms;
using ZalveZa.ERPForm;
using ZalveZa.UIControl;
using ZENROVIO.Base;
using ZENROVIO.Model;
using ZENROVIO.Command;
using ZENROVIO.SqlLoader;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.Controls;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// 带权限的基本按钮接口
    /// </summary>
    public partial class Locker_Button:AdapterButtonToolStripPerm
    {
        public Locker_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
        #region 基础方法

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // The cast throws InvalidCastException if the helper returns any other item type.
            ERPToolStripDropDownButton locker = (ERPToolStripDropDownButton)VideoHelper.GetHelperButton(1503);
            this.tsCommand.Items.Add(locker);
        }
        
        #endregion
    }
}
