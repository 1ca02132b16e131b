/*
 * Presentation query whose perform-query override does nothing.
 */
namespace ZalveZa.WP.Presentation
{
	using CYSAREX.DWPUB.Contants.Common;
	using ZalveZa.Presentation;

	public partial class WPFittingPackageVariableItem_Query : PresentationQuery
	{
		/// <summary>
		/// The base implementation is not called, so its query behaviour is skipped.
		/// </summary>
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			
		}
	}
}
