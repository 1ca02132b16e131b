/*
 * Gives the form one static method per operation it performs on the 3D viewport, its entities and
 * layers, file dialogs, strings, paths, WinForms controls and timers. Most arguments arrive as
 * object and are cast to the concrete type just before a single property access, event
 * subscription or library call. Results also go back as object, so a value that one method
 * returns, such as the viewport's Entities, Layers or Background, or a dialog's FileName, is
 * passed to another method that casts it again. None of the methods keeps state; every effect
 * lands on the objects passed in, and each method is marked NoInlining so it stays a separate
 * call. A wrong argument type throws InvalidCastException at the cast, and a null receiver throws
 * NullReferenceException at the member access.
 */
namespace ZalveZa.TD
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using devDept.Graphics;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using Support;
    using ZalveZa.DoorDesign;
    using ZalveZa.TDRef;
    using ZalveZa.UIControl;
    using ViewportInteraction;

    public partial class DxfNodeForm : Form
    {
        /// <summary>
        /// ReturnTrue and ReturnFalse always give their fixed value; NoInlining keeps each one a
        /// real call rather than a constant at the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue() => 
            true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse() => 
            false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TriggerMajorUpdate()
        {
            // Calls StartupHelper.Init and nothing more; nothing here stops a repeat, so each call
            // runs that initialisation again.
            StartupHelper.Init();
        }

        /// <summary>
        /// Both arguments are cast before the assignment, so an icon argument of another type
        /// throws before the form changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form) form).Icon = (Icon) icon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitViewportLayout(object viewport)
        {
            // Hands the viewport to TDHelper.InitViewport; the ViewportLayout cast is the only
            // check made here.
            TDHelper.InitViewport((ViewportLayout) viewport);
        }

        /// <summary>
        /// Returned as object so it can go straight to SetSymbolVisible, which casts it back to
        /// UserInterfaceSymbolBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOriginSymbol(object viewport) => 
            ((ViewportLayout) viewport).OriginSymbol;

        /// <summary>
        /// Because the cast is to the base symbol type, this one setter serves the origin symbol
        /// and any other object derived from UserInterfaceSymbolBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSymbolVisible(object symbol, bool visible)
        {
            ((UserInterfaceSymbolBase) symbol).Visible = visible;
        }

        /// <summary>
        /// The grid read here is the object whose Visible flag SetGridVisible sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGrid(object viewport) => 
            ((ViewportLayout) viewport).Grid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridVisible(object grid, bool visible)
        {
            ((Grid) grid).Visible = visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewCubeIcon(object viewport) => 
            ((ViewportLayout) viewport).ViewCubeIcon;

        /// <summary>
        /// The Rotate settings come back as object and are switched by SetMovementEnabled, whose
        /// MovementSettingsBase cast accepts any movement settings object, not only rotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRotateControl(object viewport) => 
            ((ViewportLayout) viewport).Rotate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMovementEnabled(object movement, bool enabled)
        {
            ((MovementSettingsBase) movement).Enabled = enabled;
        }

        /// <summary>
        /// Uses the one-argument SetView overload; ApplyViewTypeWithOptions further down passes two
        /// extra flags to the other overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyViewType(object viewport, viewType view)
        {
            ((ViewportLayout) viewport).SetView(view);
        }

        /// <summary>
        /// += adds to the control's handler list, so calling this twice with the same handler makes
        /// it run twice per MouseDown; nothing in this file unsubscribes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseDownHandler(object control, object handler)
        {
            ((Control) control).MouseDown += (MouseEventHandler) handler;
        }

        /// <summary>
        /// Same rule as the MouseDown helper: each call adds one more MouseMove subscription.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseMoveHandler(object control, object handler)
        {
            ((Control) control).MouseMove += (MouseEventHandler) handler;
        }

        /// <summary>
        /// Each call adds one more MouseUp subscription; the handler must be a MouseEventHandler or
        /// the cast throws before anything is attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseUpHandler(object control, object handler)
        {
            ((Control) control).MouseUp += (MouseEventHandler) handler;
        }

        /// <summary>
        /// Subscribes to LineMeasured; the handler's LineEventArgs is read through GetAmValue,
        /// whose Line then feeds GetLineLength, GetLineStartPoint and GetLineEndPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RegisterControllerHandlerA(object controller, object handler)
        {
            ((InteractiveViewport) controller).LineMeasured += (InteractiveViewport.LineEventHandler) handler;
        }

        /// <summary>
        /// Subscribes to SnapPicked; its SnapEventArgs give their points through GetAlValueA
        /// (EndPoint) and GetAlValueB (StartPoint).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RegisterControllerHandlerB(object controller, object handler)
        {
            ((InteractiveViewport) controller).SnapPicked += (InteractiveViewport.SnapEventHandler) handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoHideLabels(object viewport, bool value)
        {
            ((ViewportLayout) viewport).AutoHideLabels = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMultipleSelection(object viewport, bool value)
        {
            ((ViewportLayout) viewport).MultipleSelection = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAntiAliasing(object viewport, bool value)
        {
            ((ViewportLayout) viewport).AntiAliasing = value;
        }

        /// <summary>
        /// The background settings come back as object and go to SetBackgroundStyle, SetBottomColor
        /// and SetTopColor, each of which casts to BackgroundSettings and changes one value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBackground(object viewport) => 
            ((ViewportLayout) viewport).Background;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundStyle(object background, backgroundStyleType style)
        {
            ((BackgroundSettings) background).Style = style;
        }

        /// <summary>
        /// GetBlueColor, GetRedColor and GetBlackColor further down do the same for their own named
        /// colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor() => 
            Color.White;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBottomColor(object background, Color color)
        {
            ((BackgroundSettings) background).BottomColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopColor(object background, Color color)
        {
            ((BackgroundSettings) background).TopColor = color;
        }

        /// <summary>
        /// OnLoad is protected, so only code inside DxfNodeForm can call it; this static helper
        /// reaches it through the class and runs the form's Load handlers again on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseFormLoad(object form, object args)
        {
            ((DxfNodeForm) form).OnLoad((EventArgs) args);
        }

        /// <summary>
        /// The casts make == bind to string value comparison, so two separate string objects with
        /// equal text count as equal; compared as object they would be compared by reference. Two
        /// nulls are equal, but null and "" are not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringNotEqual(object first, object second) => 
            ((string) first) != ((string) second);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolItemVisible(object item, bool visible)
        {
            ((ToolStripItem) item).Visible = visible;
        }

        /// <summary>
        /// The negation of IsStringNotEqual, with the same value comparison through the string
        /// casts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEqual(object first, object second) => 
            ((string) first) == ((string) second);

        /// <summary>
        /// File.Exists returns false instead of throwing for a null, empty or malformed path and
        /// for a file the process cannot read, so false does not prove that the file is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path) => 
            File.Exists((string) path);

        /// <summary>
        /// ClearEntities, GetEntityCount and RemoveEntityAt cast the returned list to
        /// EyeshotCollection&lt;Entity&gt;, while RegenEntityList and UpdateEntityListBounds cast
        /// it to EntityList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntities(object viewport) => 
            ((ViewportLayout) viewport).Entities;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearEntities(object entities)
        {
            ((EyeshotCollection<Entity>) entities).Clear();
        }

        /// <summary>
        /// The + operator treats a null part as empty, so ("a", null, "b") gives "ab"; the result
        /// is never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third) => 
            ((string) first) + ((string) second) + ((string) third);

        /// <summary>
        /// The returned list is what GetLayerAt, TurnLayerOn and TurnLayerOff cast to LayerList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLayers(object viewport) => 
            ((ViewportLayout) viewport).Layers;

        /// <summary>
        /// The index must lie within the list; an index past the last layer throws from the
        /// LayerList indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLayerAt(object layers, int index) => 
            ((LayerList) layers)[index];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLayerName(object layer, object name)
        {
            ((Layer) layer).Name = (string) name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLayers(object viewport)
        {
            // Hands the viewport to TDLayerIndex.InitLayers; the indices later given to
            // SetEntityLayerIndex, TurnLayerOn and TurnLayerOff are positions in that same Layers
            // list.
            TDLayerIndex.InitLayers((ViewportLayout) viewport);
        }

        /// <summary>
        /// For example, "parts\door.dxf" gives "door"; only the last extension is dropped, so
        /// "door.v2.dxf" gives "door.v2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileNameOnly(object path) => 
            Path.GetFileNameWithoutExtension((string) path);

        /// <summary>
        /// For example, "parts\door.dxf" gives "parts"; a bare file name gives an empty string and
        /// a root path gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryOfPath(object path) => 
            Path.GetDirectoryName((string) path);

        /// <summary>
        /// LayerIndex is a position in the viewport's Layers list, the same index that GetLayerAt,
        /// TurnLayerOn and TurnLayerOff take.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEntityLayerIndex(object entity, int index)
        {
            ((Entity) entity).LayerIndex = index;
        }

        /// <summary>
        /// The colour method decides whether the entity is drawn in its own Color, set by
        /// SetEntityColor, or in its layer's colour; setting Color alone has no visible effect
        /// under a by-layer method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEntityColorMethod(object entity, colorMethodType method)
        {
            ((Entity) entity).ColorMethod = method;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlueColor() => 
            Color.Blue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEntityColor(object entity, Color color)
        {
            ((Entity) entity).Color = color;
        }

        /// <summary>
        /// Same null rule as ConcatThreeStrings: a null part adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object first, object second) => 
            ((string) first) + ((string) second);

        /// <summary>
        /// A separator is inserted when needed: "parts" and "door.dxf" give "parts\door.dxf" on
        /// Windows. If the second part is rooted, it is returned as is and the first part is
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object first, object second) => 
            Path.Combine((string) first, (string) second);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor() => 
            Color.Red;

        /// <summary>
        /// Uses the ZoomFit overload that takes a margin; ZoomFitAll below calls the overload
        /// without one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ZoomFitWithMargin(object viewport, int margin)
        {
            ((ViewportLayout) viewport).ZoomFit(margin);
        }

        /// <summary>
        /// Invalidate only marks the viewport for repainting; the drawing happens on the next
        /// paint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateViewport(object viewport)
        {
            ((ViewportLayout) viewport).Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor() => 
            Color.Black;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ZoomFitAll(object viewport)
        {
            ((ViewportLayout) viewport).ZoomFit();
        }

        /// <summary>
        /// Returns the ModelHelper.ReadSplitJointInfo result as object; the Split getters below
        /// cast it to DxfSplitJointInfo, so passing them the lap joint result from
        /// GetModelValueSecond throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModelValueFirst(object source) => 
            ModelHelper.ReadSplitJointInfo(source);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitInnerMidPointA(object info) => 
            ((DxfSplitJointInfo) info).InnerMidPointA;

        /// <summary>
        /// Reads X from a Point2D; GetPoint2DY reads Y, and GetPoint3DZ further down reads Z from a
        /// Point3D.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPoint2DX(object point) => 
            ((Point2D) point).X;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitGlassMidPointA(object info) => 
            ((DxfSplitJointInfo) info).GlassMidPointA;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitInnerMidPointB(object info) => 
            ((DxfSplitJointInfo) info).InnerMidPointB;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitGlassMidPointB(object info) => 
            ((DxfSplitJointInfo) info).GlassMidPointB;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPoint2DY(object point) => 
            ((Point2D) point).Y;

        /// <summary>
        /// The lap joint counterpart of GetModelValueFirst; its getters read InnerMidPointA,
        /// GlassMidPointA and LeftMidPointB, so its B point differs from the split joint's inner
        /// and glass B points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModelValueSecond(object source) => 
            ModelHelper.ReadLapJointInfo(source);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLapInnerMidPointA(object info) => 
            ((DxfLapJointInfo) info).InnerMidPointA;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLapGlassMidPointA(object info) => 
            ((DxfLapJointInfo) info).GlassMidPointA;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLapLeftMidPointB(object info) => 
            ((DxfLapJointInfo) info).LeftMidPointB;

        /// <summary>
        /// Only changes the Transformation; no entity moves until that transformation is passed to
        /// TransformEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MirrorTransformation(object transformation, object plane)
        {
            ((Transformation) transformation).Mirror((Plane) plane);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEntityLayerIndex(object entity) => 
            ((Entity) entity).LayerIndex;

        /// <summary>
        /// Both operands are cast first, so == resolves against Point3D operands, which can differ
        /// from comparing the two as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ArePoint3DEqual(object first, object second) => 
            ((Point3D) first) == ((Point3D) second);

        /// <summary>
        /// The full type name is needed because System.Drawing.Point is also in scope.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPointPosition(object point) => 
            ((devDept.Eyeshot.Entities.Point) point).Position;

        /// <summary>
        /// MoveNext must return true before Current is read, and it returns false once the items
        /// run out; DisposeObject can then release an enumerator that implements IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator) => 
            ((IEnumerator) enumerator).MoveNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable) disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEntityCount(object entities) => 
            ((EyeshotCollection<Entity>) entities).Count;

        /// <summary>
        /// Removing an item shifts every later entity down one index: removing index 2 of 5 moves
        /// the entity at 3 to 2. A loop that removes while counting up therefore skips one entity
        /// per removal, while counting down from Count - 1 does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveEntityAt(object entities, int index)
        {
            ((EyeshotCollection<Entity>) entities).RemoveAt(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEntitySelected(object entity, bool selected)
        {
            ((Entity) entity).Selected = selected;
        }

        /// <summary>
        /// Applies a Transformation built by MirrorTransformation or SetTranslation to one entity;
        /// RegenEntityList and InvalidateViewport are the helpers here that rebuild the list's
        /// graphics and repaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TransformEntity(object entity, object transformation)
        {
            ((Entity) entity).TransformBy((Transformation) transformation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RegenEntityList(object entities)
        {
            ((EntityList) entities).Regen();
        }

        /// <summary>
        /// Moves the entity by a Vector3D, such as the one that SubtractPoints builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TranslateEntity(object entity, object vector)
        {
            ((Entity) entity).Translate((Vector3D) vector);
        }

        /// <summary>
        /// Joins the items in order and treats null items as empty; a null array throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object values) => 
            string.Concat((string[]) values);

        /// <summary>
        /// The initial folder, filter and file name must be set before ShowCommonDialog to affect
        /// what the user first sees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogInitialDirectory(object dialog, object directory)
        {
            ((FileDialog) dialog).InitialDirectory = (string) directory;
        }

        /// <summary>
        /// The filter is made of "description|pattern" pairs joined by '|'; a malformed filter
        /// throws ArgumentException on assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object dialog, object filter)
        {
            ((FileDialog) dialog).Filter = (string) filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object dialog, object fileName)
        {
            ((FileDialog) dialog).FileName = (string) fileName;
        }

        /// <summary>
        /// Blocks until the user closes the dialog; the name from GetDialogFileName reflects the
        /// user's choice after an OK result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object dialog) => 
            ((CommonDialog) dialog).ShowDialog();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object dialog) => 
            ((FileDialog) dialog).FileName;

        /// <summary>
        /// The four-part version; null parts add nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object first, object second, object third, object fourth) => 
            ((string) first) + ((string) second) + ((string) third) + ((string) fourth);

        /// <summary>
        /// AppendLine adds the text plus Environment.NewLine and returns the same StringBuilder, so
        /// the result can be chained or ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendTextLine(object builder, object line) => 
            ((StringBuilder) builder).AppendLine((string) line);

        /// <summary>
        /// Passes the text to CommonFuntion.Zip and returns its result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ZipText(object text) => 
            CommonFuntion.Zip((string) text);

        /// <summary>
        /// WriteLine writes the text followed by the writer's NewLine string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteTextLine(object writer, object line)
        {
            ((TextWriter) writer).WriteLine((string) line);
        }

        /// <summary>
        /// Close flushes buffered text and releases the writer; for a StreamWriter the file is
        /// closed too, and any later write throws ObjectDisposedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer)
        {
            ((TextWriter) writer).Close();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
        /// return this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormDialogResult(object form, DialogResult result)
        {
            ((Form) form).DialogResult = result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyModelUpdate(object message)
        {
            // Passes the message to ModelHelper.ShowInfoMessage and does nothing else.
            ModelHelper.ShowInfoMessage(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object args) => 
            ((MouseEventArgs) args).Button;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static actionType GetActionMode(object viewport) => 
            ((ViewportLayout) viewport).ActionMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolBar(object viewport) => 
            ((ViewportLayout) viewport).ToolBar;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Point GetMouseLocation(object args) => 
            ((MouseEventArgs) args).Location;

        /// <summary>
        /// Tests the mouse location from GetMouseLocation against the toolbar that GetToolBar
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BarContainsPoint(object bar, System.Drawing.Point location) => 
            ((BarBase) bar).Contains(location);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEntityUnderCursor(object viewport, System.Drawing.Point location, bool selectableOnly) => 
            ((ViewportLayout) viewport).GetEntityUnderMouseCursor(location, selectableOnly);

        /// <summary>
        /// ShowDialog blocks until the form closes, for example when SetFormDialogResult gives it a
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form) => 
            ((Form) form).ShowDialog();

        /// <summary>
        /// Only a Dictionary&lt;int, double&gt; passes the cast; any other key or value type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDictionaryCount(object dictionary) => 
            ((Dictionary<int, double>) dictionary).Count;

        /// <summary>
        /// Builds a Vector3D from two Point3D values with Vector3D.Subtract, the kind of offset
        /// that TranslateEntity takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubtractPoints(object first, object second) => 
            Vector3D.Subtract((Point3D) first, (Point3D) second);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyViewTypeWithOptions(object viewport, viewType view, bool first, bool second)
        {
            ((ViewportLayout) viewport).SetView(view, first, second);
        }

        /// <summary>
        /// Calls ResetInteraction on the InteractiveViewport; SetControllerFlag below passes its
        /// bool to SetSnapEnabled on the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetControllerState(object controller)
        {
            ((InteractiveViewport) controller).ResetInteraction();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControllerFlag(object controller, bool enabled)
        {
            ((InteractiveViewport) controller).SetSnapEnabled(enabled);
        }

        /// <summary>
        /// Left + Width gives the right edge: Left 10 and Width 80 put it at 90. Top + Height gives
        /// the bottom in the same way, and setting Left or Top moves the control without resizing
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlLeft(object control) => 
            ((Control) control).Left;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control) => 
            ((Control) control).Width;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLeft(object control, int left)
        {
            ((Control) control).Left = left;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(object control) => 
            ((Control) control).Top;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control) => 
            ((Control) control).Height;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTop(object control, int top)
        {
            ((Control) control).Top = top;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAlValueA(object args) => 
            ((InteractiveViewport.SnapEventArgs) args).EndPoint;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPoint3DZ(object point) => 
            ((Point3D) point).Z;

        /// <summary>
        /// The coordinates are float, so a caller holding doubles must narrow them and loses
        /// precision beyond about seven significant digits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TransformPointCoords(object transformation, float x, float y, float z) => 
            ((Transformation) transformation).TransformPoint(x, y, z);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAlValueB(object args) => 
            ((InteractiveViewport.SnapEventArgs) args).StartPoint;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTranslation(object transformation, double x, double y, double z)
        {
            ((Transformation) transformation).Translation(x, y, z);
        }

        /// <summary>
        /// Timer here is the WinForms timer, so its Tick handlers run on the UI thread; StopTimer
        /// halts further ticks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartTimer(object timer)
        {
            ((Timer) timer).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTimer(object timer)
        {
            ((Timer) timer).Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAmValue(object args) => 
            ((InteractiveViewport.LineEventArgs) args).Line;

        /// <summary>
        /// The length of a straight line is the distance between its ends: (0,0,0) to (3,4,0) gives
        /// 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLineLength(object line) => 
            ((Line) line).Length();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineStartPoint(object line) => 
            ((Line) line).StartPoint;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineEndPoint(object line) => 
            ((Line) line).EndPoint;

        /// <summary>
        /// Math.Abs(-2.5) gives 2.5; NaN stays NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetAbsoluteValue(double value) => 
            Math.Abs(value);

        /// <summary>
        /// Blocks until the user closes the box and returns the button that was pressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon) => 
            MessageBox.Show((string) text, (string) caption, buttons, icon);

        /// <summary>
        /// SafeFileName is the name without its folder: "parts\door.dxf" gives "door.dxf". The cast
        /// needs an OpenFileDialog, so a SaveFileDialog throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSafeFileName(object dialog) => 
            ((OpenFileDialog) dialog).SafeFileName;

        /// <summary>
        /// Splitting "a,,b" on ',' gives "a", "", "b" with None and "a", "b" with
        /// RemoveEmptyEntries; a null separator array splits on white space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators, StringSplitOptions options) => 
            ((string) text).Split((char[]) separators, options);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolItemText(object item) => 
            ((ToolStripItem) item).Text;

        /// <summary>
        /// Trim removes only leading and trailing white space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object text) => 
            ((string) text).Trim();

        /// <summary>
        /// IndexOf(string) compares by the current culture and returns -1 when the value is absent.
        /// Because Substring throws ArgumentOutOfRangeException when startIndex + length passes the
        /// end, check for -1 first: "ab=cd" gives 2 for "=", and Substring(0, 2) gives "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value) => 
            ((string) text).IndexOf((string) value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringText(object text, int startIndex, int length) => 
            ((string) text).Substring(startIndex, length);

        /// <summary>
        /// EndsWith(string) is culture-sensitive and case-sensitive, so "door.DXF" does not end
        /// with ".dxf".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEndsWith(object text, object value) => 
            ((string) text).EndsWith((string) value);

        /// <summary>
        /// TurnOn and TurnOff take the same layer index that SetEntityLayerIndex gives to entities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TurnLayerOn(object layers, int index)
        {
            ((LayerList) layers).TurnOn(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolItemText(object item, object text)
        {
            ((ToolStripItem) item).Text = (string) text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TurnLayerOff(object layers, int index)
        {
            ((LayerList) layers).TurnOff(index);
        }

        /// <summary>
        /// Recomputes the entity list's bounding box from the entities' current geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateEntityListBounds(object entities)
        {
            ((EntityList) entities).UpdateBoundingBox();
        }
    }
}
