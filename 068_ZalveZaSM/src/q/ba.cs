/*
 * Presents an owner's tab pages as a list-like collection that can be added to, inserted into,
 * removed from and searched by reference or by name key. Changes go to the owner through static
 * helpers that cast it back to p.ay and call its methods. Reads, meaning Count, both indexers and
 * enumeration, go straight to the list returned by the owner's afx(). Every key lookup passes
 * through FindIndexOfKey to the virtual IndexOfKey, which compares page names case-insensitively
 * and returns the first match.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace q;

internal partial class ba : IEnumerable
{
	/// <summary>
	/// IndexOfKey sets this to the index of its latest match, or to -1 when a scan misses; it
	/// starts at -1.
	/// </summary>
	private int lastAccessedIndex;

	/// <summary>
	/// Held as object and cast to p.ay at each use.
	/// </summary>
	private object owner;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ba(p.ay owner)
	{
		InitializeRuntime();
		lastAccessedIndex = -1;
		alb(this);
		// A null owner throws only after InitializeRuntime and alb have already run.
		if (owner == null)
		{
			throw new ArgumentNullException("owner");
		}
		this.owner = owner;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(string text)
	{
		TabPage tabPage = new TabPage();
		SetText(tabPage, text);
		Add(tabPage);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(TabPage value)
	{
		// Null is rejected here before it reaches the owner, whereas Insert does no such check and
		// passes the page on as given.
		if (value != null)
		{
			AddToOwner(owner, value);
			return;
		}
		throw new ArgumentNullException("value");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(string key, string text)
	{
		TabPage tabPage = new TabPage();
		SetName(tabPage, key);
		SetText(tabPage, text);
		Add(tabPage);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool Contains(TabPage value)
	{
		if (value != null)
		{
			// Matching is by reference, so a different page with the same name and text gives
			// false.
			return IndexOf(value) != -1;
		}
		throw new ArgumentNullException("value");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ContainsKey(string key)
	{
		return IsValidIndex(FindIndexOfKey(this, key));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int IndexOf(TabPage value)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		for (int num = 0; num < Count; num++)
		{
			// Both casts to object force a reference comparison rather than any overloaded
			// equality.
			if ((object)this[num] == (object)value)
			{
				return num;
			}
		}
		return -1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual int IndexOfKey(string key)
	{
		// A null or empty key returns -1 without scanning and leaves lastAccessedIndex unchanged.
		if (IsNullOrEmptyText(key))
		{
			return -1;
		}
		for (int num = 0; num < Count; num++)
		{
			// Case is ignored and the first match wins: with pages named "Main" at 1 and "main" at
			// 3, the key "MAIN" gives 1.
			if (CompareText(GetName(this[num]), key, ignoreCase: true) == 0)
			{
				lastAccessedIndex = num;
				return num;
			}
		}
		lastAccessedIndex = -1;
		return -1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Insert(int index, string text)
	{
		TabPage tabPage = new TabPage();
		SetText(tabPage, text);
		Insert(index, tabPage);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Insert(int index, TabPage page)
	{
		InsertIntoOwner(owner, index, page);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Insert(int index, string key, string text)
	{
		TabPage tabPage = new TabPage();
		SetName(tabPage, key);
		SetText(tabPage, text);
		Insert(index, tabPage);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsValidIndex(int index)
	{
		// This screens out the -1 that IndexOfKey returns on a miss; with Count 3, only 0 through
		// 2 pass.
		return index >= 0 && index < Count;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Remove(TabPage value)
	{
		if (value != null)
		{
			RemoveFromOwner(owner, value);
			return;
		}
		throw new ArgumentNullException("value");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveAt(int index)
	{
		RemoveAtOwner(owner, index);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveByKey(string key)
	{
		// An unknown key does nothing, while Remove throws on a null page.
		int index = FindIndexOfKey(this, key);
		if (!IsValidIndex(index))
		{
			return;
		}
		RemoveAt(index);
	}

	[Browsable(false)]
	public int Count
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Each read fetches the owner's afx() again and casts it to List<TabPage>, so another
			// type would throw InvalidCastException.
			return GetCount(((p.ay)owner).afx());
		}
	}

	public TabPage this[int index]
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// There is no range check, so an out-of-range index throws from the underlying list.
			return ((p.ay)owner).afx()[index];
		}
	}

	public TabPage this[string key]
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// A missing or empty key yields null instead of throwing.
			if (IsNullOrEmptyText(key))
			{
				return null;
			}
			int index = FindIndexOfKey(this, key);
			if (!IsValidIndex(index))
			{
				return null;
			}
			return this[index];
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator GetEnumerator()
	{
		// This enumerates the live list, so adding or removing pages during a foreach makes the
		// list's enumerator throw.
		return ((p.ay)owner).afx().GetEnumerator();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeRuntime()
	{
		aj.cv.azil();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetText(object control, object text)
	{
		((Control)control).Text = (string)text;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddToOwner(object owner, object page)
	{
		((p.ay)owner).agi((TabPage)page);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetName(object control, object name)
	{
		((Control)control).Name = (string)name;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int FindIndexOfKey(object collection, object key)
	{
		// Calling the virtual IndexOfKey means an override also changes ContainsKey, RemoveByKey
		// and the string indexer.
		return ((ba)collection).IndexOfKey((string)key);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsNullOrEmptyText(object text)
	{
		return string.IsNullOrEmpty((string)text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetName(object control)
	{
		return ((Control)control).Name;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int CompareText(object first, object second, bool ignoreCase)
	{
		// string.Compare with ignoreCase uses the current culture's rules.
		return string.Compare((string)first, (string)second, ignoreCase);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InsertIntoOwner(object owner, int index, object page)
	{
		((p.ay)owner).agh(index, (TabPage)page);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void RemoveFromOwner(object owner, object page)
	{
		((p.ay)owner).agj((TabPage)page);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void RemoveAtOwner(object owner, int index)
	{
		((p.ay)owner).agk(index);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetCount(object pages)
	{
		return ((System.Collections.Generic.List<TabPage>)pages).Count;
	}
}
