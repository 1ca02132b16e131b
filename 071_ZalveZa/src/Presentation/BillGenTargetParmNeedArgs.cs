/*
 * Bundles what is needed to open a target page: page type, business object ID, red bill type, BD
 * bill class ID and a StringDict of page parameters. Page type, object ID and the dictionary can
 * be changed after construction. Red bill type and BD bill class ID are fixed once the object is
 * built. Parms returns the same dictionary object as PageParms.
 */
using ZalveZa.BaseType;

namespace ZalveZa.Presentation
{
	using System.Runtime.CompilerServices;

	public class BillGenTargetParmNeedArgs
	{
		private int __targetPageType;

		private int __targetBizObjID;

		private StringDict __pageParms;

		private int __targetRedBillType;

		private int __targetBDBillClassID;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BillGenTargetParmNeedArgs(int iTargetPageType, int iTargetBizObjID, StringDict dictParms, int iTargetRedBillType, int iTargetBDBillClassID)
		{
			__targetBizObjID = iTargetBizObjID;
			__targetPageType = iTargetPageType;
			__pageParms = dictParms;
			__targetRedBillType = iTargetRedBillType;
			__targetBDBillClassID = iTargetBDBillClassID;
			// A null dictParms is replaced by an empty StringDict, so callers can add entries
			// right after construction without a null check. The PageParms setter skips this step
			// and can still store null.
			if(__pageParms == null)
			{
				__pageParms = new StringDict();
			}
		}
		
		public int TargetPageType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __targetPageType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__targetPageType = value;
			}
		}
		
		public int TargetBizObjID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __targetBizObjID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__targetBizObjID = value;
			}
		}
		
		/// <summary>
		/// There is no setter, so this value and TargetBDBillClassID stay as the constructor set
		/// them.
		/// </summary>
		public int TargetRedBillType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __targetRedBillType;
			}
		}
		
		public int TargetBDBillClassID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __targetBDBillClassID;
			}
		}
		
		public StringDict PageParms
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return __pageParms;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				__pageParms = value;
			}
		}
		// The names the other version of the framework (the adapters, the edit presentation) reads these by.
		public StringDict Parms { get { return this.PageParms; } }
	}
}
