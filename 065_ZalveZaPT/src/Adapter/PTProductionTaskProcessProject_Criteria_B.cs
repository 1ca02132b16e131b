/*
 * After the base criteria panel builds its editors, stores the RouteNCodeID editor as a TSEditor
 * in the field of the same name.
 */
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.PT.Adapter
{
	public partial class PTProductionTaskProcessProject_Criteria : ItemAttribQueryPage_Criteria
	{
        protected override void OnEditorCreated()
        { 
            #region 编辑器对象初始化
            base.OnEditorCreated();
			//编辑器对象初始化
			this.RouteNCodeID = (TSEditor)this.GetEditor("RouteNCodeID");
			
            #endregion
        }
    }
}
