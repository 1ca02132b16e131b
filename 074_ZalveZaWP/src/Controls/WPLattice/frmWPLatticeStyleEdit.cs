/*
 * Opens a page for editing a lattice style and draws the shape picked by the "matUIKey" page
 * parameter. OnLoad reads that key and refreshes the shape. A zero key draws the view's items and
 * fits the zoom, and any other key draws the shape for that key. Changing the lattice type
 * refreshes the style list.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.DoorDesign;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Controls.WPLattice
{
	/// <summary>
	/// 装饰条款式编辑
	/// </summary>
	public partial class frmWPLatticeStyleEdit : UIPageBase
	{
	#region 构造函数
		/// <summary>
		/// 装饰条款式编辑
		/// </summary>
		/// <param name="pageParms"></param>
		public frmWPLatticeStyleEdit(StringDict pageParms)
			: base(pageParms)
		{
			//Init InitializeComponent
			InitializeComponent();
		}
	#endregion
	#region 页面事件
		public override void PreShowPage()
		{
			// The current theme's "UCBackColor" replaces the fixed colors set in
			// InitializeComponent.
			fgItem.BackColor = SkinUtil.Instance().CurrentTheme.GetColor("UCBackColor");
			this.plStyle.BackColor =  SkinUtil.Instance().CurrentTheme.GetColor("UCBackColor");
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.m_PageParms.ContainsKey("matUIKey"))
			{
				// Convert.ToInt64 throws on text that isn't a whole number, so the load stops
				// before anything is drawn.
				m_matUIKey = Convert.ToInt64(this.m_PageParms["matUIKey"]);
				RefreshShape();
				if (m_matUIKey == 0)
				{
					// With a key of 0 nothing is drawn unless a view interface is set.
					if (m_viewInterface != null)
					{
						m_viewInterface.DrawItems(false, false);
						m_viewInterface.ZoomFit();
					}
				}
				else
				{
					drawShapByMatUIKey(m_matUIKey);
				}
			}
		}
		
		//刷新页面的shape
		private void RefreshShape()
		{

		}
		
		void btnSave_Click(object sender, EventArgs g)
		{
			
		}
		
		void btnCloseForm_Click(object sender, EventArgs e)
		{
			this.ClosePage();
		}
		
		void LabCombinAccessoryPatternCodeClick(object sender, EventArgs e)
		{
			
		}
		
		void LabCombinAccessoryInnerGuigeClick(object sender, EventArgs e)
		{
			
		}
		
		void LabCombinAccessoryNameClick(object sender, EventArgs e)
		{
			
		}
		
		void UC2DStyleLoad(object sender, EventArgs e)
		{
			
		}
		
		void CmbLatticeTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshStyleList();
		}
		
		//格栅类型修改后，不同的类型对应不同的款式数据，刷新款式列表
		private void RefreshStyleList()
		{
			
		}
		#endregion
		#region 私有函数
		
		/// <summary>
		/// 通过物料UI主键匹配款式和格栅类型
		/// </summary>
		private DataTable GetStyleTable()
		{
			return null;
		}
		
		#endregion
	}
}
