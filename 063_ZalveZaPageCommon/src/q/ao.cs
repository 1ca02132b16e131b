/*
 * Turns a page request into a page object. hfo reads the page type and parameters from a
 * GetPageEventArgs passed as object, and for types 301 to 307 stores a new page built from those
 * parameters as the event's result. The constructor runs runtime setup first, then passes the new
 * instance to hfv.
 */
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;

namespace q
{
    partial class ao
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void hfo(object e) {
			int id = GetPageType(e);
			// Types outside 301 to 400 return at once; a type such as 308 passes this check but
			// matches no case, so the result is left unchanged.
			if (id < 301 || id > 400)
				return;
			switch (id) {
		case 306:
			// Every case casts PageParams to StringDict, so parameters of any other type throw
			// InvalidCastException.
			SetPageResult(e, new UIQueryFast((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
		case 302:
			SetPageResult(e, new ItemAttribRefSource_q((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
		case 301:
			SetPageResult(e, new LimitPrice_q((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
		case 307:
			SetPageResult(e, new UIQueryPromptReturn((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
		case 305:
			SetPageResult(e, new CommonRefSource_q((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
		case 304:
			SetPageResult(e, new ImagePage_d((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
		case 303:
			SetPageResult(e, new ItemAttribQuery_q((ZalveZa.BaseType.StringDict)GetPageParams(e)));
			break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ao() {
			InitializeRuntime();
			hfv(this);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetPageType(object e) { return ((GetPageEventArgs)e).PageType; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPageParams(object e) { return ((GetPageEventArgs)e).PageParams; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPageResult(object e, object o) { ((GetPageEventArgs)e).PageResult = (ZalveZa.IUI.IPageApp)o; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime() { t.aw.ixj();
		}
    }
}
