#pragma warning disable 1591

namespace ZalveZa.SBBase.Presentation
{
	
	
	/// <summary>
	/// Operator query page; adds no actions of its own.
	/// </summary>
	public partial class User_Query : ZalveZa.Presentation.PresentationQuery
	{
		/// <summary>
		/// 自定义按钮的动作
		/// </summary>
		/// <param name="strAction">动作名: btnXXXX</param>
		/// <returns>无返回值</returns>
		protected override void CustomAction(string strAction)
		{// 调用自定义方法
			base.CustomAction(strAction);
		}
	}// END OF PresentationQuery
}

#pragma warning restore 1591
