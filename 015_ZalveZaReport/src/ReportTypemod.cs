/*
 * Lists the fixed choices that report definition properties can take, such as output modes, image
 * sizing and source, query command types, and chart legend, marker, title and 3D settings. The
 * enums hold no logic. Each member takes its integer from its position, starting at zero.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Resources;
using System.Xml.Schema;

namespace ZalveZa.Report
{
    /// <summary>
    /// AttributeNormal is 0 and ElementNormal is 1 here. TextboxTypeDataElementStyle puts Auto
    /// first, so the same names are 1 and 2 there, and converting between the two enums must go by
    /// name, not by casting the number.
    /// </summary>
    public enum ReportDataElementStyle
    {
    AttributeNormal,
    ElementNormal
    }
    public enum ReportParameterTypeDataType
    {
    Boolean,
    DateTime,
    Integer,
    Float,
    String
    }
    /// <summary>
    /// There are three states: Auto sits beside False and True, so a bool cannot hold every value.
    /// </summary>
    public enum ReportParameterTypeUsedInQuery
    {
    False,
    True,
    Auto
    }
    public enum SortByTypeDirection
    {
    Ascending,
    Descending
    }
    /// <summary>
    /// The item-level DataElementOutput enums end with Auto as 3. The instance, cell, subtotal and
    /// detail variants stop at ContentsOnly, and Output, NoOutput and ContentsOnly keep 0 to 2 in
    /// both kinds.
    /// </summary>
    public enum ImageTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum ImageTypeSizing
    {
    AutoSize,
    Fit,
    FitProportional,
    Clip
    }
    public enum ImageTypeSource
    {
    External,
    Embedded,
    Database
    }
    public enum LegendTypeLayout
    {
    Column,
    Row,
    Table
    }
    /// <summary>
    /// There are twelve positions, from TopLeft as 0 to BottomRight as 11, so reordering them
    /// changes every stored number.
    /// </summary>
    public enum LegendTypePosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        LeftTop,
        LeftCenter,
        LeftBottom,
        RightTop,
        RightCenter,
        RightBottom,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
    public enum LineTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum ListTypeDataInstanceElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly
    }
    public enum ListTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum MatrixTypeCellDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly
    }
    public enum MatrixTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum MatrixTypeLayoutDirection
    {
    LTR,
    RTL
    }
    /// <summary>
    /// None is 0, so a field of this type that was never set reads as None, not Auto, which is 6.
    /// </summary>
    public enum MarkerTypeType
    {
        None,
        Square,
        Circle,
        Diamond,
        Triangle,
        Cross,
        Auto
    }
    public enum QueryTypeCommandType
    {
    Text,
    StoredProcedure,
    TableDirect
    }
    public enum RectangleTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum SubtotalTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly
    }
    public enum SubtotalTypePosition
    {
    Before,
    After
    }
    public enum TableTypeDetailDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly
    }
    public enum TableRowTypeType
    {
    Normal,
    PageTotal,
    Total
    }
    public enum TableTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum TextboxTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
    public enum TextboxTypeDataElementStyle
    {
        Auto,
        AttributeNormal,
        ElementNormal
    }
    public enum ThreeDPropertiesTypeDrawingStyle
    {
    Cube,
    Cylinder
    }
    public enum ThreeDPropertiesTypeProjectionMode
    {
    Perspective,
    Orthographic
    }
    public enum ThreeDPropertiesTypeShading
    {
    None,
    Simple,
    Real
    }
    public enum TitleTypePosition
    {
    Center,
    Near,
    Far
    }
    public enum SubreportTypeDataElementOutput
    {
    Output,
    NoOutput,
    ContentsOnly,
    Auto
    }
}
