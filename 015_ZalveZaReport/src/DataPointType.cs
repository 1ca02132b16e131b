/*
 * Holds one chart data point: an optional action, an element name and output setting, a data
 * label, data values, a marker and a style. Its conversion constructor reads an RDL data point
 * whose Items array has no tag array, so each entry's runtime type decides which property it
 * fills. Nested RDL objects are turned into wrapper objects through their own constructors; for
 * example, the data label goes through the DataLabelType constructor, which reads its items by
 * tag. The seven fields are also written and read as named entries for ISerializable.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime;

namespace ZalveZa.Report
{
    [Serializable]
    public partial class DataPointType : ISerializable
    {
        /// <summary>
        /// Null when the RDL data point has no action entry.
        /// </summary>
        private ActionType _Action;

        /// <summary>
        /// Taken from whichever string item the RDL Items array holds, since a string is the only
        /// type mapped to this field.
        /// </summary>
        private string _DataElementName;

        private DataPointTypeDataElementOutput _DataElementOutput;

        /// <summary>
        /// Built by the DataLabelType conversion constructor, so its fields follow that
        /// constructor's tag-based reading.
        /// </summary>
        private DataLabelType _DataLabel;

        private DataValuesType _DataValues;

        private MarkerType _Marker;

        private StyleType _Style;

        public ActionType Action
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Action;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Action = value;
            }
        }

        public string DataElementName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._DataElementName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._DataElementName = value;
            }
        }

        public DataPointTypeDataElementOutput DataElementOutput
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._DataElementOutput;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._DataElementOutput = value;
            }
        }

        public DataLabelType DataLabel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._DataLabel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._DataLabel = value;
            }
        }

        public DataValuesType DataValues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._DataValues;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._DataValues = value;
            }
        }

        public MarkerType Marker
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Marker;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Marker = value;
            }
        }

        public StyleType Style
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Style;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Style = value;
            }
        }

        public DataPointType() :
            base()
        { }

        /// <summary>
        /// Checks each item's runtime type in the order of the if chain, and the first matching
        /// branch wins. Since any string goes to DataElementName, no other string-valued element
        /// can be told apart here. An item of a type not listed is ignored, and a second item of
        /// the same type replaces the first. For example, Items {an RDL StyleType, "Point1"} gives
        /// Style = new StyleType(...) and DataElementName = "Point1". With Items null, every field
        /// stays null or at its default.
        /// </summary>
        public DataPointType(ZalveZa.RdlReport.DataPointType rdlDataPointType) :
            base()
        {
            if (rdlDataPointType.Items != null)
            {
                for (int i = 0; i < rdlDataPointType.Items.Length; i++)
                {
                    object o = rdlDataPointType.Items[i];
                    if (o is ZalveZa.RdlReport.ActionType)
                    {
                        // Wraps the RDL action in a new ActionType, as with the other nested
                        // objects below.
                        this.Action = new ActionType((ZalveZa.RdlReport.ActionType)o);
                    }
                    else if (o is string)
                    {
                        this.DataElementName = (string)o;
                    }
                    else if (o is ZalveZa.RdlReport.DataPointTypeDataElementOutput)
                    {
                        // Unlike the wrapper types in the other branches, this enum value is cast
                        // directly rather than built through a constructor.
                        this.DataElementOutput = (DataPointTypeDataElementOutput)o;
                    }
                    else if (o is ZalveZa.RdlReport.DataLabelType)
                    {
                        this.DataLabel = new DataLabelType((ZalveZa.RdlReport.DataLabelType)o);
                    }
                    else if (o is ZalveZa.RdlReport.DataValuesType)
                    {
                        // DataValues is converted by its own constructor, so the way its values
                        // are read is decided there, not here.
                        this.DataValues = new DataValuesType((ZalveZa.RdlReport.DataValuesType)o);
                    }
                    else if (o is ZalveZa.RdlReport.MarkerType)
                    {
                        this.Marker = new MarkerType((ZalveZa.RdlReport.MarkerType)o);
                    }
                    else if (o is ZalveZa.RdlReport.StyleType)
                    {
                        // Style is tested last. An RDL StyleType item still reaches this branch
                        // because none of the earlier type tests match it.
                        this.Style = new StyleType((ZalveZa.RdlReport.StyleType)o);
                    }
                }
            }
        }

        #region ISerialiable Members
        /// <summary>
        /// Reads the seven keys written by GetObjectData. Nested wrapper objects such as DataLabel
        /// come back through their own serialization constructors.
        /// </summary>
        protected DataPointType(SerializationInfo info, StreamingContext context) :
            base()
        {
            this._Action = (ActionType)info.GetValue("Action", typeof(ActionType));
            this._DataElementName = (string)info.GetValue("DataElementName", typeof(string));
            this._DataElementOutput = (DataPointTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(DataPointTypeDataElementOutput));
            this._DataLabel = (DataLabelType)info.GetValue("DataLabel", typeof(DataLabelType));
            this._DataValues = (DataValuesType)info.GetValue("DataValues", typeof(DataValuesType));
            this._Marker = (MarkerType)info.GetValue("Marker", typeof(MarkerType));
            this._Style = (StyleType)info.GetValue("Style", typeof(StyleType));
        }

        /// <summary>
        /// The key strings must match those in the deserialization constructor. A null field is
        /// stored as null and read back as null.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Action", this._Action, typeof(ActionType));
            info.AddValue("DataElementName", this._DataElementName, typeof(string));
            info.AddValue("DataElementOutput", this._DataElementOutput, typeof(DataPointTypeDataElementOutput));
            info.AddValue("DataLabel", this._DataLabel, typeof(DataLabelType));
            info.AddValue("DataValues", this._DataValues, typeof(DataValuesType));
            info.AddValue("Marker", this._Marker, typeof(MarkerType));
            info.AddValue("Style", this._Style, typeof(StyleType));
        }
        #endregion

    }
}
