/*
 * Holds a chart legend's settings, copied from the generated RDL legend object: inside-plot
 * placement, layout, position, style and visibility. It round-trips them through .NET
 * serialization under five string keys. Unlike the report item classes, it has no parent node and
 * no undo tracking, and it writes its fields directly when deserialized.
 */
using System;
using ZalveZa.RdlReport;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
  #region LegendType
  [Serializable]
  public partial class LegendType : ISerializable
  {
    #region Member
    private bool _InsidePlotArea;
    public bool InsidePlotArea
    {
      get { return _InsidePlotArea; }
      set { _InsidePlotArea = value; }
    }
    private LegendTypeLayout _Layout;
    public LegendTypeLayout Layout
    {
      get { return _Layout; }
      set { _Layout = value; }
    }
    private LegendTypePosition _Position;
    public LegendTypePosition Position
    {
      get { return _Position; }
      set { _Position = value; }
    }
    private StyleType _Style;
    public StyleType Style
    {
      get { return _Style; }
      set { _Style = value; }
    }
    private bool _Visible;
    public bool Visible
    {
      get { return _Visible; }
      set { _Visible = value; }
    }
    #endregion

    #region Constructor
    public LegendType() { }
    /// <summary>
    /// Requires a non-null RDL legend, because Items is read without a check. Members whose element
    /// is absent keep their defaults, so InsidePlotArea and Visible stay false.
    /// </summary>
    public LegendType(ZalveZa.RdlReport.LegendType rdlLegendType)
      : base()
    {
      if (rdlLegendType.Items == null)
        return;
      // ItemsElementName[i] names the member that Items[i] holds. The boolean cases unbox, so
      // those elements must be stored as bool, and a repeated element overwrites the earlier one.
      for (int i = 0; i < rdlLegendType.ItemsElementName.Length; i++)
      {
        switch (rdlLegendType.ItemsElementName[i])
        {
          case ItemsChoiceType24.InsidePlotArea:
            this.InsidePlotArea = (bool)rdlLegendType.Items[i];
            break;
          case ItemsChoiceType24.Layout:
            this.Layout = (LegendTypeLayout)rdlLegendType.Items[i];
            break;
          case ItemsChoiceType24.Position:
            this.Position = (LegendTypePosition)rdlLegendType.Items[i];
            break;
          case ItemsChoiceType24.Style:
            this.Style = new StyleType((ZalveZa.RdlReport.StyleType)rdlLegendType.Items[i]);
            break;
          case ItemsChoiceType24.Visible:
            this.Visible = (bool)rdlLegendType.Items[i];
            break;
        }
      }
    }
    #endregion

    #region Serializable
    /// <summary>
    /// Reads the five keys written by GetObjectData. A missing key makes GetValue throw, so the two
    /// methods have to change together.
    /// </summary>
    protected LegendType(SerializationInfo info, StreamingContext context)
    {
      this._InsidePlotArea = (bool)info.GetValue("InsidePlotArea", typeof(bool));
      this._Layout = (LegendTypeLayout)info.GetValue("Layout", typeof(LegendTypeLayout));
      this._Position = (LegendTypePosition)info.GetValue("Position", typeof(LegendTypePosition));
      this._Style = (StyleType)info.GetValue("Style", typeof(StyleType));
      this._Visible = (bool)info.GetValue("Visible", typeof(bool));
    }
    /// <summary>
    /// Virtual, so a derived type can override it to add its own keys alongside these five.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("InsidePlotArea", this._InsidePlotArea, typeof(bool));
      info.AddValue("Layout", this._Layout, typeof(LegendTypeLayout));
      info.AddValue("Position", this._Position, typeof(LegendTypePosition));
      info.AddValue("Style", this._Style, typeof(StyleType));
      info.AddValue("Visible", this._Visible, typeof(bool));
    }
    #endregion
  }
  #endregion

}
