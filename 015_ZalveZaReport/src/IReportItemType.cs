/*
 * Declares what every report item shares: it is a node in the report tree, serializes through
 * ISerializable, and carries a name, a bookmark, a label, placement, a style, custom properties
 * and visibility.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Resources;

namespace ZalveZa.Report
{
  public interface IReportItemType : IReportNode, IChinesize, ISerializable
  {
    String Name { get; set; }
    String Bookmark { get; set; }
    ZalveZa.Report.CustomPropertiesType CustomProperties { get; set; }
    String DataElementName { get; set; }
    /// <summary>
    /// Height, Left, Top and Width are Web Unit values, so each one holds both a number and a unit
    /// of measure.
    /// </summary>
    Unit Height { get; set; }
    String Label { get; set; }
    Unit Left { get; set; }
    String LinkToChild { get; set; }
    ZalveZa.Report.StyleType Style { get; set; }
    Unit Top { get; set; }
    ZalveZa.Report.VisibilityType Visibility { get; set; }
    Unit Width { get; set; }
    /// <summary>
    /// Unsigned, so a z-order can never be negative.
    /// </summary>
    uint ZIndex { get; set; }
  }
}
