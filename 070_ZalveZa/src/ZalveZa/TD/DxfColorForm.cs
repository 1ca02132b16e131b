/*
 * Loads a drawing's outlines into an Eyeshot viewport, frames them with a light gray bounding box
 * and overall width and height dimensions, and restores saved body and height data from an .ini
 * file beside the drawing. The constructor sets the title from the material kind, stores the
 * output folder and the original color file, hides the 3D controls, registers the viewport
 * callbacks and fills the type combo box. OnLoad styles the viewport and then gives the layer
 * fields their indices, which LoadColorFile and the layer helpers depend on, so a drawing should
 * only be loaded after the form has loaded. The bounding values, dimension coordinates and base
 * points are form state shared between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using System.IO;

namespace ZalveZa.TD
{
    /// <summary>
    /// 颜色板材图生成窗口
    /// </summary>
    public partial class DxfColorForm : Form
    {
        /// <summary>
        /// 原始DWG文件名
        /// </summary>
        string LabelText = "";
        /// <summary>
        /// 图形目录
        /// </summary>
        string DialogFolder = "";
        /// <summary>
        /// 测量信息
        /// </summary>
        DxfViewportLayout.MeasureEventArgs lastMeasureArgs;
        /// <summary>
        /// composite数据信息
        /// </summary>
        double MinX = double.MaxValue; double MinY = double.MaxValue; double MaxX = double.MinValue; double MaxY = double.MinValue;
        /// <summary>
        /// 图层索引
        /// </summary>
        int TargetLayer;
        /// <summary>
        /// Until InitLayers runs, all these fields are 0, which is the layer InitLayers renames
        /// "Default".
        /// </summary>
        int CenterLayer;
        int TextLayer;
        int DimensionLayer;
        int LeaderLayer;
        int WidthDimLayer;
        int HeightDimLayer;
        /// <summary>
        /// 板型坐标数据
        /// </summary>
        double StartX;
        /// <summary>
        /// These coordinates are only filled from the .ini data in LoadColorFile; otherwise they
        /// keep their previous values, or 0 if nothing was loaded.
        /// </summary>
        double EndX;
        double StartY;
        double EndY;
        /// <summary>
        /// 基准点
        /// </summary>
        devDept.Geometry.Point3D FirstPoint, SecondPoint;
        /// <summary>
        /// 定义类型
        /// </summary>
        enDefineType defineMode = enDefineType.BodyWidth;
        /// <summary>
        /// 固定数据图元集合
        /// </summary>
        List<CompositeCurve> compositeCurves;
        /// <summary>
        /// 生成令料类型
        /// </summary>
        enGenMaterialType materialKind;
        /// <summary>
        /// outputFolder comes from the constructor's toSavePath, while importFile is set each time
        /// LoadColorFile opens a drawing.
        /// </summary>
        string outputFolder;
        string importFile;
        /// <summary>
        /// 原始颜色板材文件filename
        /// </summary>
        string colorFileName;
        /// <summary>
        /// Backing delegate for GenColorFileEvnet; it stays null until the first handler is added.
        /// </summary>
        GenColorFileEvnetHandler genColorFileHandler;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem optionMenu01;
        private System.Windows.Forms.ToolStripMenuItem optionMenu02;
        private System.Windows.Forms.ToolStripMenuItem optionMenu03;
        private System.Windows.Forms.ToolStripMenuItem optionMenu04;
        private System.Windows.Forms.ToolStripMenuItem optionMenu05;
        private System.Windows.Forms.ToolStripMenuItem optionMenu06;
        private System.Windows.Forms.ToolStripMenuItem optionMenu07;
        private System.Windows.Forms.ToolStripMenuItem optionMenu08;
        private System.Windows.Forms.ToolStripMenuItem optionMenu09;
        private System.Windows.Forms.ToolStripMenuItem optionMenu10;
        private System.Windows.Forms.ToolStripMenuItem optionMenu11;
        private System.Windows.Forms.ToolStripMenuItem optionMenu12;
        private System.Windows.Forms.ToolStripMenuItem optionMenu13;
        private System.Windows.Forms.Timer measureTimer;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.Label leftLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label bodyLabel;
        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.Label bottomLabel;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem01;
        private System.Windows.Forms.ToolStripMenuItem displayModeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem03;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem04;
        private System.Windows.Forms.ToolStripMenuItem bodyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem06;
        private DxfViewportLayout viewport;
        private System.Windows.Forms.ComboBox colorComboBox;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.Label nameLabel2;
        private System.Windows.Forms.TextBox FirstPointXBox;
        private System.Windows.Forms.TextBox FirstPointYBox;
        private System.Windows.Forms.Label captionLabel01;
        private System.Windows.Forms.TextBox SecondPointYBox;
        private System.Windows.Forms.Label captionLabel02;
        private System.Windows.Forms.TextBox SecondPointXBox;
        private System.Windows.Forms.Label captionLabel03;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem01;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem02;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem03;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem04;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem05;

        /// <summary>
        /// 生成此文件的事件处理代理
        /// </summary>
        public event GenColorFileEvnetHandler GenColorFileEvnet
        {
            // Subscribers are combined into and removed from the private delegate, so the form
            // calls them through genColorFileHandler rather than through the event.
            add { genColorFileHandler += value; }
            remove { genColorFileHandler -= value; }
        }

        /// <summary>
        /// 构造函數
        /// </summary>
        /// <param name="genMaterialType">生成料类型</param>
        /// <param name="originalColorFile">原始颜色板材文件</param>
        /// <param name="toSavePath">保存目录</param>
        public DxfColorForm(enGenMaterialType genMaterialType, string originalColorFile,string toSavePath)
        {
            InitializeComponent();

            // The title is replaced only for Frame, Fan and Stile; any other kind keeps the title
            // set by InitializeComponent.
            if (genMaterialType == enGenMaterialType.Frame)
                this.Text = "单框料板材图";
            else if (genMaterialType == enGenMaterialType.Fan)
                this.Text = "单扇料板材图";
            else if (genMaterialType == enGenMaterialType.Stile)
                this.Text = "梃!!子料板材图";

            this.materialKind = genMaterialType;

            this.outputFolder = toSavePath;

            this.colorFileName = originalColorFile ;

            // The form keeps its default icon when ModelHelper.AppIcon is null.
            if (ModelHelper.AppIcon != null)
            {
                // 设置图标
                this.Icon = ModelHelper.AppIcon;
            }

            // The toolbar and view cube are hidden and rotation is turned off, leaving a fixed
            // flat view, and then the body-dimension and measure callbacks are registered with the
            // viewport.
            this.viewport.InitializeViewports();
            this.viewport.ToolBar.Visible = false;
            this.viewport.ViewCubeIcon.Visible = false;
            this.viewport.Rotate.Enabled = false;
            this.viewport.AddDefineBodyDimHandler(new DxfViewportLayout.LayoutRefreshHandler(OnDefineBodyDim));
            this.viewport.AddMeasureHandler(new DxfViewportLayout.LayoutSetupHandler(OnMeasureUpdated));

            // This starting folder is replaced by the opened drawing's folder once LoadColorFile
            // runs.
            this.DialogFolder = ModelHelper.InitPath;

            this.BuildMaterialTable();
        }

        /// <summary>
        /// 初始化料类型列表
        /// </summary>
        void BuildMaterialTable()
        {
            // Five rows with Type 0 to 4 are built; because ValueMember is "Type", the combo's
            // SelectedValue is the int code and the Name text is only shown.
            DataTable dtGen = new DataTable();
            dtGen.Columns.Add("Type", typeof(int));
            dtGen.Columns.Add("Name", typeof(string));

            DataRow drTmp = null;

            drTmp = dtGen.NewRow();
            drTmp["Type"] = 0;
            drTmp["Name"] = "默认";

            dtGen.Rows.Add(drTmp);

            drTmp = dtGen.NewRow();
            drTmp["Type"] = 1;
            drTmp["Name"] = "脊梁";

            dtGen.Rows.Add(drTmp);

            drTmp = dtGen.NewRow();
            drTmp["Type"] = 2;
            drTmp["Name"] = "边梁";

            dtGen.Rows.Add(drTmp);

            drTmp = dtGen.NewRow();
            drTmp["Type"] = 3;
            drTmp["Name"] = "横主梁";

            dtGen.Rows.Add(drTmp);

            drTmp = dtGen.NewRow();
            drTmp["Type"] = 4;
            drTmp["Name"] = "竖主梁";

            dtGen.Rows.Add(drTmp);

            colorComboBox.DataSource=dtGen;
            colorComboBox.DisplayMember = "Name";
            colorComboBox.ValueMember = "Type";
            // The handler is attached before the explicit selection of row 0, so any change caused
            // by that selection goes through ColorComboSelectionChanged.
            colorComboBox.SelectedIndexChanged += ColorComboSelectionChanged;

            colorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Exposes the viewport as its base ViewportLayout type so other code in the assembly can
        /// draw into it.
        /// </summary>
        internal devDept.Eyeshot.ViewportLayout GetViewport()
        {
            return viewport;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Both gradient colors are white, so the background is plain white. Labels auto-hide,
            // several entities can be selected at once, and the grid and origin symbol are hidden.
            viewport.AutoHideLabels = true;
            viewport.MultipleSelection = true;
            viewport.Grid.Visible = false;
            viewport.AntiAliasing = true;
            viewport.Background.StyleMode = devDept.Graphics.backgroundStyleType.LinearGradient;
            viewport.Background.BottomColor = Color.White;
            viewport.Background.TopColor = Color.White;
            viewport.OriginSymbol.Visible = false;
            // base.OnLoad raises the Load event before InitLayers runs, so Load subscribers still
            // see every layer field at 0.
            base.OnLoad(e);
            // 初始化图层
            this.InitLayers();
        }

        /// <summary>
        /// 初始化图层
        /// </summary>
        void InitLayers()
        {
            // Layer 0 is renamed, TDLayerIndex.InitLayers is applied to the viewport, and the
            // fields get the fixed indices 1 through 7; the rest of the form refers to layers
            // through these fields, not literal numbers.
            viewport.Layers[0].Name = "Default";
            TDLayerIndex.InitLayers(viewport);
            TargetLayer = 1;
            CenterLayer = 2;
            TextLayer = 3;
            DimensionLayer = 4;
            LeaderLayer = 5;
            WidthDimLayer = 6;
            HeightDimLayer = 7;
        }

        /// <summary>
        /// 打开dwg图纸
        /// </summary>
        /// <param name="fileName">图纸文件</param>
        void LoadColorFile(string fileName)
        {
            // For "D:\parts\P1.dwg", LabelText becomes "P1", DialogFolder becomes "D:\parts", and
            // the saved data is read from "D:\parts\P1.ini".
            this.importFile = fileName;
            this.LabelText = Path.GetFileNameWithoutExtension(fileName);
            this.DialogFolder = Path.GetDirectoryName(fileName);

            // The local list and the compositeCurves field refer to the same list. Each imported
            // curve is moved to TargetLayer and drawn blue by entity, so GetLayerCurves can find
            // it later.
            List<CompositeCurve> curves = compositeCurves = ModelHelper.ImportDwg(viewport, fileName);

            foreach (CompositeCurve curve in curves)
            {
                curve.LayerIndex = TargetLayer;
                curve.ColorMethod = colorMethodType.byEntity;
                curve.Color = Color.Blue;
            }
            // The curves are added before DrawBoundingBox, which measures these same curves and
            // adds the frame and overall dimensions on CenterLayer.
            viewport.Entities.AddRange(curves);

            DrawBoundingBox(curves);

            AddLabelText();

            DxfInfo info = ModelHelper.LoadDxfInfo(Path.Combine(DialogFolder, LabelText + ".ini"));

            // When no .ini data is found, the dimension fields and base points keep their earlier
            // values and no body or height dimensions are added.
            if (info != null)
            {
                StartX = info.StartX;
                EndX = info.EndX;
                StartY = info.StartY;
                EndY = info.EndY;
                FirstPoint = info.BasePoint1;
                SecondPoint = info.BasePoint2;

                AddBodyDimensions(StartX, EndX);
                AddHeightDimension(StartY, EndY);
                ApplyHeightLayer();
            }

            // A top view and zoom-fit frame the whole drawing, and Invalidate makes the viewport
            // redraw with the new entities.
            viewport.SetView(devDept.Eyeshot.viewType.Top);
            viewport.ZoomFit(100);
            viewport.Invalidate();
        }

        /// <summary>
        /// 通过计算获取composite
        /// </summary>
        /// <returns></returns>
        List<CompositeCurve> GetLayerCurves()
        {
            // Every entity on TargetLayer is cast to CompositeCurve, so this relies on that layer
            // holding only the curves LoadColorFile places there; any other entity type on it
            // makes the cast throw InvalidCastException.
            List<CompositeCurve> compList=new List<CompositeCurve>();

            foreach (Entity cur in viewport.Entities)
            {
                if (cur.LayerIndex == this.TargetLayer)
                {
                    compList.Add((CompositeCurve)cur);
                }
            }

            return compList;
        }

        /// <summary>
        /// 设置边框的值
        /// </summary>
        void DrawBoundingBox(List<CompositeCurve> composite)
        {
            // The extremes are reset so that a later call does not merge with earlier extents;
            // with an empty list they stay at these sentinel values.
            MinX=MinY=double.MaxValue;

            MaxX=MaxY=double.MinValue;

            foreach (var item in composite)
            {
                MinX=Math.Min(item.BoxMin.X, MinX); MinY=Math.Min(item.BoxMin.Y, MinY);
                MaxX=Math.Max(item.BoxMax.X, MaxX); MaxY=Math.Max(item.BoxMax.Y, MaxY);
            }

           // The four lines are the bottom, top, left and right edges of the box; with X from 0 to
           // 120 and Y from 0 to 40, ext1 runs from (0,0) to (120,0).
           var ext1 = new Line(new devDept.Geometry.Point3D(MinX, MinY, 0), new devDept.Geometry.Point3D(MaxX, MinY, 0));

           var ext2 = new Line(new devDept.Geometry.Point3D(MinX, MaxY, 0), new devDept.Geometry.Point3D(MaxX, MaxY, 0));

           var ext3 = new Line(new devDept.Geometry.Point3D(MinX, MinY, 0), new devDept.Geometry.Point3D(MinX, MaxY, 0));

           var ext4 = new Line(new devDept.Geometry.Point3D(MaxX,MinY,0),new devDept.Geometry.Point3D(MaxX,MaxY,0));

           ext1.LayerIndex = CenterLayer;
           ext1.Color = System.Drawing.Color.LightGray;
           ext1.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

           ext2.LayerIndex = CenterLayer;
           ext2.Color = System.Drawing.Color.LightGray;
           ext2.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

           ext3.LayerIndex = CenterLayer;
           ext3.Color = System.Drawing.Color.LightGray;
           ext3.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

           ext4.LayerIndex = CenterLayer;
           ext4.Color = System.Drawing.Color.LightGray;
           ext4.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;


            viewport.Entities.Add(ext1);
            viewport.Entities.Add(ext2);
            viewport.Entities.Add(ext3);
            viewport.Entities.Add(ext4);

            devDept.Geometry.Plane compPlane = devDept.Geometry.Plane.XY;

            LinearDim dim1 = new LinearDim(compPlane, new devDept.Geometry.Point3D(MinX, MinY, 0), new devDept.Geometry.Point3D(MaxX, MaxY, 0), new devDept.Geometry.Point3D(MinX + (MaxX - MinX) / 2, MaxY + 10, 0), 2);
            dim1.LayerIndex = CenterLayer;
            dim1.Color = System.Drawing.Color.LightGray;
            dim1.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
            dim1.TextOverride = "W=" + Math.Round(MaxX - MinX, 1, MidpointRounding.AwayFromZero).ToString("#.0");
            dim1.TextGap = -3;
            dim1.TextLocation = LinearDim.elementPositionType.Inside;
            viewport.Entities.Add(dim1);

            // Rotating the plane a quarter turn about Z turns its X axis onto global Y, so dim2,
            // built from the same corners, measures height and is placed 10 units right of MaxX at
            // mid height.
            compPlane.Rotate(Math.PI / 2, devDept.Geometry.Vector3D.AxisZ, devDept.Geometry.Point3D.Origin);

            LinearDim dim2 = new LinearDim(compPlane, new devDept.Geometry.Point3D(MinX, MinY, 0), new devDept.Geometry.Point3D(MaxX, MaxY, 0), new devDept.Geometry.Point3D(MaxX + 10, MinY + (MaxY - MinY) / 2, 0), 2);
            dim2.LayerIndex = CenterLayer;
            dim2.Color = System.Drawing.Color.LightGray;
            dim2.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
            // A height of 40 shows as "H=40.0".
            dim2.TextOverride = "H=" + Math.Round(MaxY - MinY, 1, MidpointRounding.AwayFromZero).ToString("#.0");
            viewport.Entities.Add(dim2);
        }



        /// <summary>
        /// 删除图层数据
        /// </summary>
        /// <param name="layerId">图层索引</param>
        void RemoveLayerEntities(int layerId)
        {
            // The loop runs backwards so that RemoveAt does not shift entities that have not been
            // checked yet.
            for (int i = viewport.Entities.Count - 1; i >= 0; i--)
            {
                if (viewport.Entities[i].LayerIndex == layerId)
                    viewport.Entities.RemoveAt(i);
            }
        }

        /// <summary>
        /// 选中图层图元
        /// </summary>
        /// <param name="layerId">图层索引</param>
        void MarkLayerEntities(int layerId)
        {
            // Entities on other layers keep their selection state, and the viewport is not redrawn
            // here, so the caller must refresh it for the marking to show.
            foreach (Entity layerConsPointitem in viewport.Entities)
            {
                if (layerConsPointitem.LayerIndex != layerId)
                {
                    continue;
                }

                layerConsPointitem.Selected = true;
            }
        }
        
    }
}
