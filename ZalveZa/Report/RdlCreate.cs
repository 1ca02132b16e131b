// The Create methods of the ZalveZa.Report classes whose save path the files call (ReportItemsType.Create,
// Report.WriteRdlc ...) but do not hold: each writes back, element by element, what the class's constructor
// reads from its ZalveZa.RdlReport object. Empty (null) elements are left out.
using System.Collections.Generic;

namespace ZalveZa.Report
{
    /// <summary>Collects the Items/ItemsElementName pair of an RDL element choice, skipping empty elements.</summary>
    internal sealed class RdlItems<TChoice>
    {
        private readonly List<object> items = new List<object>();
        private readonly List<TChoice> names = new List<TChoice>();
        public void Add(TChoice name, object value)
        {
            if (value == null) return;
            items.Add(value);
            names.Add(name);
        }
        public object[] Items { get { return items.ToArray(); } }
        public TChoice[] Names { get { return names.ToArray(); } }
    }

    internal static class RdlItems
    {
        /// <summary>The items of an element whose children are told apart by type, empty ones left out.</summary>
        public static object[] Of(params object[] values)
        {
            return new List<object>(values).FindAll(v => v != null).ToArray();
        }
    }

    partial class LegendType  // LegendType.cs
    {
        internal ZalveZa.RdlReport.LegendType Create()
        {
            ZalveZa.RdlReport.LegendType rdl = new ZalveZa.RdlReport.LegendType();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType24> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType24>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType24.InsidePlotArea, InsidePlotArea);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType24.Layout, (ZalveZa.RdlReport.LegendTypeLayout)Layout);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType24.Position, (ZalveZa.RdlReport.LegendTypePosition)Position);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType24.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType24.Visible, Visible);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class ThreeDPropertiesType  // ThreeDPropertiesType.cs
    {
        internal ZalveZa.RdlReport.ThreeDPropertiesType Create()
        {
            ZalveZa.RdlReport.ThreeDPropertiesType rdl = new ZalveZa.RdlReport.ThreeDPropertiesType();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType26> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType26>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.Clustered, Clustered);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.DepthRatio, DepthRatio);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.DrawingStyle, (ZalveZa.RdlReport.ThreeDPropertiesTypeDrawingStyle)DrawingStyle);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.Enabled, Enabled);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.GapDepth, GapDepth);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.HeightRatio, HeightRatio);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.Inclination, Inclination);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.Perspective, Perspective);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.ProjectionMode, (ZalveZa.RdlReport.ThreeDPropertiesTypeProjectionMode)ProjectionMode);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.Rotation, Rotation);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.Shading, (ZalveZa.RdlReport.ThreeDPropertiesTypeShading)Shading);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType26.WallThickness, WallThickness);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class TitleType  // TitleType.cs
    {
        internal ZalveZa.RdlReport.TitleType Create()
        {
            ZalveZa.RdlReport.TitleType rdl = new ZalveZa.RdlReport.TitleType();
            rdl.Items = RdlItems.Of(
                Caption,
                (ZalveZa.RdlReport.TitleTypePosition)Position,
                Style == null ? null : Style.Create()
            );
            return rdl;
        }
    }
    partial class DataLabelType  // DataLabelType.cs
    {
        internal ZalveZa.RdlReport.DataLabelType Create()
        {
            ZalveZa.RdlReport.DataLabelType rdl = new ZalveZa.RdlReport.DataLabelType();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType23> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType23>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType23.Position, (ZalveZa.RdlReport.DataLabelTypePosition)Position);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType23.Rotation, Rotation);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType23.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType23.Value, Value);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType23.Visible, Visible);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class MarkerType  // MarkerType.cs
    {
        internal ZalveZa.RdlReport.MarkerType Create()
        {
            ZalveZa.RdlReport.MarkerType rdl = new ZalveZa.RdlReport.MarkerType();
            rdl.Items = RdlItems.Of(
                Size,
                Style == null ? null : Style.Create(),
                (ZalveZa.RdlReport.MarkerTypeType)Type
            );
            return rdl;
        }
    }
    partial class QueryType  // QueryType.cs
    {
        internal ZalveZa.RdlReport.QueryType Create()
        {
            ZalveZa.RdlReport.QueryType rdl = new ZalveZa.RdlReport.QueryType();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType2> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType2>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType2.QueryParameters, QueryParameters == null ? null : QueryParameters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType2.Timeout, Timeout);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType2.CommandText, CommandText);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType2.CommandType, (ZalveZa.RdlReport.QueryTypeCommandType)CommandType);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType2.DataSourceName, DataSourceName);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class AxisType  // AxisType.designer.cs
    {
        internal ZalveZa.RdlReport.AxisType Create()
        {
            ZalveZa.RdlReport.AxisType rdl = new ZalveZa.RdlReport.AxisType();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType25> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType25>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.CrossAt, CrossAt);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Interlaced, Interlaced);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.LogScale, LogScale);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.MajorGridLines, MajorGridLines == null ? null : MajorGridLines.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.MajorInterval, MajorInterval);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.MajorTickMarks, (ZalveZa.RdlReport.AxisTypeMajorTickMarks)MajorTickMarks);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Margin, Margin);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Max, Max);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Min, Min);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.MinorGridLines, MinorGridLines == null ? null : MinorGridLines.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.MinorInterval, MinorInterval);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.MinorTickMarks, (ZalveZa.RdlReport.AxisTypeMinorTickMarks)MinorTickMarks);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Reverse, Reverse);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Scalar, Scalar);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Title, Title == null ? null : Title.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType25.Visible, Visible);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class BackgroundImageType  // BackgroundImageType.designer.cs
    {
        internal ZalveZa.RdlReport.BackgroundImageType Create()
        {
            ZalveZa.RdlReport.BackgroundImageType rdl = new ZalveZa.RdlReport.BackgroundImageType();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType4> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType4>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType4.BackgroundRepeat, BackgroundRepeat);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType4.MIMEType, MIMEType);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType4.Source, (ZalveZa.RdlReport.BackgroundImageTypeSource)Source);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType4.Value, Value);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class ChartSeriesType  // ChartSeriesType.cs
    {
        internal ZalveZa.RdlReport.ChartSeriesType Create()
        {
            ZalveZa.RdlReport.ChartSeriesType rdl = new ZalveZa.RdlReport.ChartSeriesType();
            rdl.Items = RdlItems.Of(
                DataPoints == null ? null : DataPoints.Create(),
                (ZalveZa.RdlReport.ChartSeriesTypePlotType)PlotType
            );
            return rdl;
        }
    }
    partial class ChartType  // Chart.cs
    {
        internal ZalveZa.RdlReport.ChartType Create()
        {
            ZalveZa.RdlReport.ChartType rdl = new ZalveZa.RdlReport.ChartType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType27> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType27>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.CategoryAxis, CategoryAxis == null ? null : CategoryAxis.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.CategoryGroupings, CategoryGroupings == null ? null : CategoryGroupings.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.ChartData, ChartData == null ? null : ChartData.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.ChartElementOutput, (ZalveZa.RdlReport.ChartTypeChartElementOutput)ChartElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.DataElementOutput, (ZalveZa.RdlReport.ChartTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.DataSetName, DataSetName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Filters, Filters == null ? null : Filters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.KeepTogether, KeepTogether);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Legend, Legend == null ? null : Legend.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.NoRows, NoRows);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.PageBreakAtEnd, PageBreakAtEnd);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.PageBreakAtStart, PageBreakAtStart);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Palette, (ZalveZa.RdlReport.ChartTypePalette)Palette);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.PlotArea, PlotArea == null ? null : PlotArea.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.PointWidth, PointWidth);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.SeriesGroupings, SeriesGroupings == null ? null : SeriesGroupings.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Subtype, (ZalveZa.RdlReport.ChartTypeSubtype)Subtype);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.ThreeDProperties, ThreeDProperties == null ? null : ThreeDProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Title, Title == null ? null : Title.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Type, (ZalveZa.RdlReport.ChartTypeType)Type);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.ValueAxis, ValueAxis == null ? null : ValueAxis.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType27.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class CustomReportItemType  // CustomReportItemType.cs
    {
        internal ZalveZa.RdlReport.CustomReportItemType Create()
        {
            ZalveZa.RdlReport.CustomReportItemType rdl = new ZalveZa.RdlReport.CustomReportItemType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType29> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType29>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.AltReportItem, AltReportItem == null ? null : AltReportItem.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.CustomData, CustomData == null ? null : CustomData.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.DataElementOutput, (ZalveZa.RdlReport.CustomReportItemTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Type, Type);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType29.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class DataPointType  // DataPointType.cs
    {
        internal ZalveZa.RdlReport.DataPointType Create()
        {
            ZalveZa.RdlReport.DataPointType rdl = new ZalveZa.RdlReport.DataPointType();
            rdl.Items = RdlItems.Of(
                Action == null ? null : Action.Create(),
                DataElementName,
                (ZalveZa.RdlReport.DataPointTypeDataElementOutput)DataElementOutput,
                DataLabel == null ? null : DataLabel.Create(),
                DataValues == null ? null : DataValues.Create(),
                Marker == null ? null : Marker.Create(),
                Style == null ? null : Style.Create()
            );
            return rdl;
        }
    }
    partial class DataSetType  // DataSetType.cs
    {
        internal ZalveZa.RdlReport.DataSetType Create()
        {
            ZalveZa.RdlReport.DataSetType rdl = new ZalveZa.RdlReport.DataSetType();
            rdl.Name = Name;
            rdl.Items = RdlItems.Of(
                (ZalveZa.RdlReport.DataSetTypeAccentSensitivity)AccentSensitivity,
                (ZalveZa.RdlReport.DataSetTypeCaseSensitivity)CaseSensitivity,
                Collation,
                Fields == null ? null : Fields.Create(),
                Filters == null ? null : Filters.Create(),
                (ZalveZa.RdlReport.DataSetTypeKanatypeSensitivity)KanatypeSensitivity,
                Query == null ? null : Query.Create(),
                (ZalveZa.RdlReport.DataSetTypeWidthSensitivity)WidthSensitivity
            );
            return rdl;
        }
    }
    partial class FilterType  // FieldType.cs
    {
        internal ZalveZa.RdlReport.FilterType Create()
        {
            ZalveZa.RdlReport.FilterType rdl = new ZalveZa.RdlReport.FilterType();
            rdl.Items = RdlItems.Of(
                FilterExpression,
                FilterValues == null ? null : FilterValues.Create(),
                (ZalveZa.RdlReport.FilterTypeOperator)Operator
            );
            return rdl;
        }
    }
    partial class GroupingType  // GroupingType.cs
    {
        internal ZalveZa.RdlReport.GroupingType Create()
        {
            ZalveZa.RdlReport.GroupingType rdl = new ZalveZa.RdlReport.GroupingType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType17> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType17>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.DataCollectionName, DataCollectionName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.DataElementOutput, (ZalveZa.RdlReport.GroupingTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.Filters, Filters == null ? null : Filters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.GroupExpressions, GroupExpressions == null ? null : GroupExpressions.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.PageBreakAtEnd, PageBreakAtEnd);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.PageBreakAtStart, PageBreakAtStart);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType17.Parent, Parent);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class ImageType  // ImageType.cs
    {
        internal ZalveZa.RdlReport.ImageType Create()
        {
            ZalveZa.RdlReport.ImageType rdl = new ZalveZa.RdlReport.ImageType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType15> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType15>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.ZIndex, ZIndex);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.DataElementOutput, (ZalveZa.RdlReport.ImageTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.MIMEType, MIMEType);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Sizing, (ZalveZa.RdlReport.ImageTypeSizing)Sizing);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Source, (ZalveZa.RdlReport.ImageTypeSource)Source);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Value, Value);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType15.Visibility, Visibility == null ? null : Visibility.Create());
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class LineType  // LineType.cs
    {
        internal ZalveZa.RdlReport.LineType Create()
        {
            ZalveZa.RdlReport.LineType rdl = new ZalveZa.RdlReport.LineType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType11> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType11>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.ZIndex, ZIndex);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.DataElementOutput, (ZalveZa.RdlReport.LineTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType11.Visibility, Visibility == null ? null : Visibility.Create());
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class ListType  // ListType.cs
    {
        internal ZalveZa.RdlReport.ListType Create()
        {
            ZalveZa.RdlReport.ListType rdl = new ZalveZa.RdlReport.ListType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType18> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType18>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.DataElementOutput, (ZalveZa.RdlReport.ListTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.DataInstanceElementOutput, (ZalveZa.RdlReport.ListTypeDataInstanceElementOutput)DataInstanceElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.DataInstanceName, DataInstanceName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.DataSetName, DataSetName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.FillPage, FillPage);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Filters, Filters == null ? null : Filters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Grouping, Grouping == null ? null : Grouping.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.KeepTogether, KeepTogether);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.NoRows, NoRows);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.PageBreakAtEnd, PageBreakAtEnd);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.PageBreakAtStart, PageBreakAtStart);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.ReportItems, ReportItems == null ? null : ReportItems.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Sorting, Sorting == null ? null : Sorting.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType18.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class MatrixType  // MatrixType.cs
    {
        internal ZalveZa.RdlReport.MatrixType Create()
        {
            ZalveZa.RdlReport.MatrixType rdl = new ZalveZa.RdlReport.MatrixType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType19> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType19>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.CellDataElementName, CellDataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.CellDataElementOutput, (ZalveZa.RdlReport.MatrixTypeCellDataElementOutput)CellDataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.ColumnGroupings, ColumnGroupings == null ? null : ColumnGroupings.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Corner, Corner == null ? null : Corner.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.DataElementOutput, (ZalveZa.RdlReport.MatrixTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.DataSetName, DataSetName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Filters, Filters == null ? null : Filters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.GroupsBeforeRowHeaders, GroupsBeforeRowHeaders);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.KeepTogether, KeepTogether);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.LayoutDirection, (ZalveZa.RdlReport.MatrixTypeLayoutDirection)LayoutDirection);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.MatrixColumns, MatrixColumns == null ? null : MatrixColumns.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.MatrixRows, MatrixRows == null ? null : MatrixRows.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.NoRows, NoRows);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.PageBreakAtEnd, PageBreakAtEnd);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.PageBreakAtStart, PageBreakAtStart);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.RowGroupings, RowGroupings == null ? null : RowGroupings.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType19.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class RectangleType  // RectangleType.cs
    {
        internal ZalveZa.RdlReport.RectangleType Create()
        {
            ZalveZa.RdlReport.RectangleType rdl = new ZalveZa.RdlReport.RectangleType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType12> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType12>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.DataElementOutput, (ZalveZa.RdlReport.RectangleTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.PageBreakAtEnd, PageBreakAtEnd);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.PageBreakAtStart, PageBreakAtStart);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.ReportItems, ReportItems == null ? null : ReportItems.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType12.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class ReportParameterType  // ReportParameterType.cs
    {
        internal ZalveZa.RdlReport.ReportParameterType Create()
        {
            ZalveZa.RdlReport.ReportParameterType rdl = new ZalveZa.RdlReport.ReportParameterType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType33> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType33>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.DefaultValue, DefaultValue == null ? null : DefaultValue.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.Prompt, Prompt);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.Hidden, Hidden);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.UsedInQuery, (ZalveZa.RdlReport.ReportParameterTypeUsedInQuery)UsedInQuery);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.ValidValues, ValidValues == null ? null : ValidValues.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.MultiValue, MultiValue);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.Nullable, Nullable);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.AllowBlank, AllowBlank);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType33.DataType, (ZalveZa.RdlReport.ReportParameterTypeDataType)DataType);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class SortByType  // SortingType.cs
    {
        internal ZalveZa.RdlReport.SortByType Create()
        {
            ZalveZa.RdlReport.SortByType rdl = new ZalveZa.RdlReport.SortByType();
            rdl.Items = RdlItems.Of(
                (ZalveZa.RdlReport.SortByTypeDirection)Direction,
                SortExpression
            );
            return rdl;
        }
    }
    partial class SubreportType  // SubreportType.cs
    {
        internal ZalveZa.RdlReport.SubreportType Create()
        {
            ZalveZa.RdlReport.SubreportType rdl = new ZalveZa.RdlReport.SubreportType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType16> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType16>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.DataElementOutput, (ZalveZa.RdlReport.SubreportTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.MergeTransactions, MergeTransactions);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.NoRows, NoRows);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Parameters, Parameters == null ? null : Parameters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.ReportName, ReportName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType16.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class SubtotalType  // SubtotalType.cs
    {
        internal ZalveZa.RdlReport.SubtotalType Create()
        {
            ZalveZa.RdlReport.SubtotalType rdl = new ZalveZa.RdlReport.SubtotalType();
            rdl.Items = RdlItems.Of(
                DataElementName,
                (ZalveZa.RdlReport.SubtotalTypeDataElementOutput)DataElementOutput,
                (ZalveZa.RdlReport.SubtotalTypePosition)Position,
                ReportItems == null ? null : ReportItems.Create(),
                Style == null ? null : Style.Create()
            );
            return rdl;
        }
    }
    partial class TableType  // TableType.cs
    {
        internal ZalveZa.RdlReport.TableType Create()
        {
            ZalveZa.RdlReport.TableType rdl = new ZalveZa.RdlReport.TableType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType21> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType21>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.DataElementOutput, (ZalveZa.RdlReport.TableTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.DataSetName, DataSetName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.DetailDataCollectionName, DetailDataCollectionName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.DetailDataElementName, DetailDataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.DetailDataElementOutput, (ZalveZa.RdlReport.TableTypeDetailDataElementOutput)DetailDataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Details, Details == null ? null : Details.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.FillPage, FillPage);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Filters, Filters == null ? null : Filters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Footer, Footer == null ? null : Footer.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Header, Header == null ? null : Header.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.KeepTogether, KeepTogether);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.NoRows, NoRows);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.PageBreakAtEnd, PageBreakAtEnd);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.PageBreakAtStart, PageBreakAtStart);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.TableColumns, TableColumns == null ? null : TableColumns.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.TableGroups, TableGroups == null ? null : TableGroups.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType21.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class TextboxType  // TextboxType.cs
    {
        internal ZalveZa.RdlReport.TextboxType Create()
        {
            ZalveZa.RdlReport.TextboxType rdl = new ZalveZa.RdlReport.TextboxType();
            rdl.Name = Name;
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType14> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType14>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Action, Action == null ? null : Action.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Bookmark, Bookmark);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.CanGrow, CanGrow);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.CanShrink, CanShrink);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.DataElementOutput, (ZalveZa.RdlReport.TextboxTypeDataElementOutput)DataElementOutput);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.DataElementStyle, (ZalveZa.RdlReport.TextboxTypeDataElementStyle)DataElementStyle);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Height, Height.IsEmpty ? null : Height.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.HideDuplicates, HideDuplicates);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Label, Label);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Left, Left.IsEmpty ? null : Left.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.LinkToChild, LinkToChild);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.RepeatWith, RepeatWith);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Style, Style == null ? null : Style.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.ToggleImage, ToggleImage == null ? null : ToggleImage.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.ToolTip, ToolTip);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Top, Top.IsEmpty ? null : Top.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.UserSort, UserSort == null ? null : UserSort.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Value, Value);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Visibility, Visibility == null ? null : Visibility.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.Width, Width.IsEmpty ? null : Width.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType14.ZIndex, ZIndex);
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
    partial class Report  // Report.cs
    {
        internal ZalveZa.RdlReport.Report CreateRdlReport()
        {
            ZalveZa.RdlReport.Report rdl = new ZalveZa.RdlReport.Report();
            RdlItems<ZalveZa.RdlReport.ItemsChoiceType37> items = new RdlItems<ZalveZa.RdlReport.ItemsChoiceType37>();
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Author, Author);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.AutoRefresh, AutoRefresh);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Body, Body == null ? null : Body.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.BottomMargin, BottomMargin.IsEmpty ? null : BottomMargin.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Classes, Classes == null ? null : Classes.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Code, Code);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.CodeModules, CodeModules == null ? null : CodeModules.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.CustomProperties, CustomProperties == null ? null : CustomProperties.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.DataElementName, DataElementName);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.DataElementStyle, (ZalveZa.RdlReport.ReportDataElementStyle)DataElementStyle);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.DataSchema, DataSchema);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.DataSets, DataSets == null ? null : DataSets.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.DataSources, DataSources == null ? null : DataSources.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.DataTransform, DataTransform);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Description, _Description);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.EmbeddedImages, EmbeddedImages == null ? null : EmbeddedImages.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.InteractiveHeight, InteractiveHeight.IsEmpty ? null : InteractiveHeight.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.InteractiveWidth, InteractiveWidth.IsEmpty ? null : InteractiveWidth.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Language, Language);
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.LeftMargin, LeftMargin.IsEmpty ? null : LeftMargin.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.PageFooter, PageFooter == null ? null : PageFooter.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.PageHeader, PageHeader == null ? null : PageHeader.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.PageHeight, PageHeight.IsEmpty ? null : PageHeight.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.PageWidth, PageWidth.IsEmpty ? null : PageWidth.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.ReportParameters, ReportParameters == null ? null : ReportParameters.Create());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.RightMargin, RightMargin.IsEmpty ? null : RightMargin.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.TopMargin, TopMargin.IsEmpty ? null : TopMargin.ToString());
            items.Add(ZalveZa.RdlReport.ItemsChoiceType37.Width, Width.IsEmpty ? null : Width.ToString());
            rdl.Items = items.Items;
            rdl.ItemsElementName = items.Names;
            return rdl;
        }
    }
}
