/*
 * Binds the btnAuthorize, btnAllSelect, btnAllClear and btnClose fields to the tool-strip buttons
 * of those names after the base creation step has run.
 */
using ZalveZa.Adapter;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.SBBase.Presentation;
using System.Windows.Forms;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 查询列表元数据Button
    /// </summary>
    public partial class PermissionQuery_Button : AdapterButtonToolStrip
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            btnAuthorize = GetButton("btnAuthorize");
            btnAllSelect = GetButton("btnAllSelect");
            btnAllClear = GetButton("btnAllClear");
            btnClose = GetButton("btnClose");
        }
    }
}
