/*
 * Board selection uses this advanced-search page, which adds no behaviour of its own and only
 * names the types its query base works with: BDBoardDetail_Query for the query presentation and
 * BDBoardDetail_Result for the result adapter. It owns only a component container, which
 * InitializeComponent creates and Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.MaterialConfig
{
	/// <summary>
	/// 板材选择-板材选择-高级搜索选项
	/// </summary>
    public partial class BDBoardDetail_q : UIQueryPerm
	{
		#region 成员
		private IContainer components = null;
		#endregion

		#region 构造器
		#endregion

		#region 逻辑方法
		/// <summary>
        /// 返回当前界面打开查询时加载的presentation逻辑类。 
		/// </summary>
		protected override  Type PresentationQueryType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
                return typeof(ZalveZa.SM.Presentation.BDBoardDetail_Query);
			}
		}

		/// <summary>
        /// 返回当前界面加载查询的逻辑类。 
		/// </summary>
		protected override Type AdapterResultType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
                return typeof(ZalveZa.SM.Adapter.BDBoardDetail_Result);
			}
		}

		#endregion

		#region 数据过滤方法
		#endregion

		#region 级联事件
		#endregion

		#region 私有方法
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		#region Dispose
		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; the null check covers a
            // page disposed before InitializeComponent created the container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base page is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }
	}
}
