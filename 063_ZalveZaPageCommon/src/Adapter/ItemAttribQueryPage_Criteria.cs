/*
 * Defines the query-input side of the item attribute query page as a criteria grid adapter that
 * adds no behaviour of its own and passes its creator arguments unchanged to AdapterCriteriaGrid.
 */
namespace ZalveZa.PageCommon.Adapter
{
    #region using

	using System.Windows.Forms;
	using ZalveZa.BaseType;
	using CYSAREX.Data.Contants;
	using ZalveZa.Adapter;
	using ZalveZa.Data;
	using ZalveZa.UIControl;
	using ZalveZa.UIBase;
	using ZalveZa.Helper;
	using ZalveZa.PageParent.Pages.PBWindowsForm;
	
    #endregion

    /// <summary> 项目属性查询Page的查询界面 </summary>
    public class ItemAttribQueryPage_Criteria : ZalveZa.Adapter.AdapterCriteriaGrid
    {
        public ItemAttribQueryPage_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }


    }
}
