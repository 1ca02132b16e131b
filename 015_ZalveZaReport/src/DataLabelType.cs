/*
 * Holds the settings of one chart data label: position, rotation text, style, value text and
 * visibility. It is filled from an RDL data label object whose Items array is read together with a
 * parallel ItemsElementName array of ItemsChoiceType23 tags. It also supports custom ISerializable
 * serialization, keeping each of the five fields under a fixed string key.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime;

namespace ZalveZa.Report
{
    [Serializable]
    public partial class DataLabelType : ISerializable
    {
        /// <summary>
        /// Stays at the enum's default value when the RDL object has no Position entry.
        /// </summary>
        private DataLabelTypePosition _Position;

        private string _Rotation;

        /// <summary>
        /// Holds a wrapper StyleType converted from the RDL style, not the RDL object itself, so
        /// later style edits go through the wrapper.
        /// </summary>
        private StyleType _Style;

        private string _Value;

        /// <summary>
        /// False unless a Visible entry is present, because the conversion constructor only sets it
        /// when it finds that tag.
        /// </summary>
        private bool _Visible;

        public DataLabelTypePosition Position
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Position;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Position = value;
            }
        }

        public string Rotation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Rotation;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Rotation = value;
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

        public string Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Value = value;
            }
        }

        public bool Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Visible;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Visible = value;
            }
        }

        public DataLabelType() :
            base()
        { }

        /// <summary>
        /// Reads the RDL object by tag: the tag at index i says which property Items[i] fills, so
        /// Items must have at least as many entries as ItemsElementName. A null Items array leaves
        /// every field at its default. Tags not in the switch are skipped, and a repeated tag
        /// overwrites the earlier value. For example, tags {Value, Visible} with items
        /// {"=Fields!A.Value", true} set Value and Visible and leave the other three fields
        /// untouched.
        /// </summary>
        public DataLabelType(ZalveZa.RdlReport.DataLabelType rdlDataLabelType) :
            base()
        {
            if (rdlDataLabelType.Items != null)
            {
                for (int i = 0; i < rdlDataLabelType.ItemsElementName.Length; i++)
                {
                    object o = rdlDataLabelType.Items[i];
                    switch (rdlDataLabelType.ItemsElementName[i])
                    {
                        case ZalveZa.RdlReport.ItemsChoiceType23.Position:
                            this.Position = (DataLabelTypePosition)o;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType23.Rotation:
                            this.Rotation = (string)o;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType23.Style:
                            // Wraps the RDL style in a new StyleType, so this object does not
                            // share the RDL style instance.
                            this.Style = new StyleType((ZalveZa.RdlReport.StyleType)o);
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType23.Value:
                            this.Value = (string)o;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType23.Visible:
                            // Unboxes, so the item for a Visible tag must be a boxed bool, or the
                            // cast throws.
                            this.Visible = (bool)o;
                            break;
                    }
                }
            }
        }

        #region ISerialiable Members
        /// <summary>
        /// Reads back the same five keys that GetObjectData writes. SerializationInfo.GetValue
        /// throws if a key is absent, so renaming a key on only one side breaks deserialization.
        /// </summary>
        protected DataLabelType(SerializationInfo info, StreamingContext context) :
            base()
        {
            this._Position = (DataLabelTypePosition)info.GetValue("Position", typeof(DataLabelTypePosition));
            this._Rotation = (string)info.GetValue("Rotation", typeof(string));
            this._Style = (StyleType)info.GetValue("Style", typeof(StyleType));
            this._Value = (string)info.GetValue("Value", typeof(string));
            this._Visible = (bool)info.GetValue("Visible", typeof(bool));
        }

        /// <summary>
        /// The key names here must stay identical to the ones read in the protected deserialization
        /// constructor.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Position", this._Position, typeof(DataLabelTypePosition));
            info.AddValue("Rotation", this._Rotation, typeof(string));
            info.AddValue("Style", this._Style, typeof(StyleType));
            info.AddValue("Value", this._Value, typeof(string));
            info.AddValue("Visible", this._Visible, typeof(bool));
        }
        #endregion

    }
}
