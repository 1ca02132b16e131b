/*
 * Wraps a line report item from the generated RDL object model in a ReportItem node and
 * round-trips it through .NET serialization. The three-argument constructor copies each element
 * named in ItemsElementName from the parallel Items array into inherited or own properties, and
 * the other constructors delegate to it. GetObjectData and the protected constructor share the
 * same string keys, writing own members from fields and inherited ones through properties. Unlike
 * the image item, its own setters record no undo units and it has no Chinesize step.
 */
using System;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
  #region LineType
  [Serializable]
  public partial class LineType : ReportItem, ISerializable
  {
    #region Member
    private ActionType _Action;
    public ActionType Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private LineTypeDataElementOutput _DataElementOutput;
    public LineTypeDataElementOutput DataElementOutput
    {
      get { return _DataElementOutput; }
      set { _DataElementOutput = value; }
    }
    private string _RepeatWith;
    public string RepeatWith
    {
      get { return _RepeatWith; }
      set { _RepeatWith = value; }
    }
    private string _ToolTip;
    public string ToolTip
    {
      get { return _ToolTip; }
      set { _ToolTip = value; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Both shorter constructors pass a null RDL source, which gives an empty line whose _Created
    /// flag is already true.
    /// </summary>
    public LineType() : this(null, null) { }
    public LineType(IReportNode parentNode)
      : this(parentNode, null)
    {
    }
    /// <summary>
    /// Keeps _Created false while properties are filled and sets it true on every return, including
    /// the early exits. With a null source only the parent is set, and with no Items only the
    /// parent and name are set.
    /// </summary>
    public LineType(IReportNode parentNode, ZalveZa.RdlReport.LineType rdlLineType)
    {
      _Created = false;
      this.ParentNode = parentNode;
      if (rdlLineType == null)
      {
        _Created = true;
        return;
      }
      this.Name = rdlLineType.Name;
      if (rdlLineType.Items == null)
      {
        _Created = true;
        return;
      }

      // The two arrays run in step: index i of ItemsElementName names the element in Items[i]. A
      // repeated element overwrites the earlier one, and names with no case here are skipped.
      for (int i = 0; i < rdlLineType.ItemsElementName.Length; i++)
      {
        switch (rdlLineType.ItemsElementName[i])
        {
          case ItemsChoiceType11.Bookmark:
            this.Bookmark = (string)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.DataElementName:
            this.DataElementName = (string)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.Height:
            // Sizes arrive as RDL text, so "1pt", for example, becomes a Unit of 1 point; text
            // that Unit cannot parse throws.
            this.Height = new Unit((string)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.Label:
            this.Label = (string)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.Left:
            this.Left = new Unit((string)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.LinkToChild:
            this.LinkToChild = (string)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.Top:
            this.Top = new Unit((string)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.Width:
            this.Width = new Unit((string)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.ZIndex:
            // Unboxes, so ZIndex must be stored as a uint in Items, or the cast throws.
            this.ZIndex = (uint)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.Action:
            // Nested RDL objects are wrapped in this model's own types.
            this.Action = new ActionType((ZalveZa.RdlReport.ActionType)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.CustomProperties:
            this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.DataElementOutput:
            this.DataElementOutput = (LineTypeDataElementOutput)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.RepeatWith:
            this.RepeatWith = (string)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.Style:
            this.Style = new StyleType((ZalveZa.RdlReport.StyleType)rdlLineType.Items[i]);
            break;
          case ItemsChoiceType11.ToolTip:
            this.ToolTip = (string)rdlLineType.Items[i];
            break;
          case ItemsChoiceType11.Visibility:
            this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)rdlLineType.Items[i]);
            break;
        }
      }
      _Created = true;
    }
    #endregion

    #region Serializable
    /// <summary>
    /// Serializing is true while the inherited setters run and is cleared afterwards. Name is read
    /// first here, but SerializationInfo looks keys up by name, so this order need not match
    /// GetObjectData. Every key must be present, or GetValue throws.
    /// </summary>
    protected LineType(SerializationInfo info, StreamingContext context)
    {
      Serializing = true;
      this.Name = (string)info.GetValue("Name", typeof(string));
      this.Action = (ActionType)info.GetValue("Action", typeof(ActionType));
      this.Bookmark = (string)info.GetValue("Bookmark", typeof(string));
      this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
      this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
      this.DataElementOutput = (LineTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(LineTypeDataElementOutput));
      this.Height = (Unit)info.GetValue("Height", typeof(Unit));
      this.Label = (string)info.GetValue("Label", typeof(string));
      this.Left = (Unit)info.GetValue("Left", typeof(Unit));
      this.LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
      this.RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
      this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
      this.ToolTip = (string)info.GetValue("ToolTip", typeof(string));
      this.Top = (Unit)info.GetValue("Top", typeof(Unit));
      this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
      this.Width = (Unit)info.GetValue("Width", typeof(Unit));
      this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
      Serializing = false;
    }
    /// <summary>
    /// Any key added here must be read back under the same name in the protected constructor, and
    /// the reverse.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Name", this.Name, typeof(string));
      info.AddValue("Action", _Action, typeof(ActionType));
      info.AddValue("Bookmark", this.Bookmark, typeof(string));
      info.AddValue("CustomProperties", this.CustomProperties, typeof(CustomPropertiesType));
      info.AddValue("DataElementName", this.DataElementName, typeof(string));
      info.AddValue("DataElementOutput", _DataElementOutput, typeof(LineTypeDataElementOutput));
      info.AddValue("Height", this.Height, typeof(Unit));
      info.AddValue("Label", this.Label, typeof(string));
      info.AddValue("Left", this.Left, typeof(Unit));
      info.AddValue("LinkToChild", this.LinkToChild, typeof(string));
      info.AddValue("RepeatWith", _RepeatWith, typeof(string));
      info.AddValue("Style", this.Style, typeof(StyleType));
      info.AddValue("ToolTip", _ToolTip, typeof(string));
      info.AddValue("Top", this.Top, typeof(Unit));
      info.AddValue("Visibility", this.Visibility, typeof(VisibilityType));
      info.AddValue("Width", this.Width, typeof(Unit));
      info.AddValue("ZIndex", this.ZIndex, typeof(uint));
    }
    #endregion
  }
  #endregion
}
