/*
 * Draws a light-gray bounding rectangle with width and height dimensions around a set of composite
 * curves, and places a label at its centre. It records body limits and two points picked in the
 * viewport, and saves the drawing to DXF. AddBoundingOutline sets the Bounds fields, which
 * AddLabel, AddWidthDimensions and AddHeightDimension then read, so it must run before them.
 * OnDefineBodyDim sets the Body fields and points that RefreshDimensionTextBoxes shows as offsets.
 * Each kind of generated entity sits on its own layer, so RemoveEntitiesOnLayer can clear and
 * rebuild one kind without touching the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using System.Reflection.Emit;
using System.IO;
using System.Runtime.CompilerServices;
using Entities = devDept.Eyeshot.Entities;

namespace ZalveZa.TD
{
    public partial class DxfForm : System.Windows.Forms.Form
    {
        #region Methods

        //显示画布里的对象边界信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddBoundingOutline(List<CompositeCurve> distcompcurve)
        {
            // Start from inverted extremes so the first curve's box always replaces them. With an
            // empty list the bounds stay at double.MaxValue and double.MinValue, and the lines and
            // dimensions below are built from those values.
            BoundsMinX = double.MaxValue; BoundsMinY = double.MaxValue; BoundsMaxX = double.MinValue; BoundsMaxY = double.MinValue;
            // The union of all boxes is taken. For example, boxes (0,0)-(10,5) and (8,-2)-(20,4)
            // give bounds (0,-2)-(20,5), so W=20.0 and H=7.0.
            foreach (var goods in distcompcurve)
            {
                BoundsMinX = Math.Min(goods.BoxMin.X, BoundsMinX);
                BoundsMinY = Math.Min(goods.BoxMin.Y, BoundsMinY);
                BoundsMaxX = Math.Max(goods.BoxMax.X, BoundsMaxX);
                BoundsMaxY = Math.Max(goods.BoxMax.Y, BoundsMaxY);
            }
            // Bottom, top, left and right edges of the rectangle at z = 0.
            Entities.Line newline1 = new Entities.Line(new Point3D(BoundsMinX, BoundsMinY, 0), new Point3D(BoundsMaxX, BoundsMinY, 0));
            Entities.Line newline2 = new Entities.Line(new Point3D(BoundsMinX, BoundsMaxY, 0), new Point3D(BoundsMaxX, BoundsMaxY, 0));
            Entities.Line newline3 = new Entities.Line(new Point3D(BoundsMinX, BoundsMinY, 0), new Point3D(BoundsMinX, BoundsMaxY, 0));
            Entities.Line newline4 = new Entities.Line(new Point3D(BoundsMaxX, BoundsMinY, 0), new Point3D(BoundsMaxX, BoundsMaxY, 0));

            // Every generated entity goes on OutlineLayer, so TransformEntities can remove the
            // whole outline in one call before redrawing it.
            newline1.LayerIndex = OutlineLayer; newline1.Color = System.Drawing.Color.LightGray; newline1.ColorMethod = colorMethodType.byEntity;
            newline2.LayerIndex = OutlineLayer; newline2.Color = System.Drawing.Color.LightGray; newline2.ColorMethod = colorMethodType.byEntity;
            newline3.LayerIndex = OutlineLayer; newline3.Color = System.Drawing.Color.LightGray; newline3.ColorMethod = colorMethodType.byEntity;
            newline4.LayerIndex = OutlineLayer; newline4.Color = System.Drawing.Color.LightGray; newline4.ColorMethod = colorMethodType.byEntity;

            this.viewport.Entities.Add(newline1);
            this.viewport.Entities.Add(newline2);
            this.viewport.Entities.Add(newline3);
            this.viewport.Entities.Add(newline4);

            Plane square = Plane.XY; //边界标注

            // Horizontal dimension across the full width, with its text placed at the middle and
            // 10 units above the top edge.
            Entities.LinearDim new1 = new Entities.LinearDim(square, new Point3D(BoundsMinX, BoundsMinY, 0), new Point3D(BoundsMaxX, BoundsMaxY, 0), new Point3D(BoundsMinX + (BoundsMaxX - BoundsMinX) / 2, BoundsMaxY + 10, 0), 2);
            new1.LayerIndex = OutlineLayer; new1.Color = System.Drawing.Color.LightGray; new1.ColorMethod = colorMethodType.byEntity;
            // The "#.0" format drops a leading zero, so a width of 0.4 shows as "W=.4", while 20
            // shows as "W=20.0".
            new1.TextOverride = "W=" + Math.Round((BoundsMaxX - BoundsMinX), 1, MidpointRounding.AwayFromZero).ToString("#.0");
            new1.TextGap = -3;
            new1.TextLocation = Entities.Dimension.elementPositionType.Above;

            this.viewport.Entities.Add(new1);

            // Rotating the plane a quarter turn about Z makes the next dimension measure along Y.
            // This happens only after the width dimension has been built on the unrotated plane.
            square.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Vertical dimension placed 10 units right of the right edge, at the middle of the
            // height.
            Entities.LinearDim new2 = new Entities.LinearDim(square, new Point3D(BoundsMinX, BoundsMinY, 0), new Point3D(BoundsMaxX, BoundsMaxY, 0), new Point3D(BoundsMaxX + 10, BoundsMinY + (BoundsMaxY - BoundsMinY) / 2, 0), 2);
            new2.LayerIndex = OutlineLayer; new2.Color = System.Drawing.Color.LightGray; new2.ColorMethod = colorMethodType.byEntity;
            new2.TextOverride = "H=" + Math.Round((BoundsMaxY - BoundsMinY), 1, MidpointRounding.AwayFromZero).ToString("#.0");
            this.viewport.Entities.Add(new2);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveEntitiesOnLayer(int numberlayer)
        {
            // The loop walks backwards so that RemoveAt does not shift entities that have not been
            // checked yet.
            for (var i = viewport.Entities.Count - 1; i >= 0; i--)
            {
                if (viewport.Entities[i].LayerIndex != numberlayer) continue;
                viewport.Entities.RemoveAt(i);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideEntitiesOnLayer(int numberlayer)
        {
            // Marks every entity on the given layer as selected and leaves all other entities as
            // they are.
            foreach (var entity in viewport.Entities)
            {
                if (entity.LayerIndex != numberlayer) continue;
                entity.Selected = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAllEntities()
        {
            // Clears the selection flag on every entity in the viewport.
            foreach (var entity in viewport.Entities)
            {
                entity.Selected = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddLabel() //边界标注文本
        {
            // The label is centred on the current Bounds with text height 3, so it is only placed
            // correctly after AddBoundingOutline has run.
            Entities.Text newtext = new Entities.Text(new Point3D((BoundsMinX + BoundsMaxX) / 2, (BoundsMinY + BoundsMaxY) / 2, 0),
                LabelText, 3, Entities.Text.alignmentType.MiddleCenter);

            newtext.LayerIndex = cap;
            newtext.Color = System.Drawing.Color.Blue;
            newtext.ColorMethod = colorMethodType.byEntity;
            this.viewport.Entities.Add(newtext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDefineBodyDim(object sender, DxfViewportLayout.DefineBodyDimEventArgs e)
        {
            try
            {
                // currentDefineType picks how the picked segment in e.Value is used: as body
                // width, as body height, or as base and second points.
                if (currentDefineType == enDefineType.BodyWidth)
                {
                    // A vertical pick has zero width. The exception jumps to the catch block,
                    // which skips the reset below and leaves the define mode active.
                    if (e.Value.StartPoint.X == e.Value.EndPoint.X)
                    {
                        throw new Exception("腔体宽度不能为零。");
                    }
                    BodyMinX = e.Value.StartPoint.X;
                    BodyMaxX = e.Value.EndPoint.X;
                    // Picks may be made right to left. A start X of 50 and an end X of 20 gives
                    // BodyMinX = 20 and BodyMaxX = 50.
                    if (BodyMinX > BodyMaxX)
                    {
                        double temp = BodyMinX;
                        BodyMinX = BodyMaxX;
                        BodyMaxX = temp;
                    }
                    AddWidthDimensions(BodyMinX, BodyMaxX);
                }
                else if (currentDefineType == enDefineType.BodyHeight)
                {
                    if (e.Value.StartPoint.Y == e.Value.EndPoint.Y)
                    {
                        throw new Exception("腔体高度不能为零。");
                    }
                    BodyMinY = e.Value.StartPoint.Y;
                    BodyMaxY = e.Value.EndPoint.Y;
                    if (BodyMinY > BodyMaxY)
                    {
                        double temp = BodyMinY;
                        BodyMinY = BodyMaxY;
                        BodyMaxY = temp;
                    }
                    AddHeightDimension(BodyMinY, BodyMaxY);
                }
                else if (currentDefineType == enDefineType.BasePoint)
                {
                    // The start of the pick becomes BasePoint and the end becomes SecondPoint.
                    BasePoint = (Point3D)e.Value.StartPoint;
                    SecondPoint = (Point3D)e.Value.EndPoint;
                    UpdateDimensionLayers();
                }
                // Reached only after a successful pick, so each define mode handles exactly one
                // segment.
                currentDefineType = enDefineType.None;
                viewport.ZoomFit();
            }
            catch (Exception ex)
            {
                ProcessModel(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshDimensionTextBoxes()
        {
            // Each point is checked for null on its own, so the base fields can be filled while
            // the second point is still unset.
            if (BasePoint != null)
            {
                // Values are shown relative to the body's lower-left corner with up to two
                // decimals. A BasePoint X of 35 with BodyMinX 20 shows as "15".
                BaseXBox.Text = (BasePoint.X - BodyMinX).ToString("0.##");
                BaseYBox.Text = (BasePoint.Y - BodyMinY).ToString("0.##");
            }
            if (SecondPoint == null) return;
            SecondXBox.Text = (SecondPoint.X - BodyMinX).ToString("0.##");
            SecondYBox.Text = (SecondPoint.Y - BodyMinY).ToString("0.##");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddWidthDimensions(double bodyMinX, double bodyMaxX)
        {
            LinearDim new4;

            // Clears the earlier width dimensions and TempLayer, so defining the width again
            // replaces the old dimensions.
            RemoveEntitiesOnLayer(DimensionLayer);
            RemoveEntitiesOnLayer(TempLayer);
            Plane square16 = Plane.XY;

            // Body width, with all three dimensions placed 10 units below the outline. With bounds
            // 0..100 and a body of 20..50, the three labels read "腔体宽=30.0", "20.0" and "50.0".
            new4 = new LinearDim(square16, new Point3D(bodyMinX, BoundsMinY, 0), new Point3D(bodyMaxX, BoundsMaxY, 0), new Point3D(bodyMinX + (bodyMaxX - bodyMinX) / 2, BoundsMinY - 10, 0), 2);
            new4.LayerIndex = DimensionLayer; new4.Color = System.Drawing.Color.LightGray; new4.ColorMethod = colorMethodType.byEntity;
            new4.TextOverride = "腔体宽=" + Math.Round(bodyMaxX - bodyMinX, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            new4.TextGap = 2;
            new4.TextLocation = Entities.Dimension.elementPositionType.Below;
            this.viewport.Entities.Add(new4);

            // Left margin, from the outline's left edge to the body's left edge.
            new4 = new LinearDim(square16, new Point3D(BoundsMinX, BoundsMinY, 0), new Point3D(bodyMinX, BoundsMaxY, 0), new Point3D(BoundsMinX + (bodyMinX - BoundsMinX) / 2, BoundsMinY - 10, 0), 2);
            new4.LayerIndex = DimensionLayer; new4.Color = System.Drawing.Color.LightGray; new4.ColorMethod = colorMethodType.byEntity;
            new4.TextOverride = Math.Round(bodyMinX - BoundsMinX, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            new4.TextGap = -3; //防止尺寸线压线文字
            new4.TextLocation = Entities.Dimension.elementPositionType.Above;
            this.viewport.Entities.Add(new4);

            // Right margin, from the body's right edge to the outline's right edge.
            new4 = new LinearDim(square16, new Point3D(bodyMaxX, BoundsMinY, 0), new Point3D(BoundsMaxX, BoundsMaxY, 0), new Point3D(bodyMaxX + (BoundsMaxX - bodyMaxX) / 2, BoundsMinY - 10, 0), 2);
            new4.LayerIndex = DimensionLayer; new4.Color = System.Drawing.Color.LightGray; new4.ColorMethod = colorMethodType.byEntity;
            new4.TextOverride = Math.Round(BoundsMaxX - bodyMaxX, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            new4.TextGap = -3;
            new4.TextLocation = Entities.Dimension.elementPositionType.Below;
            this.viewport.Entities.Add(new4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddHeightDimension(double bodyMinY, double bodyMaxY)
        {
            LinearDim new1;

            // Only HeightLayer is cleared, so width dimensions survive a new height pick.
            RemoveEntitiesOnLayer(HeightLayer);
            Plane square1 = Plane.XY;
            square1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Placed 10 units left of the outline, centred on the body's height.
            new1 = new LinearDim(square1, new Point3D(BoundsMinX, bodyMinY, 0), new Point3D(BoundsMaxX, bodyMaxY, 0), new Point3D(BoundsMinX - 10, (bodyMinY + bodyMaxY) / 2, 0), 2);
            new1.LayerIndex = HeightLayer; new1.Color = System.Drawing.Color.LightGray; new1.ColorMethod = colorMethodType.byEntity;
            new1.TextOverride = "腔体高=" + Math.Round(bodyMaxY - bodyMinY, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            new1.TextGap = 2;
            new1.TextLocation = Entities.Dimension.elementPositionType.Below;
            this.viewport.Entities.Add(new1);

            // Runs only here and in UpdateDimensionLayers, so defining only the width does not
            // update the text boxes.
            RefreshDimensionTextBoxes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDimensionLayers()
        {
            // Clears ModelLayer before the text boxes are refreshed with the new BasePoint and
            // SecondPoint.
            RemoveEntitiesOnLayer(ModelLayer);
            RefreshDimensionTextBoxes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransformEntities(Transformation transformation)
        {
            foreach (var entity in viewport.Entities)
            {
                // Only entities on layer can are moved. Generated layers are removed and rebuilt
                // below instead.
                if (entity.LayerIndex != can) continue;
                entity.TransformBy(transformation);
            }
            // Regen runs before the outline is worked out again from the moved curves.
            viewport.Entities.Regen();

            // The outline, label and dimensions are all derived from the can curves, so after
            // moving those curves each layer is rebuilt. DimensionLayer, TempLayer and HeightLayer
            // are only cleared, not rebuilt, because the body limits were measured in the old
            // position.
            RemoveEntitiesOnLayer(OutlineLayer);
            List<CompositeCurve> curves = GetLayerCurves();
            AddBoundingOutline(curves);
            RemoveEntitiesOnLayer(cap);
            AddLabel();
            RemoveEntitiesOnLayer(DimensionLayer);
            RemoveEntitiesOnLayer(TempLayer);
            RemoveEntitiesOnLayer(HeightLayer);
            ZoomFitToLevel(viewport, 100);
            viewport.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                string dxfinfo;
                // A known FilePath saves there directly and closes the form with OK. Otherwise the
                // user is asked for a path.
                if (FilePath != "")
                {
                    // Clears every selection, selects the entities on layer can, writes the DXF,
                    // and clears the selection again afterwards.
                    ShowAllEntities();
                    HideEntitiesOnLayer(can);
                    ModelHelper.WriteDxf(viewport, FilePath, linearUnitsType.Millimeters,
                    true, true, lineWeightUnitsType.Millimeters);

                    // The ini path is the DXF path without its extension, so "out/part.dxf"
                    // becomes "out/part".
                    dxfinfo = Path.Combine(Path.GetDirectoryName(FilePath), Path.GetFileNameWithoutExtension(FilePath));
                    SaveIniFile(dxfinfo);
                    ShowAllEntities();
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    using (SaveFileDialog savefiledialog = new SaveFileDialog())
                    {
                        savefiledialog.InitialDirectory = DefaultFileName;
                        savefiledialog.Filter = "Dxf files(.dxf)|*.dxf";

                        // Cancelling the dialog returns before anything is written. A save made
                        // through the dialog leaves DialogResult unset, so the form stays open.
                        if (savefiledialog.ShowDialog() != DialogResult.OK) { return; }
                        ShowAllEntities();
                        HideEntitiesOnLayer(can);

                        ModelHelper.WriteDxf(viewport, savefiledialog.FileName, linearUnitsType.Millimeters,
                            true, true, lineWeightUnitsType.Millimeters);
                        dxfinfo = Path.Combine(Path.GetDirectoryName(savefiledialog.FileName), Path.GetFileNameWithoutExtension(savefiledialog.FileName));
                        SaveIniFile(dxfinfo);

                        ShowAllEntities();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown during the write skips the second ShowAllEntities, so the
                // can entities stay selected.
                ProcessModel(ex);
            }
        }

        #endregion
       
    }
}
