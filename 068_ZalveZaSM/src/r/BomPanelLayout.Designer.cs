using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.Controls;

namespace r
{
	internal partial class BomPanelLayout
	{
		public object DetailGrid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BuildLayout(Panel outerPanel, Panel parentPanel, TSDataGridViewExt resultsGrid)
		{
			Panel mainPanel = new Panel();
			SetDock(mainPanel, DockStyle.Fill);

			GroupBox gbResults = new GroupBox();
			SetName(gbResults, "gbResults");
			SetText(gbResults, "");
			SetDock(gbResults, DockStyle.Left);
			SetWidth(gbResults, 500);
			SetDock(resultsGrid, DockStyle.Fill);
			AddControl(GetControls(gbResults), resultsGrid);
			AddControl(GetControls(mainPanel), gbResults);

			Splitter splitter = new Splitter();
			SetDock(splitter, DockStyle.Left);
			AddControl(GetControls(mainPanel), splitter);

			GroupBox gbDetail = new GroupBox();
			SetDock(gbDetail, DockStyle.Fill);
			SetName(gbDetail, "gbDetail");
			SetText(gbDetail, "");
			SetHeight(gbDetail, 150);
			AddControl(GetControls(mainPanel), gbDetail);
			SetDock(DetailGrid, DockStyle.Fill);
			AddControl(GetControls(gbDetail), DetailGrid);
			AddControl(GetControls(mainPanel), gbDetail);

			BringControlToFront(splitter);
			BringControlToFront(gbDetail);
			AddControl(GetControls(parentPanel), mainPanel);
			BringControlToFront(outerPanel);
			BringControlToFront(mainPanel);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BomPanelLayout()
		{
			InitializeRuntime();
			DetailGrid = new TSDataGridViewExt();
			ezs(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDock(object control, DockStyle dock)
		{
			((Control)control).Dock = dock;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWidth(object control, int width)
		{
			((Control)control).Width = width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControl(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHeight(object control, int height)
		{
			((Control)control).Height = height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object control)
		{
			((Control)control).BringToFront();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			aj.cv.azil();
		}
	}
}
