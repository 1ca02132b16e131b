/*
 * Wraps an image report item from the generated RDL object model in an editable node. The
 * three-argument constructor copies each element of the RDL item's parallel Items and
 * ItemsElementName arrays into typed properties. GetObjectData and the protected constructor
 * round-trip the same members through .NET serialization under matching string keys. The Value,
 * MIMEType, Sizing and RepeatWith setters record undo units through AddEvaluateUndoUnit, and Undo
 * writes the previous value back for those four names. Chinesize and DeChinesize pass the Value
 * expression through an ExpressionTranslate after the base class has handled its own members.
 */
using System;
using System.Collections.Generic;
using ZalveZa.RdlReport;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
  #region ImageType
  [Serializable]
  public partial class ImageType : ReportItem, IReportNode, IChinesize, ISerializable
  {
    #region Undo
    /// <summary>
    /// Calls the base first, then restores the previous value for the four members whose setters
    /// here record undo units; any other member name leaves this class's fields untouched. It
    /// assigns the fields rather than the properties, so restoring does not record a new undo unit.
    /// </summary>
    public override void Undo(ChangeAction action)
    {
      base.Undo(action);
      switch (action.MemberName)
      {
        case "Value":
          _Value = (string)action.LastMember;
          break;
        case "MIMEType":
          _MIMEType = (string)action.LastMember;
          break;
        case "Sizing":
          _Sizing = (ImageTypeSizing)action.LastMember;
          break;
        case "RepeatWith":
          _RepeatWith = (string)action.LastMember;
          break;
      }
    }
    #endregion

    #region Member
    private ActionType _Action;
    public ActionType Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// Images have no child report nodes, so each read returns a new empty list, and adding to that
    /// list does not change this item.
    /// </summary>
    public override List<IReportNode> ChildNodes
    {
      get
      {
        List<IReportNode> nodes = new List<IReportNode>();
        return nodes;
      }
    }
    private ImageTypeDataElementOutput _DataElementOutput;
    public ImageTypeDataElementOutput DataElementOutput
    {
      get { return _DataElementOutput; }
      set { _DataElementOutput = value; }
    }
    private string _MIMEType;
    public string MIMEType
    {
      get { return _MIMEType; }
      set
      {
        // Records the new and the previous value under the name that Undo switches on, before the
        // field changes. This string must match the case label in Undo exactly, or the change
        // cannot be restored.
        AddEvaluateUndoUnit("MIMEType", value, _MIMEType);
        _MIMEType = value;
      }
    }
    private string _RepeatWith;
    public string RepeatWith
    {
      get { return _RepeatWith; }
      set
      {
        AddEvaluateUndoUnit("RepeatWith", value, _RepeatWith);
        _RepeatWith = value;
      }
    }
    private ImageTypeSizing _Sizing;
    public ImageTypeSizing Sizing
    {
      get { return _Sizing; }
      set
      {
        AddEvaluateUndoUnit("Sizing", value, _Sizing);
        _Sizing = value;
      }
    }
    private ImageTypeSource _Source;
    public ImageTypeSource Source
    {
      get { return _Source; }
      set { _Source = value; }
    }
    private string _ToolTip;
    public string ToolTip
    {
      get { return _ToolTip; }
      set { _ToolTip = value; }
    }
    private string _Value;
    public string Value
    {
      get { return _Value; }
      set
      {
        AddEvaluateUndoUnit("Value", value, _Value);
        _Value = value;
      }
    }
    #endregion

    #region Constructor
    public ImageType() : this(null, null) { }
    /// <summary>
    /// Delegates to the two-argument constructor with no RDL source, which gives an empty item
    /// under the given parent.
    /// </summary>
    public ImageType(IReportNode parentNode)
      : this(parentNode, null)
    {
      this.ParentNode = parentNode;
    }
    /// <summary>
    /// Builds the item from a deserialized RDL image. With a null source it keeps only the parent,
    /// and with no Items it keeps the parent and name; otherwise it copies each listed element.
    /// _Created stays false while properties are filled and is set true on every exit path.
    /// </summary>
    public ImageType(IReportNode parentNode, ZalveZa.RdlReport.ImageType rdlImageType)
    {
      _Created = false;
      this.ParentNode = parentNode;
      if (rdlImageType == null)
      {
        _Created = true;
        return;
      }
      this.Name = rdlImageType.Name;
      if (rdlImageType.Items == null)
      {
        _Created = true;
        return;
      }

      // ItemsElementName[i] names the element that Items[i] holds, so the two arrays are read in
      // step. If an element appears twice, the later entry overwrites the earlier one, and enum
      // values with no case here are ignored.
      for (int i = 0; i < rdlImageType.ItemsElementName.Length; i++)
      {
        switch (rdlImageType.ItemsElementName[i])
        {
          case ItemsChoiceType15.Bookmark:
            this.Bookmark = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.DataElementName:
            this.DataElementName = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Height:
            // Unit parses RDL size text such as "2.5in" into a value of 2.5 in inches; text it
            // cannot parse throws.
            this.Height = new Unit((string)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.Label:
            this.Label = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Left:
            this.Left = new Unit((string)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.LinkToChild:
            this.LinkToChild = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Top:
            this.Top = new Unit((string)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.Width:
            this.Width = new Unit((string)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.ZIndex:
            // Items holds boxed values, so this unboxing cast needs the element to be stored as a
            // uint; any other boxed type throws InvalidCastException.
            this.ZIndex = (uint)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Action:
            // Nested RDL objects are wrapped in this model's own types rather than stored as they
            // are.
            this.Action = new ActionType((ZalveZa.RdlReport.ActionType)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.CustomProperties:
            this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.DataElementOutput:
            this.DataElementOutput = (ImageTypeDataElementOutput)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.MIMEType:
            // This and the next three assignments go through the undo-recording setters while
            // _Created is still false.
            this.MIMEType = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.RepeatWith:
            this.RepeatWith = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Sizing:
            this.Sizing = (ImageTypeSizing)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Source:
            this.Source = (ImageTypeSource)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Style:
            this.Style = new StyleType((ZalveZa.RdlReport.StyleType)rdlImageType.Items[i]);
            break;
          case ItemsChoiceType15.ToolTip:
            this.ToolTip = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Value:
            this.Value = (string)rdlImageType.Items[i];
            break;
          case ItemsChoiceType15.Visibility:
            this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)rdlImageType.Items[i]);
            break;
        }
      }
      _Created = true;
    }
    #endregion

    #region Serializable
    /// <summary>
    /// Rebuilds the item from the keys written by GetObjectData; each key must be present, or
    /// GetValue throws. Serializing is true while the properties are assigned, including the
    /// undo-recording setters, and is reset at the end.
    /// </summary>
    protected ImageType(SerializationInfo info, StreamingContext context)
    {
      Serializing = true;
      this.Action = (ActionType)info.GetValue("Action", typeof(ActionType));
      this.Bookmark = (string)info.GetValue("Bookmark", typeof(string));
      this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
      this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
      this.DataElementOutput = (ImageTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(ImageTypeDataElementOutput));
      this.Height = (Unit)info.GetValue("Height", typeof(Unit));
      this.Label = (string)info.GetValue("Label", typeof(string));
      this.Left = (Unit)info.GetValue("Left", typeof(Unit));
      this.LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
      this.MIMEType = (string)info.GetValue("MIMEType", typeof(string));
      this.RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
      this.Sizing = (ImageTypeSizing)info.GetValue("Sizing", typeof(ImageTypeSizing));
      this.Source = (ImageTypeSource)info.GetValue("Source", typeof(ImageTypeSource));
      this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
      this.ToolTip = (string)info.GetValue("ToolTip", typeof(string));
      this.Top = (Unit)info.GetValue("Top", typeof(Unit));
      this.Value = (string)info.GetValue("Value", typeof(string));
      this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
      this.Width = (Unit)info.GetValue("Width", typeof(Unit));
      this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
      this.Name = (string)info.GetValue("Name", typeof(string));
      Serializing = false;
    }
    /// <summary>
    /// Writes this class's own members from their backing fields and inherited ones through
    /// properties. Any key added or renamed here must be read under the same name in the protected
    /// constructor.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Action", _Action, typeof(ActionType));
      info.AddValue("Bookmark", this.Bookmark, typeof(string));
      info.AddValue("CustomProperties", this.CustomProperties, typeof(CustomPropertiesType));
      info.AddValue("DataElementName", this.DataElementName, typeof(string));
      info.AddValue("DataElementOutput", _DataElementOutput, typeof(ImageTypeDataElementOutput));
      info.AddValue("Height", this.Height, typeof(Unit));
      info.AddValue("Label", this.Label, typeof(string));
      info.AddValue("Left", this.Left, typeof(Unit));
      info.AddValue("LinkToChild", this.LinkToChild, typeof(string));
      info.AddValue("MIMEType", _MIMEType, typeof(string));
      info.AddValue("RepeatWith", _RepeatWith, typeof(string));
      info.AddValue("Sizing", _Sizing, typeof(ImageTypeSizing));
      info.AddValue("Source", _Source, typeof(ImageTypeSource));
      info.AddValue("Style", this.Style, typeof(StyleType));
      info.AddValue("ToolTip", _ToolTip, typeof(string));
      info.AddValue("Top", this.Top, typeof(Unit));
      info.AddValue("Value", _Value, typeof(string));
      info.AddValue("Visibility", this.Visibility, typeof(VisibilityType));
      info.AddValue("Width", this.Width, typeof(Unit));
      info.AddValue("ZIndex", this.ZIndex, typeof(uint));
      info.AddValue("Name", this.Name, typeof(string));
    }
    #endregion

    #region Chinesize
    /// <summary>
    /// Apart from the base members, only the Value expression is translated. It is written to the
    /// field directly, so no undo unit is recorded.
    /// </summary>
    public override void Chinesize(ExpressionTranslate expressionTranslate,string dataSetName)
    {
      base.Chinesize(expressionTranslate, dataSetName);
      this._Value = expressionTranslate.Chinesize(this._Value,dataSetName);
    }
    /// <summary>
    /// Passes Value through the translator's DeChinesize after the base members, again bypassing
    /// the undo-recording setter.
    /// </summary>
    public override void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
    {
      base.DeChinesize(expressionTranslate, dataSetName);
      this._Value = expressionTranslate.DeChinesize(this._Value,dataSetName);
    }
    #endregion
  }
  #endregion

}
