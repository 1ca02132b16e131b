/*
 * Event handlers for a DXF merge window with two Eyeshot viewports. In `viewport2` a section
 * drawing is imported, dragged into place by snapped point pairs and written to DXF. After saving,
 * `viewport` reloads the written file and adds a bounding box, width and height dimensions and a
 * name label. View and body buttons only store a mode (`sourceKind` or `bodyDefineType`) and
 * enable drawing; a later viewport event reads that mode, acts on it and resets it to None. Each
 * event handler catches its own exceptions and passes them to `ModelHelper.ShowInfoMessage`
 * through `ApplyModelHelper`. The short members at the end wrap a cast and one library call each.
 */
using a = System.Windows.Forms;
using devDept.Eyeshot;
using System;
using System.Drawing;
using System.IO;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using ZalveZa.DoorDesign;

namespace ZalveZa.TD
{
public partial class DxfMergeForm : a.Form
{
/// <summary>
/// Opens a DXF picker in the last used folder and imports the chosen file as cavity geometry.
/// Cancel changes nothing. `openPath` and `importMode` are assigned only after
/// `ImportCavityGeometry` returns, so if the import throws they keep their old values and the error
/// is shown.
/// </summary>
private void OnOpenFileClicked(object b, EventArgs e)
{
	try
	{
		a.OpenFileDialog openFileDialog = new a.OpenFileDialog();
		// The finally block disposes the dialog whether or not the import throws.
		try
		{
			openFileDialog.InitialDirectory = this.LastFilePath;
			openFileDialog.Filter = "Dxf files(.dxf)|*.dxf";
			if (openFileDialog.ShowDialog() == a.DialogResult.OK)
			{
				this.ImportCavityGeometry(openFileDialog.FileName);
				this.openPath = openFileDialog.FileName;
				this.importMode = DxfMergeForm.DxfImportMode.YZ;
			}
		}
		finally
		{
			if (openFileDialog != null)
			{
				openFileDialog.Dispose();
			}
		}
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Chooses XY as the drag mode: in `OnDragTransform`, XY falls to the else branch, which moves
/// along both X and Y. The view is set without a zoom fit and with animation, the current action
/// and selection are cleared, and line mode and snapping are turned on so the user can pick the two
/// drag points.
/// </summary>
private void OnPlaneViewClicked(object b, EventArgs e)
{
	try
	{
		this.sourceKind = DxfMergeForm.DxfSourceKind.XY;
		this.ApplyViewWithOptions(this.viewport2, (devDept.Eyeshot.viewType)4, false, true);
		this.ExecuteAiAction(this.viewport2);
		this.viewport2.lineModeEnabled = true;
		this.SetAiFlag(this.viewport2, true);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Same setup as the XY button, but XZ limits the next drag to the X axis only.
/// </summary>
private void OnTopViewClicked(object b, EventArgs e)
{
	try
	{
		this.sourceKind = DxfMergeForm.DxfSourceKind.XZ;
		this.ApplyViewWithOptions(this.viewport2, (devDept.Eyeshot.viewType)4, false, true);
		this.ExecuteAiAction(this.viewport2);
		this.viewport2.lineModeEnabled = true;
		this.SetAiFlag(this.viewport2, true);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Same setup again, but YZ limits the next drag to the Y axis only.
/// </summary>
private void OnRightViewClicked(object b, EventArgs e)
{
	try
	{
		this.sourceKind = DxfMergeForm.DxfSourceKind.YZ;
		this.ApplyViewWithOptions(this.viewport2, (devDept.Eyeshot.viewType)4, false, true);
		this.ExecuteAiAction(this.viewport2);
		this.viewport2.lineModeEnabled = true;
		this.SetAiFlag(this.viewport2, true);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Only records the Multi interaction state; the viewport itself is left unchanged.
/// </summary>
private void OnPickModeClicked(object b, EventArgs e)
{
	try
	{
		this.interactionState = DxfMergeForm.DxfTargetKind.Multi;
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Centres the spacing and origin labels horizontally over `viewport2`, and the height and bottom
/// labels vertically beside it, using integer division. Example: Left 10, Width 400 and a label 60
/// wide give 10 + 200 - 30 = 180.
/// </summary>
private void PositionLabels(object b, EventArgs e)
{
	try
	{
		this.spacingLabel.Left = this.viewport2.Left + this.viewport2.Width / 2 - this.spacingLabel.Width / 2;
		this.originLabel.Left = this.viewport2.Left + this.viewport2.Width / 2 - this.originLabel.Width / 2;
		this.heightLabel.Top = this.viewport2.Top + this.viewport2.Height / 2 - this.heightLabel.Height / 2;
		this.bottomLabel.Top = this.viewport2.Top + this.viewport2.Height / 2 - this.bottomLabel.Height / 2;
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Turns a snapped drag into a translation of the point layer's entities, using only the axes
/// allowed by `sourceKind`. Example: with start (5,2) and end (12,9), XZ gives (7,0,0), YZ gives
/// (0,7,0), and XY or None gives (7,7,0). Z is always 0.
/// </summary>
private void OnDragTransform(object b, ViewportInteraction.InteractiveViewport.SnapEventArgs e)
{
	try
	{
		devDept.Geometry.Transformation transformation = new devDept.Geometry.Transformation();
		// The start point is cast to `Point3D` to read Z, so the event's start point has to be a
		// `Point3D`.
		this.TransformPointCoords(transformation, (float)this.GetPoint2DX(this.GetAlValue(e)), (float)this.GetPoint2DY(this.GetAlValue(e)), (float)this.GetPoint3DZ(this.GetAlValue(e)));
		DxfMergeForm.DxfSourceKind currentKind = this.sourceKind;
		if (currentKind == DxfMergeForm.DxfSourceKind.XZ)
		{
			this.SetTranslation(transformation, this.GetPoint2DX(this.GetAlBap(e)) - this.GetPoint2DX(this.GetAlValue(e)), 0.0, 0.0);
		}
		else if (currentKind == DxfMergeForm.DxfSourceKind.YZ)
		{
			this.SetTranslation(transformation, 0.0, this.GetPoint2DY(this.GetAlBap(e)) - this.GetPoint2DY(this.GetAlValue(e)), 0.0);
		}
		else
		{
			this.SetTranslation(transformation, this.GetPoint2DX(this.GetAlBap(e)) - this.GetPoint2DX(this.GetAlValue(e)), this.GetPoint2DY(this.GetAlBap(e)) - this.GetPoint2DY(this.GetAlValue(e)), 0.0);
		}
		this.MergeLayerEntities(transformation, this.PointLayerId);
		// Resetting to None means the next drag moves along both axes unless a view button is
		// pressed again first.
		this.sourceKind = DxfMergeForm.DxfSourceKind.None;
		this.ZoomViewportFitAll(this.viewport2);
		this.InvalidateViewport(this.viewport2);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Keeps the latest line selection for later use; a new selection overwrites the previous one.
/// </summary>
private void OnViewportSelected(object b, ViewportInteraction.InteractiveViewport.LineEventArgs e)
{
	try
	{
		this.timer.Start();
		this.lastSelection = e;
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

private void OnImportClicked(object b, EventArgs e)
{
	try
	{
		a.OpenFileDialog openFileDialog = new a.OpenFileDialog();
		try
		{
			openFileDialog.InitialDirectory = this.LastFilePath;
			openFileDialog.Filter = "Dxf files(.dxf)|*.dxf";
			if (openFileDialog.ShowDialog() == a.DialogResult.OK)
			{
				// The viewport is cleared before the import runs, so an import that throws leaves
				// `viewport2` empty. `importPath` is updated only when the import succeeds.
				this.viewport2.Entities.Clear();
				this.ImportSectionGeometry(openFileDialog.FileName);
				this.importPath = openFileDialog.FileName;
			}
		}
		finally
		{
			if (openFileDialog != null)
			{
				openFileDialog.Dispose();
			}
		}
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Has two save paths. When `cavityFilePath` is set, the drawing is written straight to it and the
/// form is closed with OK. Otherwise the user picks a file, the drawing is written there, the
/// window switches to its second stage, and the written file is reloaded into `viewport` for
/// annotation.
/// </summary>
private void OnSaveClicked(object b, EventArgs e)
{
	try
	{
		if (this.cavityFilePath != "")
		{
			this.ClearSelection();
			// Layer 1 is hidden here; the dialog path below instead hides the line and point
			// layers by their stored ids.
			this.HideLayerEntities(1);
			ModelHelper.WriteDxf(this.viewport2, this.cavityFilePath, (linearUnitsType)3, true, true, (lineWeightUnitsType)1);
			this.ClearSelection();
			// Setting `DialogResult` on a modally shown form closes it; the return skips the
			// save-dialog path.
			this.DialogResult = a.DialogResult.OK;
			return;
		}
		a.SaveFileDialog saveFileDialog = new a.SaveFileDialog();
		try
		{
			saveFileDialog.InitialDirectory = this.LastFilePath;
			saveFileDialog.Filter = "Dxf files(.dxf)|*.dxf";
			if (saveFileDialog.ShowDialog() == a.DialogResult.OK)
			{
				// Selection is cleared before and after writing, so the exported drawing and the
				// view carry no selection state.
				this.ClearSelection();
				this.HideLayerEntities(this.LineLayerId);
				this.HideLayerEntities(this.PointLayerId);
				ModelHelper.WriteDxf(this.viewport2, saveFileDialog.FileName, (linearUnitsType)3, true, true, (lineWeightUnitsType)1);
				this.ClearSelection();
				// Shows the tool and edit menus and hides the import and preview controls,
				// switching the window from merging to annotating.
				this.toolPanel.Visible = true;
				this.cancelMenuItem.Visible = true;
				this.editMenuItem.Visible = true;
				this.resetMenuItem.Visible = true;
				this.previewPanel.Visible = false;
				this.fileMenuItem.Visible = false;
				this.undoMenuItem.Visible = false;
				this.redoMenuItem.Visible = false;
				this.fitMenuItem.Visible = false;
				this.exportMenuItem.Visible = false;
				this.importMenuItem.Visible = false;
				this.fitMenuItem2.Visible = false;
				// The layers are rebuilt and their indices assigned before `ImportDwgFile` runs,
				// because it and the drawing helpers it calls read `curveLayer`,
				// `dimensionLayerIndex` and `textLayer`.
				this.viewport.Entities.Clear();
				this.SetLayerName(this.GetLayerAt(this.GetLayers(this.viewport), 0), "Default");
				this.InitLayers(this.viewport);
				this.curveLayer = 1;
				this.dimensionLayerIndex = 2;
				this.textLayer = 3;
				this.dimStyleId = 4;
				this.centerLayerIndex = 5;
				this.arcLayer = 6;
				this.auxLayerIndex = 7;
				this.ImportDwgFile(saveFileDialog.FileName);
			}
		}
		finally
		{
			if (saveFileDialog != null)
			{
				saveFileDialog.Dispose();
			}
		}
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Loads curves from the file into `viewport` and colours them blue by entity. It then draws the
/// bounding box before the label, because `AddLabelText` reads the min/max fields that
/// `DrawBoundingBox` sets. Example: "dir/part.dxf" gives the label "part" and sets `LastFilePath`
/// to "dir", so the next dialog opens there.
/// </summary>
private void ImportDwgFile(string b)
{
	string text = Path.GetFileNameWithoutExtension(b);
	this.LastFilePath = Path.GetDirectoryName(b);
	List<CompositeCurve> list = ModelHelper.ImportDwg(this.viewport, b);
	foreach (CompositeCurve current in list)
	{
		current.LayerIndex = this.curveLayer;
		current.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
		current.Color = Color.Blue;
	}
	this.viewport.Entities.AddRange(list);
	this.DrawBoundingBox(list);
	this.AddLabelText(text);
	this.ApplyView(this.viewport, (devDept.Eyeshot.viewType)4);
	// Zoom fit uses a margin value of 100.
	this.ZoomViewportFitByIndex(this.viewport, 100);
	this.InvalidateViewport(this.viewport);
}

private void AddLabelText(string b)
{
	// Places the label at the box centre with text height 3. Example: X from 0 to 40 and Y from 0
	// to 20 put it at (20,10,0).
	devDept.Eyeshot.Entities.Text text = new devDept.Eyeshot.Entities.Text(new devDept.Geometry.Point3D((this.minX + this.maxX) / 2.0, (this.minY + this.maxY) / 2.0, 0.0), b, 3.0, (devDept.Eyeshot.Entities.Text.alignmentType)4);
	text.LayerIndex = this.textLayer;
	text.Color = Color.Blue;
	text.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	this.viewport.Entities.Add(text);
}

/// <summary>
/// Finds the combined XY extent of the curves and draws four light-gray edges plus a width and a
/// height dimension on the dimension layer. The extremes start at `double.MaxValue` and
/// `double.MinValue`, so an empty list leaves them at those values and they are used as they stand.
/// </summary>
private void DrawBoundingBox(List<CompositeCurve> b)
{
	this.minX = double.MaxValue;
	this.minY = double.MaxValue;
	this.maxX = double.MinValue;
	this.maxY = double.MinValue;
	foreach (CompositeCurve item in b)
	{
		this.minX = Math.Min(item.BoxMin.X, this.minX);
		this.minY = Math.Min(item.BoxMin.Y, this.minY);
		this.maxX = Math.Max(item.BoxMax.X, this.maxX);
		this.maxY = Math.Max(item.BoxMax.Y, this.maxY);
	}
	Line line = new Line(new Point3D(this.minX, this.minY, 0.0), new Point3D(this.maxX, this.minY, 0.0));
	Line line2 = new Line(new Point3D(this.minX, this.maxY, 0.0), new Point3D(this.maxX, this.maxY, 0.0));
	Line line3 = new Line(new Point3D(this.minX, this.minY, 0.0), new Point3D(this.minX, this.maxY, 0.0));
	Line line4 = new Line(new Point3D(this.maxX, this.minY, 0.0), new Point3D(this.maxX, this.maxY, 0.0));
	line.LayerIndex = this.dimensionLayerIndex;
	line.Color = Color.LightGray;
	line.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	line2.LayerIndex = this.dimensionLayerIndex;
	line2.Color = Color.LightGray;
	line2.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	line3.LayerIndex = this.dimensionLayerIndex;
	line3.Color = Color.LightGray;
	line3.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	line4.LayerIndex = this.dimensionLayerIndex;
	line4.Color = Color.LightGray;
	line4.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	this.viewport.Entities.Add(line);
	this.viewport.Entities.Add(line2);
	this.viewport.Entities.Add(line3);
	this.viewport.Entities.Add(line4);
	devDept.Geometry.Plane xY = devDept.Geometry.Plane.XY;
	// The width dimension runs along the XY plane, with its text position 10 units above the top
	// edge and centred in X.
	LinearDim linearDim = new LinearDim(xY, new Point3D(this.minX, this.minY, 0.0), new Point3D(this.maxX, this.maxY, 0.0), new Point3D(this.minX + (this.maxX - this.minX) / 2.0, this.maxY + 10.0, 0.0), 2.0);
	linearDim.LayerIndex = this.dimensionLayerIndex;
	linearDim.Color = Color.LightGray;
	linearDim.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	// Rounds the width to one decimal, halves away from zero. Example: 40.25 gives "W=40.3". The
	// "#.0" format drops a leading zero, so 0.4 gives "W=.4".
	linearDim.TextOverride = "W=" + Math.Round(this.maxX - this.minX, 1, MidpointRounding.AwayFromZero).ToString("#.0");
	// The text gap and text location are set only on the width dimension, not on the height
	// dimension.
	linearDim.TextGap = -3.0;
	linearDim.TextLocation = (devDept.Eyeshot.Entities.Dimension.elementPositionType)0;
	this.viewport.Entities.Add(linearDim);
	// Rotates the plane 90 degrees about Z at the origin, so the second dimension measures along
	// Y; its text sits 10 units right of the right edge.
	xY.Rotate(1.5707963267948966, devDept.Geometry.Vector3D.AxisZ, devDept.Geometry.Point3D.Origin);
	LinearDim linearDim2 = new LinearDim(xY, new Point3D(this.minX, this.minY, 0.0), new Point3D(this.maxX, this.maxY, 0.0), new Point3D(this.maxX + 10.0, this.minY + (this.maxY - this.minY) / 2.0, 0.0), 2.0);
	linearDim2.LayerIndex = this.dimensionLayerIndex;
	linearDim2.Color = Color.LightGray;
	linearDim2.ColorMethod = (devDept.Eyeshot.Entities.colorMethodType)0;
	linearDim2.TextOverride = "H=" + Math.Round(this.maxY - this.minY, 1, MidpointRounding.AwayFromZero).ToString("#.0");
	this.viewport.Entities.Add(linearDim2);
}

/// <summary>
/// Arms body-height definition: the next line drawn in `viewport` is handled by `OnDefineBodyDim`
/// as a height. Drawing and object snap are enabled after the action and selection are reset.
/// </summary>
private void OnBodyHeightClicked(object b, EventArgs e)
{
	try
	{
		this.bodyDefineType = enDefineType.BodyHeight;
		this.ApplyViewWithOptions(this.viewport, (devDept.Eyeshot.viewType)4, false, true);
		this.ExecuteLayoutBkb(this.viewport);
		this.viewport.drawingLine = true;
		this.SetObjectSnapEnabled(this.viewport, true);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Same setup as the height button, but the drawn line is taken as the body width.
/// </summary>
private void OnBodyWidthClicked(object b, EventArgs e)
{
	try
	{
		this.bodyDefineType = enDefineType.BodyWidth;
		this.ApplyViewWithOptions(this.viewport, (devDept.Eyeshot.viewType)4, false, true);
		this.ExecuteLayoutBkb(this.viewport);
		this.viewport.drawingLine = true;
		this.SetObjectSnapEnabled(this.viewport, true);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

/// <summary>
/// Reads the line the user drew and applies it according to `bodyDefineType`. For width or height,
/// two equal coordinates throw an error. That skips the reset to None, so the same mode stays armed
/// and the user can draw again.
/// </summary>
private void OnDefineBodyDim(object b, DxfViewportLayout.DefineBodyDimEventArgs e)
{
	double num;
	try
	{
		if (this.bodyDefineType == enDefineType.BodyWidth)
		{
			if (this.GetPoint2DX(this.GetLineStartPoint(this.GetBodyDimValue(e))) == this.GetPoint2DX(this.GetLineEndPoint(this.GetBodyDimValue(e))))
			{
				throw new Exception("腔体宽度不能为零。");
			}
			// Both fields hold X coordinates of the line ends, sorted ascending. Example: X values
			// 30 and 10 give `bodyOriginX` 10 and `bodyOriginY` 30.
			this.bodyOriginX = this.GetPoint2DX(this.GetLineStartPoint(this.GetBodyDimValue(e)));
			this.bodyOriginY = this.GetPoint2DX(this.GetLineEndPoint(this.GetBodyDimValue(e)));
			if (this.bodyOriginX > this.bodyOriginY)
			{
				num = this.bodyOriginX;
				this.bodyOriginX = this.bodyOriginY;
				this.bodyOriginY = num;
			}
			this.DrawWidthDimensions(this.bodyOriginX, this.bodyOriginY);
		}
		else if (this.bodyDefineType == enDefineType.BodyHeight)
		{
			if (this.GetPoint2DY(this.GetLineStartPoint(this.GetBodyDimValue(e))) == this.GetPoint2DY(this.GetLineEndPoint(this.GetBodyDimValue(e))))
			{
				throw new Exception("腔体高度不能为零。");
			}
			// Both fields hold Y coordinates of the line ends, sorted so `bodyDepth` is at most
			// `bodyDepthLimit`.
			this.bodyDepth = this.GetPoint2DY(this.GetLineStartPoint(this.GetBodyDimValue(e)));
			this.bodyDepthLimit = this.GetPoint2DY(this.GetLineEndPoint(this.GetBodyDimValue(e)));
			if (this.bodyDepth > this.bodyDepthLimit)
			{
				num = this.bodyDepth;
				this.bodyDepth = this.bodyDepthLimit;
				this.bodyDepthLimit = num;
			}
			this.DrawHeightDimensions(this.bodyDepth, this.bodyDepthLimit);
		}
		else if (this.bodyDefineType == enDefineType.BasePoint)
		{
			// For BasePoint, the line's start and end are kept as `Point3D` values, then the base
			// layer is cleared.
			this.basePoint = (Point3D)this.GetLineStartPoint(this.GetBodyDimValue(e));
			this.cornerPoint = (Point3D)this.GetLineEndPoint(this.GetBodyDimValue(e));
			this.ClearBaseLayer();
		}
		// The mode is reset after any successful branch, and also when no mode is set, so each
		// drawn line needs its own button press.
		this.bodyDefineType = enDefineType.None;
		this.ZoomViewportFitAll(this.viewport);
	}
	catch (Exception ex)
	{
	    this.ApplyModelHelper(ex);
	}
}

// Accessors the window's handlers call (lost with the rest of this piece), each a cast and one call.
double GetPoint2DX(object point) => ((Point2D)point).X;
double GetPoint2DY(object point) => ((Point2D)point).Y;
double GetPoint3DZ(object point) => ((Point3D)point).Z;
/// <summary>
/// Views and event arguments reach these helpers as object and are cast here, so passing the wrong
/// type fails with an `InvalidCastException`.
/// </summary>
EntityList GetEntities(object viewport) => ((ViewportLayout)viewport).Entities;
void ZoomViewportFitAll(object viewport) { ((ViewportLayout)viewport).ZoomFit(); }
/// <summary>
/// Same as `ZoomViewportFitAll`, but passes a margin to `ZoomFit`.
/// </summary>
void ZoomViewportFitByIndex(object viewport, int margin) { ((ViewportLayout)viewport).ZoomFit(margin); }
void InvalidateViewport(object viewport) { ((ViewportLayout)viewport).Invalidate(); }
/// <summary>
/// The two readers load split-joint and lap-joint data from a file; the getters below cast the
/// result back to its type.
/// </summary>
object ReadModelValue(string fileName) => ModelHelper.ReadSplitJointInfo(fileName);
object ReadModelValue2(string fileName) => ModelHelper.ReadLapJointInfo(fileName);
object GetSplitInnerMidPointA(object info) => ((DxfSplitJointInfo)info).InnerMidPointA;
object GetSplitGlassMidPointA(object info) => ((DxfSplitJointInfo)info).GlassMidPointA;
object GetSplitInnerMidPointB(object info) => ((DxfSplitJointInfo)info).InnerMidPointB;
object GetSplitGlassMidPointB(object info) => ((DxfSplitJointInfo)info).GlassMidPointB;
object GetLapInnerMidPointA(object info) => ((DxfLapJointInfo)info).InnerMidPointA;
object GetLapGlassMidPointA(object info) => ((DxfLapJointInfo)info).GlassMidPointA;
object GetLapLeftMidPointB(object info) => ((DxfLapJointInfo)info).LeftMidPointB;
void MirrorByPlane(Transformation trans, Plane plane) { trans.Mirror(plane); }
object GetPointPosition(devDept.Eyeshot.Entities.Point point) => point.Position;
void ApplyModelHelper(Exception ex) { ModelHelper.ShowInfoMessage(ex); }
void ApplyView(object viewport, viewType view) { ((ViewportLayout)viewport).SetView(view); }
void ApplyViewWithOptions(object viewport, viewType view, bool zoomFit, bool animate) { ((ViewportLayout)viewport).SetView(view, zoomFit, animate); }
/// <summary>Back to plain viewing before a line is drawn: no view action, nothing selected.</summary>
void ExecuteAiAction(object viewport) { ((ViewportLayout)viewport).ActionMode = actionType.None; ((ViewportLayout)viewport).Entities.ClearSelection(); }
/// <summary>
/// Does the same as `ExecuteAiAction` on the body viewport.
/// </summary>
void ExecuteLayoutBkb(object viewport) { ExecuteAiAction(viewport); }
/// <summary>
/// Casts to the interactive viewport type to switch snapping for the drag-based handlers.
/// </summary>
void SetAiFlag(object viewport, bool value) { ((ViewportInteraction.InteractiveViewport)viewport).SetSnapEnabled(value); }
void SetDisplayFlag(object viewport, bool value) { ((ViewportInteraction.InteractiveViewport)viewport).SetRedrawPending(value); }
/// <summary>
/// `SetObjectSnapEnabled` and `SetWaitingForSelection` set plain fields on `DxfViewportLayout`
/// rather than calling a method.
/// </summary>
void SetObjectSnapEnabled(object viewport, bool value) { ((DxfViewportLayout)viewport).objectSnapEnabled = value; }
void SetWaitingForSelection(object viewport, bool value) { ((DxfViewportLayout)viewport).waitingForSelection = value; }
/// <summary>Where the drag started (the snap's start) and where it ended.</summary>
object GetAlValue(ViewportInteraction.InteractiveViewport.SnapEventArgs e) => e.StartPoint;
/// <summary>
/// End point of the drag; `OnDragTransform` subtracts the start from it to get the move.
/// </summary>
object GetAlBap(ViewportInteraction.InteractiveViewport.SnapEventArgs e) => e.EndPoint;
object TransformPointCoords(Transformation trans, float x, float y, float z) => trans.TransformPoint(x, y, z);
void SetTranslation(Transformation trans, double x, double y, double z) { trans.Translation(x, y, z); }
object GetLayers(object viewport) => ((ViewportLayout)viewport).Layers;
/// <summary>
/// Indexes the layer list by position; `OnSaveClicked` uses index 0 to rename the first layer.
/// </summary>
object GetLayerAt(object layers, int index) => ((LayerList)layers)[index];
void SetLayerName(object layer, string name) { ((Layer)layer).Name = name; }
void InitLayers(object viewport) { ZalveZa.TD.TDLayerIndex.InitLayers((ViewportLayout)viewport); }
/// <summary>
/// The drawn body line; its ends are read through `ICurve` by the two accessors below.
/// </summary>
object GetBodyDimValue(DxfViewportLayout.DefineBodyDimEventArgs e) => e.GetBodyLine();
object GetLineStartPoint(object line) => ((ICurve)line).StartPoint;
object GetLineEndPoint(object line) => ((ICurve)line).EndPoint;
void SetDimensionTextOverride(object dim, string text) { ((Dimension)dim).TextOverride = text; }
void SetDimensionTextGap(object dim, double gap) { ((Dimension)dim).TextGap = gap; }
void SetDimensionTextLocation(object dim, Dimension.elementPositionType location) { ((Dimension)dim).TextLocation = location; }
/// <summary>
/// Passes the text to `CommonFuntion.Zip` and returns its result unchanged.
/// </summary>
object ZipText(string text) => ZalveZa.UIControl.CommonFuntion.Zip(text);
void SetViewportCubeIcon(Viewport viewport, ViewCubeIcon icon) { viewport.ViewCubeIcon = icon; }
}
}
