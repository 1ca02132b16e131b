/*
 * Lets the user dimension a cavity on an Eyeshot drawing, mirror it, and load or save it along
 * with a companion settings file. A define button sets defineMode and turns on line drawing with
 * snapping. OnDefineBodyDim then takes the drawn line and stores it as the cavity's X span, Y span
 * or two base points, and draws matching dimension entities on dedicated layers. All methods share
 * the form's extents (MinX..MaxY), the cavity bounds (StartX..EndY), FirstPoint/SecondPoint and
 * the layer indices. Mirroring rebuilds the derived layers, and saving writes the DXF, then an
 * .ini built from these same fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ZalveZa.TD
{
    public partial class DxfColorForm : Form
    {
        // 取消所有实体的选择
        private void ResetEntities()
        {
            // Clears the selection flag on every entity so that only what a later step marks is
            // selected.
            foreach (Entity ent in viewport.Entities)
            {
                ent.Selected = false;
            }
        }
        // 添加标签文字
        private void AddLabelText()
        {
            // Places the label at the centre of the current extents, e.g. MinX=0, MaxX=100,
            // MinY=0, MaxY=40 gives (50, 20), with a text height of 3.
            devDept.Eyeshot.Entities.Text txt = new devDept.Eyeshot.Entities.Text(new Point3D((MinX + MaxX) / 2, (MinY + MaxY) / 2, 0.0), LabelText, 3.0, devDept.Eyeshot.Entities.Text.alignmentType.MiddleCenter);
            txt.LayerIndex = TextLayer;
            txt.Color = Color.Blue;
            // The colour method is byLayer, so the drawn colour comes from TextLayer and the blue
            // set above is not what shows.
            txt.ColorMethod = colorMethodType.byLayer;
            viewport.Entities.Add(txt);
        }
        /// <summary>
        /// 鼠标定义腔体尺寸
        /// </summary>
        private void OnDefineBodyDim(object sender, DxfViewportLayout.DefineBodyDimEventArgs e)
        {
            double temp;
            try
            {
                // Which branch runs depends on defineMode, which BeginBodyWidthDefine or another
                // define action sets before the user draws the line.
                if (defineMode == enDefineType.BodyWidth)
                {
                    // A vertical line has equal start and end X. It is rejected by throwing, and
                    // the throw skips the reset of defineMode below, so the user stays in width
                    // mode and can draw again.
                    if (GetPoint2DX(GetLineStart(ReadBodyDimArgs(e))) == GetPoint2DX(GetLineEnd(ReadBodyDimArgs(e))))
                    {
                        throw (new Exception("腔体宽度不能为零。"));
                    }
                    StartX = GetPoint2DX(GetLineStart(ReadBodyDimArgs(e)));
                    EndX = GetPoint2DX(GetLineEnd(ReadBodyDimArgs(e)));
                    // The line may be drawn in either direction, so the ends are swapped to keep
                    // StartX <= EndX. For example, a drag from 80 to 20 stores StartX=20 and
                    // EndX=80.
                    if (StartX > EndX)
                    {
                        temp = StartX;
                        StartX = EndX;
                        EndX = temp;
                    }
                    AddBodyDimensions(StartX, EndX);
                }
                else if (defineMode == enDefineType.BodyHeight)
                {
                    // A horizontal line has zero height and is rejected in the same way, leaving
                    // height mode active.
                    if (GetPoint2DY(GetLineStart(ReadBodyDimArgs(e))) == GetPoint2DY(GetLineEnd(ReadBodyDimArgs(e))))
                    {
                        throw (new Exception("腔体高度不能为零。"));
                    }
                    StartY = GetPoint2DY(GetLineStart(ReadBodyDimArgs(e)));
                    EndY = GetPoint2DY(GetLineEnd(ReadBodyDimArgs(e)));
                    if (StartY > EndY)
                    {
                        temp = StartY;
                        StartY = EndY;
                        EndY = temp;
                    }
                    AddHeightDimension(StartY, EndY);
                }
                else if (defineMode == enDefineType.BasePoint)
                {
                    // In base-point mode both ends of the line are kept as the two base points,
                    // with no ordering and no zero-length check.
                    FirstPoint = (Point3D)GetLineStart(ReadBodyDimArgs(e));
                    SecondPoint = (Point3D)GetLineEnd(ReadBodyDimArgs(e));
                    ApplyHeightLayer();
                }
                // Reached only on success. Further line events are then ignored by all three
                // branches until a define mode is set again.
                defineMode = enDefineType.None;
                ZoomToFitAll(viewport);
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }
        // 更新坐标输入框
        private void UpdateInputBoxes()
        {
            if (FirstPoint != null)
            {
                // The boxes show base points relative to the cavity's lower-left corner (StartX,
                // StartY), with at most two decimals. For example, FirstPoint.X=35.456 with
                // StartX=20 shows "15.46".
                FirstPointXBox.Text = (FirstPoint.X - StartX).ToString("0.##");
                FirstPointYBox.Text = (FirstPoint.Y - StartY).ToString("0.##");
            }
            if (SecondPoint != null)
            {
                SecondPointXBox.Text = (SecondPoint.X - StartX).ToString("0.##");
                SecondPointYBox.Text = (SecondPoint.Y - StartY).ToString("0.##");
            }
        }
        // 绘制腔体宽度尺寸
        private void AddBodyDimensions(double left, double right)
        {
            LinearDim ld;
            // Old width dimensions are removed first so that redefining the width replaces them
            // instead of stacking new ones.
            RemoveLayerEntities(DimensionLayer);
            RemoveLayerEntities(WidthDimLayer);
            Plane xyPlane = Plane.XY;

            // 腔体宽标注
            ld = new LinearDim(xyPlane, new Point3D(left, MinY, 0.0), new Point3D(right, MaxY, 0.0), new Point3D(left + (right - left) / 2, MinY - 10, 0.0), 2.0);
            ld.LayerIndex = DimensionLayer;
            ld.Color = Color.LightGray;
            ld.ColorMethod = colorMethodType.byLayer;
            ld.TextOverride = "腔体宽=" + Math.Round(right - left, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld.TextGap = 2.0;
            ld.TextLocation = Dimension.elementPositionType.Outside;
            viewport.Entities.Add(ld);

            // 左侧标注
            ld = new LinearDim(xyPlane, new Point3D(MinX, MinY, 0.0), new Point3D(left, MaxY, 0.0), new Point3D(MinX + (left - MinX) / 2, MinY - 10, 0.0), 2.0);
            ld.LayerIndex = DimensionLayer;
            ld.Color = Color.LightGray;
            ld.ColorMethod = colorMethodType.byLayer;
            ld.TextOverride = Math.Round(left - MinX, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld.TextGap = -3.0;
            ld.TextLocation = Dimension.elementPositionType.Inside;
            viewport.Entities.Add(ld);

            // 右侧标注
            ld = new LinearDim(xyPlane, new Point3D(right, MinY, 0.0), new Point3D(MaxX, MaxY, 0.0), new Point3D(right + (MaxX - right) / 2, MinY - 10, 0.0), 2.0);
            ld.LayerIndex = DimensionLayer;
            ld.Color = Color.LightGray;
            ld.ColorMethod = colorMethodType.byLayer;
            ld.TextOverride = Math.Round(MaxX - right, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld.TextGap = -3.0;
            ld.TextLocation = Dimension.elementPositionType.Outside;
            viewport.Entities.Add(ld);
        }
        // 绘制腔体高度尺寸
        private void AddHeightDimension(double bottom, double top)
        {
            LinearDim ld;
            // Only the previous height dimension on LeaderLayer is cleared, so the width
            // dimensions remain.
            RemoveLayerEntities(LeaderLayer);
            Plane yzPlane = Plane.XY;
            RotatePlane(yzPlane, Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The dimension is anchored at MinX/MaxX with Y values bottom/top, so the measured
            // span is top - bottom. It is placed 10 units left of the outline at mid-height.
            ld = new LinearDim(yzPlane, new Point3D(MinX, bottom, 0.0), new Point3D(MaxX, top, 0.0), new Point3D(MinX - 10, (bottom + top) / 2, 0.0), 2.0);
            ld.LayerIndex = LeaderLayer;
            ld.Color = Color.LightGray;
            ld.ColorMethod = colorMethodType.byLayer;
            ld.TextOverride = "腔体高=" + Math.Round(top - bottom, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld.TextGap = 2.0;
            ld.TextLocation = Dimension.elementPositionType.Outside;
            viewport.Entities.Add(ld);
            // StartY has just changed, so the base-point boxes, which are relative to StartY, are
            // recomputed.
            UpdateInputBoxes();
        }

        /// <summary>
        /// Runs after base points are defined: it clears HeightDimLayer and refreshes the boxes
        /// from the new FirstPoint/SecondPoint.
        /// </summary>
        private void ApplyHeightLayer()
        {
            RemoveLayerEntities(HeightDimLayer);
            UpdateInputBoxes();
        }

        // 对目标图层实体进行变换
        private void TransformEntities(Transformation tran)
        {
            List<CompositeCurve> c0;
            foreach (Entity ent in viewport.Entities)
            {
                // Only entities on TargetLayer are moved. The helper layers are rebuilt below
                // instead of being transformed.
                if (ent.LayerIndex == TargetLayer)
                {
                    ent.TransformBy(tran);
                }
            }
            // Regen runs before the curves are read back, so the box and label below are built
            // from the transformed geometry.
            viewport.Entities.Regen();

            RemoveLayerEntities(CenterLayer);
            c0 = GetLayerCurves();
            DrawBoundingBox(c0);
            RemoveLayerEntities(TextLayer);
            AddLabelText();
            // The cavity dimensions are deleted rather than moved. After a transform the cavity
            // must be defined again.
            RemoveLayerEntities(DimensionLayer);
            RemoveLayerEntities(WidthDimLayer);
            // Fits the view with a padding of 100, then redraws.
            ZoomFitByPadding(viewport, 100);
            RedrawViewport(viewport);
        }

        // 保存Dxf文件
        private void SaveDxfClick(object sender, EventArgs e)
        {
            string strFileName;
            try
            {
                using (SaveFileDialog sd = new SaveFileDialog())
                {
                    sd.InitialDirectory = DialogFolder;
                    sd.Filter = "Dxf files(.dxf)|*.dxf";

                    if (sd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The selection is cleared before marking TargetLayer and again after
                        // writing, so the write sees only those marks and the form ends with
                        // nothing selected.
                        ResetEntities();
                        MarkLayerEntities(TargetLayer);
                        ModelHelper.WriteDxf(viewport, sd.FileName, linearUnitsType.Millimeters, true, true, lineWeightUnitsType.Millimeters);
                        // Builds the chosen path without its extension, e.g. dir\part.dxf gives
                        // dir\part, so the settings land in dir\part.ini beside the DXF.
                        strFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sd.FileName), System.IO.Path.GetFileNameWithoutExtension(sd.FileName));
                        // This runs after WriteDxf, so if the settings fail, for example on
                        // non-numeric box text, the DXF is already written and the error goes to
                        // ApplyModelDefaults.
                        WriteSettingsFile(strFileName);
                        ResetEntities();
                    }
                }
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }
        /// <summary>
        /// 输出文件
        /// </summary>
        private void WriteSettingsFile(string strBaseName)
        {
            string strFileName;
            // Any existing .ini of the same name is overwritten.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strBaseName + ".ini"))
            {
                StringBuilder Memo2 = new StringBuilder();
                // All values use "0.##" with the current culture. Example with MinX=0, MaxX=100,
                // StartX=20, EndX=80: WW=20, BW=60, GW=20, IP=50,StartY, and OX=-20.
                Memo2.Append("Start=" + StartX.ToString("0.##") + "\r\n");
                Memo2.Append("End=" + EndX.ToString("0.##") + "\r\n");
                Memo2.Append("StartY=" + StartY.ToString("0.##") + "\r\n");
                Memo2.Append("EndY=" + EndY.ToString("0.##") + "\r\n");
                // IP is the midpoint of the cavity's bottom edge. GP is the midpoint of its right
                // edge.
                Memo2.Append("IP=" + ((StartX + EndX) / 2).ToString("0.##") + "," + StartY.ToString("0.##") + "\r\n");
                Memo2.Append("GP=" + EndX.ToString("0.##") + "," + ((StartY + EndY) / 2).ToString("0.##") + "\r\n");
                Memo2.Append("W=" + (MaxX - MinX).ToString("0.##") + "\r\n");
                Memo2.Append("H=" + (MaxY - MinY).ToString("0.##") + "\r\n");
                Memo2.Append("WW=" + (StartX - MinX).ToString("0.##") + "\r\n");
                Memo2.Append("BW=" + (EndX - StartX).ToString("0.##") + "\r\n");
                Memo2.Append("GW=" + (MaxX - EndX).ToString("0.##") + "\r\n");
                Memo2.Append("BH=" + (EndY - StartY).ToString("0.##") + "\r\n");
                // OX/OY are the negated cavity corner, the offset that moves (StartX, StartY) to
                // the origin.
                Memo2.Append("OX=" + (-StartX).ToString("0.##") + "\r\n");
                Memo2.Append("OY=" + (-StartY).ToString("0.##") + "\r\n");

                if (FirstPoint != null)
                {
                    Memo2.Append("BP1=" + (StartX + Convert.ToDouble(FirstPointXBox.Text)).ToString("0.##") + "," + (StartY + Convert.ToDouble(FirstPointYBox.Text)).ToString("0.##") + "\r\n");
                }

                if (SecondPoint != null)
                {
                    Memo2.Append("BP2=" + (StartX + Convert.ToDouble(SecondPointXBox.Text)).ToString("0.##") + "," + (StartY + Convert.ToDouble(SecondPointYBox.Text)).ToString("0.##") + "\r\n");
                }

                // The whole key=value text goes through ZipText, and its result is written as the
                // file's content, not the plain lines.
                strFileName = (string)ZipText(Memo2.ToString());

                #region 保存数据到INI文件
                sw.WriteLine(strFileName);

                sw.Close();
                #endregion
            }
        }

        // 导入Dwg文件
        private void ImportDwgClick(object sender, EventArgs e)
        {
            List<CompositeCurve> entities2;
            try
            {
                // The viewport is cleared before the dialog opens, so cancelling leaves an empty
                // view.
                viewport.Entities.Clear();
                using (OpenFileDialog op = new OpenFileDialog())
                {
                    op.InitialDirectory = DialogFolder;
                    // Despite the handler's purpose, the filter also offers DXF files, and both go
                    // through ModelHelper.ImportDwg.
                    op.Filter = "Dwg files(.dwg)|*.dwg|Dxf files(.dxf)|*.dxf";

                    if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        entities2 = ModelHelper.ImportDwg(viewport, op.FileName);
                        viewport.Entities.AddRange(entities2);
                        // Switches to the top view and fits all entities so that the imported 2D
                        // outline is seen flat.
                        viewport.SetView(viewType.Top);
                        ZoomToFitAll(viewport);
                        RedrawViewport(viewport);
                    }
                }
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }

        // 打开Dxf文件
        private void OpenDxfClick(object sender, EventArgs e)
        {
            try
            {
                // As with import, the entities are cleared before the dialog, so a cancel also
                // empties the viewport.
                viewport.Entities.Clear();
                using (OpenFileDialog op = new OpenFileDialog())
                {
                    op.InitialDirectory = DialogFolder;
                    op.Filter = "Dxf files(.dxf)|*.dxf";

                    if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        LoadColorFile(op.FileName);
                    }
                }
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }

        private void ApplyFrontPlaneTransform(object sender, EventArgs e)
        {
            Point3D pt1;
            Point3D pt2;
            Point3D pt3;
            Plane obj1;
            Transformation tran;
            try
            {
                // All three points have X=0, so the plane passed to MirrorTransform is the YZ
                // plane (x = 0).
                pt1 = new Point3D(0.0, 0.0, 100.0);
                pt2 = new Point3D(0.0, 100.0, 0.0);
                pt3 = new Point3D(0.0, 0.0, 0.0);
                obj1 = new Plane(pt1, pt2, pt3);
                tran = new Transformation();
                MirrorTransform(tran, obj1);
                TransformEntities(tran);
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }

        private void ApplySidePlaneTransform(object sender, EventArgs e)
        {
            Point3D pt1;
            Point3D pt2;
            Point3D pt3;
            Plane obj1;
            Transformation tran;
            try
            {
                // All three points have Y=0, so this plane is the XZ plane (y = 0), the
                // counterpart of the front-plane action.
                pt1 = new Point3D(0.0, 0.0, 100.0);
                pt2 = new Point3D(100.0, 0.0, 0.0);
                pt3 = new Point3D(0.0, 0.0, 0.0);
                obj1 = new Plane(pt1, pt2, pt3);
                tran = new Transformation();
                MirrorTransform(tran, obj1);
                TransformEntities(tran);
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }

        private void BeginBodyWidthDefine(object sender, EventArgs e)
        {
            try
            {
                defineMode = enDefineType.BodyWidth;
                // Resets to the top view so that the line the user draws lies in XY, where
                // OnDefineBodyDim compares X values.
                viewport.SetView(viewType.Top, false, true);
                RunLayoutReset(viewport);
                // 选择尺寸测量模式
                viewport.drawingLine = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception fe) { ApplyModelDefaults(fe); }
        }
    }
}
