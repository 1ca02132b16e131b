/*
 * Shows DXF profile curves in an Eyeshot viewport locked to a top-down 2D view, with an outline, a
 * label and width and height dimensions drawn around them. The constructor hides the toolbar and
 * view cube, turns off rotation, hooks the snap and cursor handlers, then fills the beam-type
 * combo box. OnLoad finishes the viewport's look and assigns the layer indices. It then loads the
 * DXF when a file path was set, and imports a material DXF when a material name was set. LoadDxf
 * takes the body extents and base points from a companion .ini file when there is one, otherwise
 * from the curves' bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace ZalveZa.TD
{
	public partial class DxfForm : Form
	{
		/// <summary>
		/// Read only in OnLoad, so BtnMergeShow has to be set before the form is shown.
		/// </summary>
		bool mergeButtonVisible;
		string materialName = "";
		/// <summary>
		/// Total count of segments inside all loaded composite curves, recounted from zero on each
		/// LoadDxf.
		/// </summary>
		int curveCount;
		string LabelText = "";
		string DefaultFileName = "";
		DxfViewportLayout.MeasureEventArgs measureArgs;
		//外围最小X，最小Y，最大X，最大Y
		double BoundsMinX = double.MaxValue;
		/// <summary>
		/// The bounds start at opposite extremes; LoadDxf reads them after AddBoundingOutline and
		/// compares BoundsMaxX exactly against curve coordinates.
		/// </summary>
		double BoundsMinY = double.MaxValue;
		double BoundsMaxX = double.MinValue;
		double BoundsMaxY = double.MinValue;
		//图层序号
		int CurveLayer;
		int OutlineLayer;
		int AssistLayer;
		int DimensionLayer;
		int HeightLayer;
		int TempLayer;
		int ModelLayer;
		//基材最小X，最大X，最小Y，最大Y
		double BodyMinX;
		double BodyMaxX;
		double BodyMinY;
		double BodyMaxY;
		/// <summary>
		/// Filled from the .ini file; set to null when the DXF has no .ini beside it.
		/// </summary>
		Point3D BasePoint;
		Point3D SecondPoint;
		private enDefineType currentDefineType = enDefineType.BodyWidth;

		ModelProcess modelProcess = null;
		string FilePath = "";

		private IContainer components;
		private MenuStrip mainMenu;
		private ToolStripMenuItem fileMenu;
		private ToolStripMenuItem exportMenuItem;
		private ToolStripMenuItem viewMenuItem;
		private ToolStripMenuItem zoomMenuItem;
		private ToolStripMenuItem shadeMenuItem;
		private ToolStripMenuItem wireMenuItem;
		private ToolStripMenuItem hideMenuItem;
		private ToolStripMenuItem layerMenuItem;
		private ToolStripMenuItem settingsMenuItem;
		private ToolStripMenuItem helpMenuItem;
		private ToolStripMenuItem aboutMenuItem;
		private ToolStripMenuItem exitMenuItem;
		private ToolStripMenuItem saveMenuItem;
		private Timer measureTimer;
		private ToolStripMenuItem printMenuItem;
		private Label labelLeft;
		private Label labelRight;
		private Label heightLabel;
		private Panel drawingPanel;
		private Label labelBottom;
		private ToolStripMenuItem toolMenuItem;
		private ToolStripMenuItem lineMenuItem;
		private ToolStripMenuItem arcMenuItem;
		private ToolStripMenuItem circleMenuItem;
		private ToolStripMenuItem menuBody;
		private ToolStripMenuItem dimensionMenuItem;
		private DxfViewportLayout viewport;
		private ComboBox modeComboBox;
		private Label typeLabel;
		private ToolStripMenuItem resetMenuItem;
		private Label nameLabel;
		private TextBox BaseXBox;
		private TextBox BaseYBox;
		private Label widthCaption;
		private TextBox SecondYBox;
		private Label heightCaption;
		private TextBox SecondXBox;
		private Label scaleCaption;
		private ToolStripMenuItem undoMenuItem;
		private ToolStripMenuItem redoMenuItem;
		private ToolStripMenuItem copyMenuItem;
		private ToolStripMenuItem pasteMenuItem;
		private ToolStripMenuItem mergeMenuItem;

		public string MaterialName { get => materialName; set => materialName = value; }
		public bool BtnMergeShow { get => mergeButtonVisible; set => mergeButtonVisible = value; }

		/// <summary>
		/// The path is used only in OnLoad, so call this before the form is shown.
		/// </summary>
		public void SetFilePath(string strPath)
		{
			this.FilePath = strPath;
		}

		public DxfForm(ModelProcess modelProcess)
		{
			InitializeComponent();
			this.modelProcess = modelProcess;
			//设置界面的图标
			if (ModelHelper.AppIcon != null)
			{
				this.Icon = ModelHelper.AppIcon;
			}
			InitViewport(viewport);
			SetToolBarVisible(GetViewportToolBar(viewport), false);
			SetSymbolVisible(GetViewCubeIcon(viewport), false);
			SetMovementEnabled(GetViewportRotate(viewport), false);
			// OnDefineBodyDim is hooked through the snap setting and OnMeasure through the cursor
			// setting.
			ApplySnapSetting(viewport, new DxfViewportLayout.LayoutRefreshHandler(OnDefineBodyDim));
			ApplyCursorSetting(viewport, new DxfViewportLayout.LayoutSetupHandler(OnMeasure));
			// Used as a plain string prefix when the material DXF path is built in OnLoad.
			DefaultFileName = ModelHelper.InitPath;
			//加载默认数据
			InitTypeTable();
		}

		/// <summary>
		/// 加载默认数据
		/// </summary>
		void InitTypeTable()
		{
			var linedataTable = new DataTable();

			linedataTable.Columns.Add("Type", typeof(int));
			linedataTable.Columns.Add("Name", typeof(string));
			DataRow row = null;

			row = linedataTable.NewRow();
			row["Type"] = 0; row["Name"] = "默认";
			linedataTable.Rows.Add(row);

			row = linedataTable.NewRow();
			row["Type"] = 1; row["Name"] = "脊梁";
			linedataTable.Rows.Add(row);

			row = linedataTable.NewRow();
			row["Type"] = 2; row["Name"] = "边梁";
			linedataTable.Rows.Add(row);

			row = linedataTable.NewRow();
			row["Type"] = 3; row["Name"] = "横主梁";
			linedataTable.Rows.Add(row);

			row = linedataTable.NewRow();
			row["Type"] = 4; row["Name"] = "竖主梁";
			linedataTable.Rows.Add(row);

			// The combo box shows Name and returns the integer Type (0 to 4) as its selected
			// value.
			this.modeComboBox.DataSource = linedataTable;
			this.modeComboBox.DisplayMember = "Name";
			this.modeComboBox.ValueMember = "Type";
			// Subscribed before the index is set, so later selection changes clear the labels.
			this.modeComboBox.SelectedIndexChanged += new EventHandler(ClearLabels);
			this.modeComboBox.SelectedIndex = 0;
		}

		internal ViewportLayout GetViewport()
		{
			return this.viewport;
		}

		protected override void OnLoad(EventArgs e)
		{
			SetAutoHideLabels(viewport, true);
			SetMultipleSelection(viewport, true);
			SetGridVisible(GetViewportGrid(viewport), false);
			SetAntiAliasing(viewport, true);
			SetBackgroundStyle(GetViewportBackground(viewport), backgroundStyleType.LinearGradient);
			SetBackgroundBottomColor(GetViewportBackground(viewport), Color.White);
			SetBackgroundTopColor(GetViewportBackground(viewport), Color.White);
			SetSymbolVisible(GetOriginSymbol(viewport), false);
			// The appearance settings above are applied before the base Load event is raised.
			base.OnLoad(e);
			// Must run before LoadDxf, which puts curves on CurveLayer; until then every layer
			// field is 0.
			InitLayers();

			// With a file path set, the export, undo, redo and tool menus are hidden before the
			// file is loaded.
			if (FilePath != "")
			{
				this.exportMenuItem.Visible = false;
				this.redoMenuItem.Visible = false;
				this.toolMenuItem.Visible = false;
				this.undoMenuItem.Visible = false;
				if (FilePath != null)
				{
					if (File.Exists(FilePath))
					{
						this.viewport.Entities.Clear();
						LoadDxf(FilePath);
					}
					// Replaces the folder that LoadDxf stored, so a later material import resolves
					// against the startup folder.
					DefaultFileName = Application.StartupPath;
				}
			}

			this.mergeMenuItem.Visible = mergeButtonVisible;

			if (materialName != "")
			{
				// The path is plain concatenation, e.g. prefix + "A1" + ".dxf".
				var curves = ModelHelper.ImportDwg(viewport, DefaultFileName + materialName + ".dxf");
				this.viewport.Entities.AddRange(curves);
				this.viewport.SetView(viewType.Top);
				this.viewport.ZoomFit();
				this.viewport.Invalidate();
			}
		}

		void InitLayers()
		{
			viewport.Layers[0].Name = "Default";
			InitLayersForViewport(viewport);
			// Layer 0 stays "Default"; curve, outline, assist, dimension, height, temp and model
			// use indices 1 through 7.
			CurveLayer = 1;
			OutlineLayer = 2;
			AssistLayer = 3;
			DimensionLayer = 4;
			HeightLayer = 5;
			TempLayer = 6;
			ModelLayer = 7;
		}

		void LoadDxf(string fileName)
		{
			LabelText = Path.GetFileNameWithoutExtension(fileName);
			DefaultFileName = Path.GetDirectoryName(fileName);
			// The .ini is looked for next to the DXF under the same base name, e.g. D:\p\a.dxf
			// gives D:\p\a.ini.
			DxfInfo info = (DxfInfo)LoadDxfInfo(Path.Combine(DefaultFileName, LabelText + ".ini"));
			int count = 0;
			if (info != null)
			{
				// With no .ini the import is passed a count of 0.
				count = GetCurveCount(info);
			}

			var curves = ModelHelper.ImportDwgFromPath(viewport, fileName, count);

			curveCount = 0;
			// The foreach casts each entity to CompositeCurve, so any other entity type throws
			// InvalidCastException.
			foreach (CompositeCurve c in curves)
			{
				c.LayerIndex = CurveLayer;
				c.ColorMethod = colorMethodType.byLayer;
				c.Color = Color.Blue;
				// E.g. composites holding 4 and 3 segments give curveCount 7.
				curveCount += c.CurveList.Count;
			}

			this.viewport.Entities.AddRange(curves);
			AddBoundingOutline(curves);
			AddLabel();

			if (info != null)
			{
				BodyMinX = GetStartX(info);
				BodyMaxX = GetEndX(info);
				BodyMinY = GetStartY(info);
				BodyMaxY = GetEndY(info);
				BasePoint = (Point3D)GetBasePoint1(info);
				SecondPoint = (Point3D)GetBasePoint2(info);
			}
			else
			{
				// Without an .ini, the body bottom comes from curves whose box right edge equals
				// BoundsMaxX. For each such curve minY is set to its BoxMax.Y, then lowered to any
				// start or end point lying exactly on that edge. E.g. edge x=100, top 50, ends at
				// (100,40) and (100,10) give minY 10.
				double minY = BoundsMinY;
				if (FilePath.EndsWith(""))
				{
					bool fromBox = true;
					foreach (CompositeCurve item in curves)
					{
						if (item.BoxMax.X != BoundsMaxX) { continue; }
						if (fromBox)
						{
							minY = item.BoxMax.Y;
						}
						foreach (ICurve c in item.CurveList)
						{
							if (c.StartPoint.X == BoundsMaxX)
							{
								minY = Math.Min(c.StartPoint.Y, minY);
							}
							if (c.EndPoint.X == BoundsMaxX)
							{
								minY = Math.Min(c.EndPoint.Y, minY);
							}
						}
					}
				}

				// Width and top come straight from the outer bounds; only the bottom uses the edge
				// scan.
				BodyMinX = BoundsMinX;
				BodyMaxX = BoundsMaxX;
				BodyMinY = minY;
				BodyMaxY = BoundsMaxY;
				BasePoint = null;
				SecondPoint = null;
			}

			// Dimensions are drawn from the body extents, whichever branch set them, and the
			// dimension layers are refreshed afterwards.
			AddWidthDimensions(BodyMinX, BodyMaxX);
			AddHeightDimension(BodyMinY, BodyMaxY);
			UpdateDimensionLayers();

			this.viewport.SetView(viewType.Top);
			ZoomFitToLevel(viewport, 100);
			this.viewport.Invalidate();
		}

		/// <summary>
		/// Collects every entity on CurveLayer; each is cast to CompositeCurve, so another entity
		/// type on that layer throws.
		/// </summary>
		List<CompositeCurve> GetLayerCurves()
		{
			var list = new List<CompositeCurve>();
			foreach (Entity item in viewport.Entities)
			{
				if (item.LayerIndex == CurveLayer)
				{
					list.Add((CompositeCurve)item);
				}
			}
			return list;
		}
	}
}
