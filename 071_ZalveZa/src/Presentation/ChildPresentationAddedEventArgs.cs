/*
 * Event data naming the child PresentationQuery that was added. The constructor sets it once and
 * it is read-only afterwards.
 */
namespace ZalveZa.Presentation
{
	using System.Runtime.CompilerServices;

	public class ChildPresentationAddedEventArgs
	{
		/// <summary>
		/// Stored as given; the constructor does not check for null.
		/// </summary>
		private PresentationQuery __childPresentation;

		public PresentationQuery ChildPresentation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __childPresentation;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChildPresentationAddedEventArgs(PresentationQuery childPresentation)
		{
			__childPresentation = childPresentation;
		}
	}
}
