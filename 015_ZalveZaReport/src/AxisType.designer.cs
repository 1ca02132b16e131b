using System;
using System.Data;
using System.Runtime.Serialization;
using System.Text;

namespace ZalveZa.Report
{
    /// <summary>
    /// Summary description for Axis.
    /// </summary>
    [Serializable]
    public partial class AxisType : ISerializable
    {
        private string _CrossAt;		// element cross-at
        private bool _Interlaced;		// element interlaced
        private bool _LogScale;		// element log-scale

        // element major-gridlines
        private MajorGridLinesType _MajorGridLines;

        private string _MajorInterval;	// element major-interval
        private AxisTypeMajorTickMarks _MajorTickMarks;	// element major-tickmarks
        private bool _Margin;		// element margin
        private string _Max;		// element max
        private string _Min;		// element min

        // element minor-gridlines
        private MinorGridLinesType _MinorGridLines;

        private string _MinorInterval;	// element minor-interval
        private AxisTypeMinorTickMarks _MinorTickMarks;	// element minor-tickmarks
        private bool _Reverse;		// element reverse
        private bool _Scalar;		// element scalar

        // element style
        private StyleType _Style;

        // element title
        private TitleType _Title;

        private bool _Visible;

        //
        // Public Properties
        //
        public string CrossAt
        {
            get { return _CrossAt; }
            set { _CrossAt = value; }
        }

        public bool Interlaced
        {
            get { return _Interlaced; }
            set { _Interlaced = value; }
        }

        public bool LogScale
        {
            get { return _LogScale; }
            set { _LogScale = value; }
        }

        public MajorGridLinesType MajorGridLines
        {
            get { return _MajorGridLines; }
            set { _MajorGridLines = value; }
        }

        public string MajorInterval
        {
            get { return _MajorInterval; }
            set { _MajorInterval = value; }
        }

        public AxisTypeMajorTickMarks MajorTickMarks
        {
            get { return _MajorTickMarks; }
            set { _MajorTickMarks = value; }
        }

        public bool Margin
        {
            get { return _Margin; }
            set { _Margin = value; }
        }

        public string Max
        {
            get { return _Max; }
            set { _Max = value; }
        }

        public string Min
        {
            get { return _Min; }
            set { _Min = value; }
        }

        public MinorGridLinesType MinorGridLines
        {
            get { return _MinorGridLines; }
            set { _MinorGridLines = value; }
        }

        public string MinorInterval
        {
            get { return _MinorInterval; }
            set { _MinorInterval = value; }
        }

        public AxisTypeMinorTickMarks MinorTickMarks
        {
            get { return _MinorTickMarks; }
            set { _MinorTickMarks = value; }
        }

        public bool Reverse
        {
            get { return _Reverse; }
            set { _Reverse = value; }
        }

        public bool Scalar
        {
            get { return _Scalar; }
            set { _Scalar = value; }
        }

        public StyleType Style
        {
            get { return _Style; }
            set { _Style = value; }
        }

        public TitleType Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        //
        // Constructors
        //
        public AxisType() { }

        public AxisType(RdlReport.AxisType rdlAxisType)
        {
            if (rdlAxisType.Items != null)
            {
                for (int ci = 0; ci < rdlAxisType.ItemsElementName.Length; ci++)
                {
                    object oItem = rdlAxisType.Items[ci];

                    switch (rdlAxisType.ItemsElementName[ci])
                    {
                        case RdlReport.ItemsChoiceType25.CrossAt:
                            this.CrossAt = (string)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Interlaced:
                            this.Interlaced = (bool)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.LogScale:
                            this.LogScale = (bool)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.MajorGridLines:
                            this.MajorGridLines = new MajorGridLinesType((RdlReport.MajorGridLinesType)oItem);
                            break;
                        case RdlReport.ItemsChoiceType25.MajorInterval:
                            this.MajorInterval = (string)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.MajorTickMarks:
                            this.MajorTickMarks = (AxisTypeMajorTickMarks)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Margin:
                            this.Margin = (bool)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Max:
                            this.Max = (string)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Min:
                            this.Min = (string)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.MinorGridLines:
                            this.MinorGridLines = new MinorGridLinesType((RdlReport.MinorGridLinesType)oItem);
                            break;
                        case RdlReport.ItemsChoiceType25.MinorInterval:
                            this.MinorInterval = (string)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.MinorTickMarks:
                            this.MinorTickMarks = (AxisTypeMinorTickMarks)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Reverse:
                            this.Reverse = (bool)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Scalar:
                            this.Scalar = (bool)oItem;
                            break;
                        case RdlReport.ItemsChoiceType25.Style:
                            this.Style = new StyleType((RdlReport.StyleType)oItem);
                            break;
                        case RdlReport.ItemsChoiceType25.Title:
                            this.Title = new TitleType((RdlReport.TitleType)oItem);
                            break;
                        case RdlReport.ItemsChoiceType25.Visible:
                            this.Visible = (bool)oItem;
                            break;
                    }
                }
            }
        }

        protected AxisType(SerializationInfo info, StreamingContext context)
        {
            _CrossAt = info.GetString("CrossAt");
            _Interlaced = info.GetBoolean("Interlaced");
            LogScale = info.GetBoolean("LogScale");
            _MajorGridLines = (MajorGridLinesType)info.GetValue("MajorGridLines", typeof(MajorGridLinesType));
            _MajorInterval = info.GetString("MajorInterval");
            _MajorTickMarks = (AxisTypeMajorTickMarks)info.GetValue("MajorTickMarks", typeof(AxisTypeMajorTickMarks));
            _Margin = info.GetBoolean("Margin");
            _Max = info.GetString("Max");
            _Min = info.GetString("Min");
            MinorGridLines = (MinorGridLinesType)info.GetValue("MinorGridLines", typeof(MinorGridLinesType));
            _MinorInterval = info.GetString("MinorInterval");
            _MinorTickMarks = (AxisTypeMinorTickMarks)info.GetValue("MinorTickMarks", typeof(AxisTypeMinorTickMarks));
            _Reverse = info.GetBoolean("Reverse");
            _Scalar = info.GetBoolean("Scalar");
            Style = (StyleType)info.GetValue("Style", typeof(StyleType));
            Title = (TitleType)info.GetValue("Title", typeof(TitleType));
            _Visible = info.GetBoolean("Visible");
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("CrossAt", this.CrossAt);
            info.AddValue("Interlaced", this.Interlaced);
            info.AddValue("LogScale", this.LogScale);
            info.AddValue("MajorGridLines", this.MajorGridLines, typeof(MajorGridLinesType));
            info.AddValue("MajorInterval", this.MajorInterval);
            info.AddValue("MajorTickMarks", this.MajorTickMarks, typeof(AxisTypeMajorTickMarks));
            info.AddValue("Margin", this.Margin);
            info.AddValue("Max", this.Max);
            info.AddValue("Min", this._Min);
            info.AddValue("MinorGridLines", this._MinorGridLines, typeof(MinorGridLinesType));
            info.AddValue("MinorInterval", this._MinorInterval);
            info.AddValue("MinorTickMarks", this._MinorTickMarks, typeof(AxisTypeMinorTickMarks));
            info.AddValue("Reverse", this.Reverse);
            info.AddValue("Scalar", this.Scalar);
            info.AddValue("Style", this.Style, typeof(StyleType));
            info.AddValue("Title", this.Title, typeof(TitleType));
            info.AddValue("Visible", this.Visible);
        }
    }
}
