/*
 * Draws the cavity's width and height dimensions in the Eyeshot viewport and saves the drawing as
 * DXF with a companion .ini file of key measurements. The width and height methods read the shared
 * extents minX, maxX, minY and maxY. They place labelled dimensions just outside the geometry. The
 * save handler either writes straight to cavityFilePath and closes the form with OK, or asks for a
 * path first. Each DXF write is followed by a WriteIniFile call on the same base path, so the .ini
 * always sits beside the .dxf.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ZalveZa.TD
{
  public partial class DxfMergeForm : Form
  {
    /// <summary>
    /// Adds three horizontal dimensions: the middle span left..right, plus the outer spans
    /// minX..left and right..maxX. All three sit 10 units below minY. Texts are rounded to one
    /// decimal with AwayFromZero, so a span of 12.25 shows as 12.3 rather than 12.2.
    /// </summary>
    private void DrawWidthDimensions(double left, double right)
    {
      // The layer that receives the new dimensions is passed to RemoveLayerEntities first, before
      // they are re-added.
      this.RemoveLayerEntities(this.dimStyleId);
      this.RemoveLayerEntities(this.arcLayer);
      Plane plane = Plane.XY;
      LinearDim widthDim = new LinearDim(plane, new Point3D(left, this.minY, 0.0), new Point3D(right, this.maxY, 0.0), new Point3D(left + (right - left) / 2.0, this.minY - 10.0, 0.0), 2.0);
      widthDim.LayerIndex = this.dimStyleId;
      widthDim.Color = Color.LightGray;
      widthDim.ColorMethod = colorMethodType.byLayer;
      this.SetDimensionTextOverride(widthDim, "腔体宽=" + Math.Round(right - left, 1, MidpointRounding.AwayFromZero).ToString("0.0"));
      this.SetDimensionTextGap(widthDim, 2.0);
      this.SetDimensionTextLocation(widthDim, Dimension.elementPositionType.Outside);
      this.viewport.Entities.Add(widthDim);
      LinearDim leftDim = new LinearDim(plane, new Point3D(this.minX, this.minY, 0.0), new Point3D(left, this.maxY, 0.0), new Point3D(this.minX + (left - this.minX) / 2.0, this.minY - 10.0, 0.0), 2.0);
      leftDim.LayerIndex = this.dimStyleId;
      leftDim.Color = Color.LightGray;
      leftDim.ColorMethod = colorMethodType.byLayer;
      this.SetDimensionTextOverride(leftDim, Math.Round(left - this.minX, 1, MidpointRounding.AwayFromZero).ToString("0.0"));
      // The negative gap and the Inside location apply only to the left span; the other two use a
      // gap of 2 and Outside.
      this.SetDimensionTextGap(leftDim, -3.0);
      this.SetDimensionTextLocation(leftDim, Dimension.elementPositionType.Inside);
      this.viewport.Entities.Add(leftDim);
      LinearDim rightDim = new LinearDim(plane, new Point3D(right, this.minY, 0.0), new Point3D(this.maxX, this.maxY, 0.0), new Point3D(right + (this.maxX - right) / 2.0, this.minY - 10.0, 0.0), 2.0);
      rightDim.LayerIndex = this.dimStyleId;
      rightDim.Color = Color.LightGray;
      rightDim.ColorMethod = colorMethodType.byLayer;
      this.SetDimensionTextOverride(rightDim, Math.Round(this.maxX - right, 1, MidpointRounding.AwayFromZero).ToString("0.0"));
      this.SetDimensionTextGap(rightDim, -3.0);
      this.SetDimensionTextLocation(rightDim, Dimension.elementPositionType.Outside);
      this.viewport.Entities.Add(rightDim);
    }

    /// <summary>
    /// Rotating the XY plane a quarter turn about Z makes the dimension measure along Y. Its line
    /// is placed 10 units left of minX, midway between bottom and top.
    /// </summary>
    private void DrawHeightDimensions(double bottom, double top)
    {
      this.RemoveLayerEntities(this.centerLayerIndex);
      Plane plane = Plane.XY;
      plane.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
      LinearDim heightDim = new LinearDim(plane, new Point3D(this.minX, bottom, 0.0), new Point3D(this.maxX, top, 0.0), new Point3D(this.minX - 10.0, (bottom + top) / 2.0, 0.0), 2.0);
      heightDim.LayerIndex = this.centerLayerIndex;
      heightDim.Color = Color.LightGray;
      heightDim.ColorMethod = colorMethodType.byLayer;
      this.SetDimensionTextOverride(heightDim, "腔体高=" + Math.Round(top - bottom, 1, MidpointRounding.AwayFromZero).ToString("0.0"));
      this.SetDimensionTextGap(heightDim, 2.0);
      this.SetDimensionTextLocation(heightDim, Dimension.elementPositionType.Outside);
      this.viewport.Entities.Add(heightDim);
    }

    private void ClearBaseLayer()
    {
      this.RemoveLayerEntities(this.auxLayerIndex);
    }

    /// <summary>
    /// Any exception from either branch is passed to ApplyModelHelper instead of propagating out of
    /// the click handler.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
      try
      {
        // With a known cavity path the form saves without a dialog. Setting DialogResult then
        // closes it when it was shown modally.
        if (this.cavityFilePath != "")
        {
          this.ClearSelection();
          this.HideLayerEntities(this.curveLayer);
          ModelHelper.WriteDxf(this.viewport, this.cavityFilePath, linearUnitsType.Millimeters, true, true, lineWeightUnitsType.Millimeters);
          // The extension is dropped here because WriteIniFile appends ".ini" itself.
          string iniPath = Path.Combine(Path.GetDirectoryName(this.cavityFilePath), Path.GetFileNameWithoutExtension(this.cavityFilePath));
          this.WriteIniFile(iniPath);
          this.ClearSelection();
          this.DialogResult = DialogResult.OK;
          return;
        }
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        try
        {
          saveFileDialog.InitialDirectory = this.LastFilePath;
          saveFileDialog.Filter = "Dxf files(.dxf)|*.dxf";
          if (saveFileDialog.ShowDialog() == DialogResult.OK)
          {
            // Entities on curveLayer are selected for the write and all selection is cleared
            // afterwards. Cancelling the dialog writes nothing.
            this.ShowAllEntities();
            this.HideEntitiesOnLayer(this.curveLayer);
            ModelHelper.WriteDxf(this.viewport, saveFileDialog.FileName, linearUnitsType.Millimeters, true, true, lineWeightUnitsType.Millimeters);
            string iniPath = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
            this.WriteIniFile(iniPath);
            this.ShowAllEntities();
          }
        }
        finally
        {
          if (saveFileDialog != null)
            saveFileDialog.Dispose();
        }
      }
      catch (Exception ex)
      {
        this.ApplyModelHelper(ex);
      }
    }

    /// <summary>
    /// Despite its name, this only sets Selected to true on matching entities; nothing is hidden.
    /// </summary>
    private void HideEntitiesOnLayer(int layerIndex)
    {
      foreach (Entity entity in this.viewport.Entities)
      {
        if (entity.LayerIndex == layerIndex)
          entity.Selected = true;
      }
    }

    /// <summary>
    /// This only clears Selected on every entity in the viewport.
    /// </summary>
    private void ShowAllEntities()
    {
      foreach (Entity entity in this.viewport.Entities)
        entity.Selected = false;
    }

    /// <summary>
    /// Writes key=value lines formatted with "0.##", at most two decimals with trailing zeros
    /// dropped (3.456 gives 3.46, 12.50 gives 12.5). WW, BW and GW split the total width W. For
    /// example, minX 0, bodyOriginX 10, bodyOriginY 30 and maxX 50 give 10, 20, 20 and W=50.
    /// </summary>
    public void WriteIniFile(string fileName)
    {
      StreamWriter writer = new StreamWriter(fileName + ".ini");
      try
      {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine("Start=" + this.bodyOriginX.ToString("0.##"));
        builder.AppendLine("End=" + this.bodyOriginY.ToString("0.##"));
        builder.AppendLine("StartY=" + this.bodyDepth.ToString("0.##"));
        builder.AppendLine("EndY=" + this.bodyDepthLimit.ToString("0.##"));
        // IP is the midpoint of bodyOriginX and bodyOriginY at bodyDepth; GP is at bodyOriginY,
        // midway between bodyDepth and bodyDepthLimit.
        builder.AppendLine("IP=" + ((this.bodyOriginX + this.bodyOriginY) / 2.0).ToString("0.##") + "," + this.bodyDepth.ToString("0.##"));
        builder.AppendLine("GP=" + this.bodyOriginY.ToString("0.##") + "," + ((this.bodyDepth + this.bodyDepthLimit) / 2.0).ToString("0.##"));
        builder.AppendLine("W=" + (this.maxX - this.minX).ToString("0.##"));
        builder.AppendLine("H=" + (this.maxY - this.minY).ToString("0.##"));
        builder.AppendLine("WW=" + (this.bodyOriginX - this.minX).ToString("0.##"));
        builder.AppendLine("BW=" + (this.bodyOriginY - this.bodyOriginX).ToString("0.##"));
        builder.AppendLine("GW=" + (this.maxX - this.bodyOriginY).ToString("0.##"));
        builder.AppendLine("BH=" + (this.bodyDepthLimit - this.bodyDepth).ToString("0.##"));
        builder.AppendLine("OX=" + (-this.bodyOriginX).ToString("0.##"));
        builder.AppendLine("OY=" + (-this.bodyDepth).ToString("0.##"));
        // The BP1 and BP2 lines are omitted when their points are null.
        if (this.basePoint != null)
          builder.AppendLine("BP1=" + this.basePoint.X.ToString("0.##") + "," + this.basePoint.Y.ToString("0.##"));
        if (this.cornerPoint != null)
          builder.AppendLine("BP2=" + this.cornerPoint.X.ToString("0.##") + "," + this.cornerPoint.Y.ToString("0.##"));
        // The whole text goes through ZipText and is written as a single WriteLine.
        string content = (string) this.ZipText(builder.ToString());
        writer.WriteLine(content);
        writer.Close();
      }
      finally
      {
        if (writer != null)
          writer.Dispose();
      }
    }

    /// <summary>
    /// Releases the designer's components container before the base Form cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
