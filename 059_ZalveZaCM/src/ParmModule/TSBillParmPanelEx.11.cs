/*
 * Declares the panel's event delegate types and a set of internal static helpers. Each helper
 * takes its arguments as object, casts them to one concrete type and does exactly one thing: it
 * reads or sets a control property, indexes a data collection, converts a string, steps through
 * regex matches, raises or invokes an event handler, or forwards to a helper or message routine.
 * The NoInlining attribute keeps every helper as its own call frame. Because the casts are
 * explicit, an argument of the wrong type throws InvalidCastException inside the helper, and a
 * null whose member is read throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;

using CYSAREX.Data;
using CYSAREX.Data.Contants;
using CYSAREX.Data.LibSys;
using ZalveZa.BD;
using ZalveZa.CM.BLL;

using ZalveZa.WP.BLL;

using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;

using ZalveZa.CM.Args;
using ZalveZa.CM.StyleClass;
using System.ComponentModel;
using ZalveZa.ReportExt;

using ZalveZa.CM.ParmModule;
using ZalveZa.CM.Controls;

namespace ZalveZa.CM.ParmModule
{
	public partial class TSBillParmPanelEx : TSAutoPanel
	{
		#region 参数改变事件的定义
		/// <summary>
		/// 参数值改变事件处理委托
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e);

		/// <summary>
		/// Handler shape for added-price changes. InvokeParmAddPriceValueChanged casts to this
		/// exact type, so a delegate of another type with the same signature fails the cast.
		/// </summary>
		public delegate void ParmAddPriceValueChangedEventHandler(object sender, ParamAddPriceValueEventArgs e);

		/// <summary>
		/// Handler shape taking ParamValueChangeEventArgs. It is distinct from
		/// ParmValueChangedEventHandler, and the two are not interchangeable in the invoke helpers.
		/// </summary>
		public delegate void ParamValueChangeEventHandler(object sender, ParamValueChangeEventArgs e);
		#endregion

		#region 高度参数值改变事件的定义
		/// <summary>
		/// 高度参数值改变事件处理委托
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e);

		#endregion


		#region 内部调用方法
		/// <summary>
		/// The value must be a DataView or null. A DataTable fails the cast, so it must first be
		/// turned into a view, for example with GetDefaultView.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTextBoxDataSource(object textBox, object dataView)
		{
			((TSTextBox)textBox).DataSource = (DataView)dataView;
		}

		/// <summary>
		/// Invokes every method in the handler's invocation list in order with the given sender and
		/// args. A null handler throws NullReferenceException, so it must be checked before
		/// calling.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeParmValueChanged(object handler, object sender, object args)
		{
			((ParmValueChangedEventHandler)handler).Invoke(sender, (ParamValueEventArgs)args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeParmAddPriceValueChanged(object handler, object sender, object args)
		{
			((ParmAddPriceValueChangedEventHandler)handler).Invoke(sender, (ParamAddPriceValueEventArgs)args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeParamValueChange(object handler, object sender, object args)
		{
			((ParamValueChangeEventHandler)handler).Invoke(sender, (ParamValueChangeEventArgs)args);
		}

		/// <summary>
		/// The index is zero-based, and an index outside 0 to Count-1 throws
		/// IndexOutOfRangeException. The row comes back as object and must be cast to DataRow to be
		/// used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDataRow(object rows, int index)
		{
			return ((DataRowCollection)rows)[index];
		}

		/// <summary>
		/// Removes leading and trailing whitespace, so "  A12 " becomes "A12". A null string
		/// throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimString(object text)
		{
			return ((string)text).Trim();
		}

		/// <summary>
		/// Passes itemID and the code name unchanged to CommonHelper. An nCodeName that is not a
		/// string fails the cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMiniByItemNCodeName(int itemID, object nCodeName)
		{
			return CommonHelper.GetMiniByItemNCodeName(itemID, (string)nCodeName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTextBoxSelectedImage(object textBox, object image)
		{
			((TSTextBox)textBox).SelectedImage = (Image)image;
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for a null string and 12 for "12". It throws FormatException
		/// for "12.5" or "abc", and OverflowException beyond the Int32 range.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int StringToInt32(object text)
		{
			return Convert.ToInt32((string)text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMiniImageByNCodeID(long nCodeID)
		{
			return CommonHelper.GetMiniImageByNCodeID(nCodeID);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetTextBoxReadOnly(object textBox)
		{
			return ((TSTextBox)textBox).ReadOnly;
		}

		/// <summary>
		/// Forwards the result code, the error kind and the message unchanged to WinFunction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ParseDBReturn(int result, enDataProxyError error, object message)
		{
			WinFunction.ParseDBReturn(result, error, (string)message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetControlVisible(object control)
		{
			return ((Control)control).Visible;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowConfirmMessage(object message)
		{
			return WinFunction.ShowConfirmMessage((string)message);
		}

		/// <summary>
		/// Accepts any Control, not only this panel.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetControlHeight(object control)
		{
			return ((Control)control).Height;
		}

		/// <summary>
		/// Reads Control.Height like GetControlHeight, so it also accepts any Control.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetPanelHeight(object control)
		{
			return ((Control)control).Height;
		}

		/// <summary>
		/// Calls the given panel's own OnTSPanelParmHeightChanged. A static member of the class can
		/// reach that instance member, but any object that is not a TSBillParmPanelEx fails the
		/// cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RaiseTSPanelParmHeightChanged(object panel, object args)
		{
			((TSBillParmPanelEx)panel).OnTSPanelParmHeightChanged((TSPanelParmHeightArgs)args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnterPanelDesignMode(object panel)
		{
			((TSAutoPanel)panel).EnterDesignMode();
		}

		/// <summary>
		/// Calls each subscriber of the height-changed delegate in order. A null handler throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeTSPanelParmHeightChanged(object handler, object sender, object args)
		{
			((TSPanelParmHeightChangedEventHandler)handler).Invoke(sender, (TSPanelParmHeightArgs)args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetBOMDoorParmID(object args)
		{
			return ((ReturnNewParamHeaderArgs)args).BOMDoorParmID;
		}

		/// <summary>
		/// Counts a List&lt;DataRow&gt; only. A DataRowCollection fails this cast, and GetDataRow
		/// is the helper that indexes one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetRowListCount(object rows)
		{
			return ((List<DataRow>)rows).Count;
		}

		/// <summary>
		/// Returns the first Match even when nothing matched. Match derives from Group, so
		/// GetGroupSuccess can test it. The loop is RegexMatch, then while Success read the value
		/// and index, then GetNextMatch. With pattern \d+ on "a12b3", the first match has Value
		/// "12" and Index 1, the next "3" and Index 4, and the third has Success false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object RegexMatch(object regex, object input)
		{
			return ((Regex)regex).Match((string)input);
		}

		/// <summary>
		/// Accepts a Match, Group or Capture, since all of them derive from Capture.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCaptureValue(object capture)
		{
			return ((Capture)capture).Value;
		}

		/// <summary>
		/// Index is the zero-based position of the capture's first character in the input string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCaptureIndex(object capture)
		{
			return ((Capture)capture).Index;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetNextMatch(object match)
		{
			return ((Match)match).NextMatch();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetGroupSuccess(object group)
		{
			return ((Group)group).Success;
		}

		/// <summary>
		/// Only a delegate equal to the attached one, with the same target and method, is detached.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveCheckedChanged(object checkBox, object handler)
		{
			((TSCheckBox)checkBox).CheckedChanged -= (EventHandler)handler;
		}

		/// <summary>
		/// Must run on the thread that took the lock with Monitor.Enter, once per Enter. Otherwise
		/// it throws SynchronizationLockException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void MonitorExit(object lockObject)
		{
			Monitor.Exit(lockObject);
		}

		/// <summary>
		/// DefaultView returns the same view instance on every call. A filter or sort set on it
		/// affects everything bound to that view.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDefaultView(object table)
		{
			return ((DataTable)table).DefaultView;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTables(object dataSet)
		{
			return ((DataSet)dataSet).Tables;
		}

		/// <summary>
		/// The table index is zero-based, and an index out of range throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTable(object tables, int index)
		{
			return ((DataTableCollection)tables)[index];
		}

		/// <summary>
		/// Parses using the current culture, so "3.5" becomes 3.5 where the decimal separator is a
		/// period. A null string returns 0, and non-numeric text throws FormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal StringToDecimal(object text)
		{
			return Convert.ToDecimal((string)text);
		}

		/// <summary>
		/// Calls the panel's own OnDoorPriceQtyChanged with the door-price args.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RaiseDoorPriceQtyChanged(object panel, object args)
		{
			((TSBillParmPanelEx)panel).OnDoorPriceQtyChanged((DoorPriceEventArgs)args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeDoorPriceQtyChanged(object handler, object sender, object args)
		{
			((DoorPriceQtyChangedEventHandle)handler).Invoke(sender, (DoorPriceEventArgs)args);
		}

		/// <summary>
		/// Casts to TSBillParmPanelEx, so any other control type fails, and passes the disposing
		/// flag through to the panel's Dispose(bool).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeControl(object control, bool disposing)
		{
			((TSBillParmPanelEx)control).Dispose(disposing);
		}
		#endregion
	}
}
