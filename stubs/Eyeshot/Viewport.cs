// A stand-in for the devDept.Eyeshot viewport control and its settings (part of the Eyeshot CAD library): a plain
// WinForms control that holds its entities, layers, materials and labels and draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public enum viewType { Top, Bottom, Front, Rear, Left, Right, Isometric, Dimetric, Trimetric, Other }
    public enum displayType { Wireframe, Shaded, Rendered, Flat, HiddenLines }
    public enum textureMappingType { Plate, Cylindrical, Spherical, Cubic, Box }
    public enum mouseButtonsZPR { None, Left, Middle, Right }
    public enum modifierKeys { None, Shift, Ctrl, Alt }
    public enum toolBarButtonStyleType { PushButton, ToggleButton }
    public enum toolBarPositionType { HorizontalTopCenter, HorizontalTopLeft, HorizontalTopRight, VerticalTopRight }
    public enum rotationType { Trackball, Turntable }
    public enum rotationCenterType { ViewportCenter, CursorLocation, Point }
    public enum zoomStyleType { AtCursorLocation, ViewportCenter }
    public enum originSymbolStyleType { Ball, CoordinateSystem }
    public enum coordinateSystemPositionType { TopRight, TopLeft, BottomLeft, BottomRight }
    public enum actionType { None, SelectByPick, SelectByBox, SelectVisibleByPick, Zoom, Pan, Rotate }
    public enum rendererType { OpenGL, DirectX, Native }
    public enum depthStencilStateType { DepthTestOff, DepthTestLessEqual, DepthTestEqual }
    public class MouseButton
    {
        public mouseButtonsZPR Button { get; set; }
        public modifierKeys ModifierKey { get; set; }
        public MouseButton(mouseButtonsZPR button, modifierKeys modifier) { Button = button; ModifierKey = modifier; }
    }
    /// <summary>The generic entity collection; the stand-in's is a plain list.</summary>
    public class EyeshotCollection<T> : List<T> { }
    /// <summary>Where overlays are drawn; nothing is drawn, the calls are accepted.</summary>
    public class ObjectManipulator
    {
        public bool Visible { get; set; }
        public void Cancel() { Visible = false; }
    }

    public class RenderContextBase
    {
        public void DrawLine(Point2D p1, Point2D p2) { }
        public void DrawLineLoop(Point2D[] points) { }
        public void DrawLineStrip(Point2D[] points) { }
        public void SetColorMaterial(Color color, bool blend) { }
        public void SetColorWireframe(Color color, bool blend) { }
        public void SetLineSize(float size, bool smooth = false, bool stipple = false) { }
        public void SetState(depthStencilStateType state) { }
    }
    public class DrawSceneParams { }

    public class Layer
    {
        public string Name { get; set; }
        public Color Color { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
        public float LineWeight { get; set; } = 1;
        public Layer(string name) { Name = name; }
        public Layer(string name, Color color) { Name = name; Color = color; }
        public override bool Equals(object obj) => obj is Layer l && string.Equals(l.Name, Name, StringComparison.OrdinalIgnoreCase);
        public override int GetHashCode() => (Name ?? "").ToUpperInvariant().GetHashCode();
    }

    public class LayerList : List<Layer>
    {
        public void TurnOn(int index) => this[index].Visible = true;
        public void TurnOff(int index) => this[index].Visible = false;
        public int Add(string name) { Add(new Layer(name)); return Count - 1; }
        public int Add(string name, Color color) { Add(new Layer(name, color)); return Count - 1; }
        public Layer this[string name] => this.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
        public int IndexOf(string name) => FindIndex(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public class EntityList : EyeshotCollection<Entity>
    {
        public void UpdateBoundingBox() { }
        public Point3D BoxMin
        {
            get { var m = this.Select(e => e.BoxMin).Where(p => p != null).ToList(); return m.Count == 0 ? null : new Point3D(m.Min(p => p.X), m.Min(p => p.Y), m.Min(p => p.Z)); }
        }
        public Point3D BoxMax
        {
            get { var m = this.Select(e => e.BoxMax).Where(p => p != null).ToList(); return m.Count == 0 ? null : new Point3D(m.Max(p => p.X), m.Max(p => p.Y), m.Max(p => p.Z)); }
        }
        public void Regen() { }
        public void ClearSelection() { foreach (var e in this) e.Selected = false; }
        public void Translate(double dx, double dy, double dz) { foreach (var e in this) e.Translate(dx, dy, dz); }
        public void DeleteSelected() => RemoveAll(e => e.Selected);
        public void SetCurrent(BlockReference br) { }
        public void AddRange(IEnumerable<Entity> items, int layerIndex) { foreach (var e in items) { e.LayerIndex = layerIndex; Add(e); } }
        public void AddRange(IEnumerable<Entity> items, int layerIndex, Color color) { foreach (var e in items) Add(e, layerIndex, color); }
        public void Add(Entity e, int layerIndex) { e.LayerIndex = layerIndex; Add(e); }
        public void Add(Entity e, int layerIndex, Color color) { e.LayerIndex = layerIndex; e.Color = color; e.ColorMethod = colorMethodType.byEntity; Add(e); }
        public IEnumerable<Entity> Selected => this.Where(e => e.Selected);
    }

    /// <summary>Curve helpers of the toolbox.</summary>
    public static class UtilityEx
    {
        /// <summary>Joins curves whose ends meet (within the tolerance) into chains; a chain of more than one curve
        /// becomes a CompositeCurve, a single curve stays as it is.</summary>
        public static ICurve[] GetConnectedCurves(IList<ICurve> curves, double tolerance)
        {
            var left = curves.ToList(); var result = new List<ICurve>();
            while (left.Count > 0)
            {
                var chain = new List<ICurve> { left[0] }; left.RemoveAt(0);
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    for (int i = 0; i < left.Count; i++)
                    {
                        var c = left[i];
                        if (Point3D.Distance(chain[chain.Count - 1].EndPoint, c.StartPoint) <= tolerance) { chain.Add(c); }
                        else if (Point3D.Distance(c.EndPoint, chain[0].StartPoint) <= tolerance) { chain.Insert(0, c); }
                        else continue;
                        left.RemoveAt(i); grown = true; break;
                    }
                }
                result.Add(chain.Count == 1 ? chain[0] : new CompositeCurve(chain));
            }
            return result.ToArray();
        }
    }

    public class Block
    {
        public string Name { get; set; }
        public EntityList Entities { get; } = new EntityList();
        public Block(string name) { Name = name; }
    }

    public class BlockDictionary : Dictionary<string, Block>
    {
        public void Add(Block b) => this[b.Name] = b;
    }

    public class MaterialDictionary : Dictionary<string, Material>
    {
        public void Add(Material m) => this[m.Name] = m;
    }

    public class Camera
    {
        public enum navigationType { Examine, Walk, Fly }
        public enum perspectiveFitType { Quick, Accurate }
        public Point3D Target { get; set; } = new Point3D();
        public Point3D Location { get; set; } = new Point3D();
        public double Distance { get; set; }
        public Quaternion Rotation { get; set; }
        public projectionType ProjectionMode { get; set; }
        public double FocalLength { get; set; }
        public double ZoomFactor { get; set; } = 1;
        public Camera() { }
        public Camera(Point3D target, double distance, Quaternion rotation, projectionType projection, double fieldOfView, double zoomFactor, bool zoomToFit)
        { Target = target; Distance = distance; Rotation = rotation; ProjectionMode = projection; FocalLength = fieldOfView; ZoomFactor = zoomFactor; }
    }

    public class Grid { public bool AutoSize { get; set; } /// <summary>The designer's display settings are not used: nothing is drawn.</summary>
        public Grid(params object[] displaySettings) { } public bool Visible { get; set; } public Point3D Min { get; set; } public Point3D Max { get; set; } public double Step { get; set; } }
    public class Legend { /// <summary>The designer's display settings are not used: nothing is drawn.</summary>
        public Legend(params object[] displaySettings) { } public bool Visible { get; set; } }
    /// <summary>A symbol drawn over the view (origin symbol, view cube).</summary>
    public abstract class UserInterfaceSymbolBase { public bool Visible { get; set; } }
    public class OriginSymbol : UserInterfaceSymbolBase { /// <summary>The designer's display settings are not used: nothing is drawn.</summary>
        public OriginSymbol(params object[] displaySettings) { } public originSymbolStyleType StyleMode { get; set; } }
    public class CoordinateSystemIcon { /// <summary>The designer's display settings are not used: nothing is drawn.</summary>
        public CoordinateSystemIcon(params object[] displaySettings) { } public bool Visible { get; set; } public coordinateSystemPositionType Position { get; set; } }
    public class ViewCubeIcon : UserInterfaceSymbolBase { /// <summary>The designer's display settings are not used: nothing is drawn.</summary>
        public ViewCubeIcon(params object[] displaySettings) { } public coordinateSystemPositionType Position { get; set; } }
    public class ToolBarButton
    {
        public ToolBarButton() { }
        public ToolBarButton(Image image, string name, string toolTip, toolBarButtonStyleType style, bool visible) { Image = image; Name = name; ToolTipText = toolTip; Style = style; Visible = visible; }
        public Image Image { get; set; } public string Name { get; set; } public string ToolTipText { get; set; } public toolBarButtonStyleType Style { get; set; } public bool Visible { get; set; } = true; public bool Pushed { get; set; }
    }
    public class ZoomWindowToolBarButton : ToolBarButton { public ZoomWindowToolBarButton(Image image, string name, string toolTip, toolBarButtonStyleType style, bool visible) : base(image, name, toolTip, style, visible) { } public ZoomWindowToolBarButton(string toolTip, toolBarButtonStyleType style, bool enabled, bool visible) : base(null, toolTip, toolTip, style, visible) { } }
    public class ZoomToolBarButton : ToolBarButton { public ZoomToolBarButton(Image image, string name, string toolTip, toolBarButtonStyleType style, bool visible) : base(image, name, toolTip, style, visible) { } public ZoomToolBarButton(string toolTip, toolBarButtonStyleType style, bool enabled, bool visible) : base(null, toolTip, toolTip, style, visible) { } }
    public class PanToolBarButton : ToolBarButton { public PanToolBarButton(Image image, string name, string toolTip, toolBarButtonStyleType style, bool visible) : base(image, name, toolTip, style, visible) { } public PanToolBarButton(string toolTip, toolBarButtonStyleType style, bool enabled, bool visible) : base(null, toolTip, toolTip, style, visible) { } }
    public class RotateToolBarButton : ToolBarButton { public RotateToolBarButton(Image image, string name, string toolTip, toolBarButtonStyleType style, bool visible) : base(image, name, toolTip, style, visible) { } public RotateToolBarButton(string toolTip, toolBarButtonStyleType style, bool enabled, bool visible) : base(null, toolTip, toolTip, style, visible) { } }
    public class ZoomFitToolBarButton : ToolBarButton { public ZoomFitToolBarButton(Image image, string name, string toolTip, toolBarButtonStyleType style, bool visible) : base(image, name, toolTip, style, visible) { } public ZoomFitToolBarButton(string toolTip, toolBarButtonStyleType style, bool enabled, bool visible) : base(null, toolTip, toolTip, style, visible) { } }
    /// <summary>A bar drawn over the view.</summary>
    public abstract class BarBase
    {
        /// <summary>Nothing is drawn, so the bar covers no point of the screen.</summary>
        public bool Contains(System.Drawing.Point location) => false;
    }
    public class ToolBar : BarBase
    {
        public ToolBar() { }
        public ToolBar(toolBarPositionType position, bool visible, ToolBarButton[] buttons) { Position = position; Visible = visible; Buttons = buttons; }
        public toolBarPositionType Position { get; set; } public bool Visible { get; set; } public ToolBarButton[] Buttons { get; set; } = new ToolBarButton[0];
    }
    /// <summary>A way of moving the view (zoom, pan, rotate) that can be switched off.</summary>
    public abstract class MovementSettingsBase { public bool Enabled { get; set; } = true; }
    public class MouseSettings : MovementSettingsBase { public mouseButtonsZPR MouseButton { get; set; } public modifierKeys ModifierKey { get; set; } public int StepFactor { get; set; } }
    public class ZoomSettings : MouseSettings { public ZoomSettings() { } public ZoomSettings(MouseButton button, int step, bool enabled, zoomStyleType style, params object[] displaySettings) { ModifierKey = button.ModifierKey; MouseButton = button.Button; StepFactor = step; Enabled = enabled; Style = style; } public zoomStyleType Style { get; set; } }
    public class PanSettings : MouseSettings { public PanSettings() { } public PanSettings(MouseButton button, int step, bool enabled) { ModifierKey = button.ModifierKey; MouseButton = button.Button; StepFactor = step; Enabled = enabled; } }
    public class RotateSettings : MouseSettings { public RotateSettings() { } public RotateSettings(MouseButton button, double step, bool enabled, double rotationFactor, rotationType type, params object[] displaySettings) { ModifierKey = button.ModifierKey; MouseButton = button.Button; Enabled = enabled; RotationMode = type; } public rotationType RotationMode { get; set; } public rotationCenterType RotationCenter { get; set; } }
    public class NavigationSettings { public NavigationSettings() { } public NavigationSettings(Camera.navigationType mode, params object[] displaySettings) { Mode = mode; } public Camera.navigationType Mode { get; set; } }

    /// <summary>One view of the model: its camera and the screen furniture; holds settings only.</summary>
    public class Viewport
    {
        public class SavedViewsManager { public SavedViewsManager() { } public SavedViewsManager(int max) { } }
        public Viewport() { }
        /// <summary>The designer's layout; only the camera, background and toolbar are kept.</summary>
        public Viewport(System.Drawing.Point location, Size size, BackgroundSettings background, Camera camera, ToolBar toolBar, Legend[] legends, params object[] displaySettings)
        { Background = background; Camera = camera; ToolBar = toolBar; Legends = legends; }
        public Camera Camera { get; set; } = new Camera();
        public Grid Grid { get; set; } = new Grid();
        public Legend[] Legends { get; set; } = new Legend[0];
        public OriginSymbol OriginSymbol { get; set; } = new OriginSymbol();
        public CoordinateSystemIcon CoordinateSystemIcon { get; set; } = new CoordinateSystemIcon();
        public ViewCubeIcon ViewCubeIcon { get; set; } = new ViewCubeIcon();
        public ToolBar ToolBar { get; set; } = new ToolBar();
        public ZoomSettings Zoom { get; set; } = new ZoomSettings();
        public PanSettings Pan { get; set; } = new PanSettings();
        public RotateSettings Rotate { get; set; } = new RotateSettings();
        public BackgroundSettings Background { get; set; } = new BackgroundSettings();
        public SavedViewsManager SavedViews { get; set; } = new SavedViewsManager();
        public displayType DisplayMode { get; set; }
        public viewType ViewType { get; set; }
        public void SetView(viewType v) => ViewType = v;
        public void ZoomFit() { }
    }

    /// <summary>The model control: holds entities, layers, materials, blocks and labels; draws nothing.</summary>
    public class ViewportLayout : Control, System.ComponentModel.ISupportInitialize
    {
        public EntityList Entities { get; } = new EntityList();
        public LayerList Layers { get; set; } = new LayerList { new Layer("Layer0") };   // a model starts with its default layer 0 (enTDLayerIndex.Layer0; TDLayerIndex finds it by name)
        public MaterialDictionary Materials { get; set; } = new MaterialDictionary();
        public BlockDictionary Blocks { get; } = new BlockDictionary();
        public List<devDept.Eyeshot.Labels.Label> Labels { get; } = new List<devDept.Eyeshot.Labels.Label>();
        public List<Viewport> Viewports { get; } = new List<Viewport> { new Viewport() };
        public Viewport ActiveViewport => Viewports[0];
        public Camera Camera => ActiveViewport.Camera;
        public actionType ActionMode { get; set; }
        public displayType DisplayMode { get; set; }
        public int ActiveLayerIndex { get; set; }
        public bool AntiAliasing { get; set; }
        public int AntiAliasingSamples { get; set; }
        public bool AskForAntiAliasing { get; set; }
        public bool AskForFsaa { get; set; }
        public Point3D[] BoundingBox => new[] { Entities.BoxMin, Entities.BoxMax };
        public rendererType Renderer { get; set; }
        public bool AutoHideLabels { get; set; }
        public bool MultipleSelection { get; set; }
        public int PickBoxSize { get; set; } = 5;
        public Grid Grid => ActiveViewport.Grid;
        public CoordinateSystemIcon CoordinateSystemIcon => ActiveViewport.CoordinateSystemIcon;
        public PanSettings Pan => ActiveViewport.Pan;
        public void InitializeViewports() { }
        public ToolBar ToolBar => ActiveViewport.ToolBar;
        public OriginSymbol OriginSymbol => ActiveViewport.OriginSymbol;
        public ViewCubeIcon ViewCubeIcon => ActiveViewport.ViewCubeIcon;
        public RotateSettings Rotate => ActiveViewport.Rotate;
        public BackgroundSettings Background => ActiveViewport.Background;
        protected RenderContextBase renderContext { get; } = new RenderContextBase();
        protected virtual void DrawOverlay(DrawSceneParams data) { }
        /// <summary>No view is drawn: a world point maps onto the screen through the XY plane unchanged.</summary>
        public Point3D WorldToScreen(Point3D p) => new Point3D(p.X, p.Y, 0);
        public Point3D WorldToScreen(double x, double y, double z) => new Point3D(x, y, 0);
        /// <summary>Nothing is drawn: repainting and swapping the back buffer do nothing.</summary>
        protected void PaintBackBuffer() { }
        protected void SwapBuffers() { }
        /// <summary>The move/rotate handles of the selected entities; never shown here.</summary>
        public ObjectManipulator ObjectManipulator { get; } = new ObjectManipulator();
        /// <summary>The inverse of WorldToScreen, onto the given plane.</summary>
        public bool ScreenToPlane(System.Drawing.Point mouse, Plane plane, out Point3D point)
        {
            point = plane.ProjectAt(new Point3D(mouse.X, mouse.Y, 0));
            return true;
        }
        public int GetEntityUnderMouseCursor(System.Drawing.Point p, bool firstOnly) => -1;
        /// <summary>Nothing is drawn: a blank image of the control's size times the factor.</summary>
        public void WriteToFileRaster(double factor, string fileName, System.Drawing.Imaging.ImageFormat format)
        {
            using (var b = RenderToBitmap(Math.Max(1, (int)Math.Ceiling(factor)))) b.Save(fileName, format);
        }
        public void ZoomFit() { }
        public void ZoomFit(int margin) { }
        /// <summary>Nothing is drawn: zooming to all entities leaves the camera as it is.</summary>
        public void ZoomAll() { }
        /// <summary>A designer's initialisation brackets: nothing to defer.</summary>
        public void BeginInit() { }
        public void EndInit() { }
        public void SetView(viewType v) => ActiveViewport.SetView(v);
        public void SetView(viewType v, bool zoomFit, bool animate) => ActiveViewport.SetView(v);
        /// <summary>Looks along the given direction: the camera is kept, nothing is drawn.</summary>
        public void SetView(Vector3D direction, bool zoomFit, int margin, bool animate) => ActiveViewport.ViewType = viewType.Other;
        public void Clear() { Entities.Clear(); Labels.Clear(); Blocks.Clear(); }
        public void Compile() { }
        public void UpdateBoundingBox() { }
        public void SaveView(out Camera camera) => camera = ActiveViewport.Camera;
        public void RestoreView(Camera camera) => ActiveViewport.Camera = camera;
        /// <summary>Nothing is drawn here, so there is no picture: a blank bitmap of the control's size.</summary>
        /// <summary>Nothing is drawn: a blank square image of the given size.</summary>
        public Bitmap GetThumbnail(int size) => RenderToBitmap(new Size(size, size));
        public Bitmap RenderToBitmap(int scale) => new Bitmap(Math.Max(1, Width * scale), Math.Max(1, Height * scale));
        public Bitmap RenderToBitmap(Size size) => new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
        public void CopyToClipboardRaster() { }
        public int GetEntityUnderMouseCursor(System.Drawing.Point p) => -1;
        public event EventHandler SelectionChanged;
        public event EventHandler WorkCompleted;
        protected void OnSelectionChanged() => SelectionChanged?.Invoke(this, EventArgs.Empty);
    }
}
