/*
 * When the toolbar is built, hides the btnLinkageMakeKnown item if it exists and keeps a reference
 * to it in a field.
 */
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Controls;
using FastReport.DevComponents.DotNetBar;



namespace ZalveZa.PT.Adapter
{
	public partial class PTProductionTaskProcessProject_Button : AdapterButtonToolStripPerm
	{
        protected override void OnButtonCreated()
        {
            #region 编辑器对象初始化
            base.OnButtonCreated();
            // Base creation runs first so the item can be found. If the item is absent, the field
            // is set to null.
            if (this.GetFastButtonItem("btnLinkageMakeKnown") != null)  this.GetFastButtonItem("btnLinkageMakeKnown").Visible = false;
			//编辑器对象初始化
			this.btnLinkageMakeKnown = (ButtonItem)this.GetFastButtonItem("btnLinkageMakeKnown");
			#endregion
        }
     }
}
