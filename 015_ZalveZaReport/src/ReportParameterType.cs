/*
 * Holds the definition of one report parameter: its name, display name, data type, prompt, default
 * and valid values, and its hidden, blank, null and multi-value flags. It can be built from an RDL
 * parameter element, from explicit arguments, or from a serialization stream. Every constructor
 * and GetObjectData apply the same rule that a multi-value parameter is not nullable, clearing
 * Nullable when both flags are set. Name and ChineseName pass through ExpressionUtil.StandName
 * when assigned through their setters, while the serialization constructor writes the fields
 * directly. ChineseName and Prompt fall back to Name when unset, so callers get a label without
 * checking for null themselves.
 */
namespace ZalveZa.Report
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable]
    public partial class ReportParameterType : ISerializable
    {
        // Fields
        private bool _AllowBlank = true;
        /// <summary>
        /// Display label, read through ChineseName, which returns _Name instead when this is null
        /// or whitespace.
        /// </summary>
        private string _ChineseName;
        /// <summary>
        /// A parameter whose source gives no DataType stays a String parameter.
        /// </summary>
        private ReportParameterTypeDataType _DataType = ReportParameterTypeDataType.String;
        private DefaultValueType _DefaultValue;
        private bool _Hidden;
        private string _Name;
        private bool _MultiValue;
        private bool _Nullable;
        private string _Prompt;
        /// <summary>
        /// Auto unless the RDL source or a caller sets UsedInQuery explicitly.
        /// </summary>
        private ReportParameterTypeUsedInQuery _UsedInQuery = ReportParameterTypeUsedInQuery.Auto;
        private ValidValuesType _ValidValues;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportParameterType()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportParameterType(ZalveZa.RdlReport.ReportParameterType rdlReportParameterType)
        {
            // Name comes from a direct property; all other settings come from the parallel Items
            // and ItemsElementName arrays, where ItemsElementName[i] says which setting Items[i]
            // holds. ChineseName is never set here, so its getter returns Name.
            this.Name = rdlReportParameterType.Name;
            if (rdlReportParameterType.Items != null)
            {
                // The bound is taken from ItemsElementName, and each index is used in both arrays.
                for (int i = 0; i < rdlReportParameterType.ItemsElementName.Length; i++)
                {
                    object item = ((object[]) rdlReportParameterType.Items)[i];
                    // Element kinds without a case are skipped. The break and continue exits below
                    // have the same effect, since both move on to the next item.
                    switch (rdlReportParameterType.ItemsElementName[i])
                    {
                        case ZalveZa.RdlReport.ItemsChoiceType33.DefaultValue:
                            // Wraps the RDL default-value element in this library's
                            // DefaultValueType.
                            this.DefaultValue = new DefaultValueType((ZalveZa.RdlReport.DefaultValueType) item);
                            break;

                        case ZalveZa.RdlReport.ItemsChoiceType33.Prompt:
                            this.Prompt = (string) item;
                            break;

                        case ZalveZa.RdlReport.ItemsChoiceType33.Hidden:
                            this.Hidden = (bool) item;
                            break;

                        case ZalveZa.RdlReport.ItemsChoiceType33.UsedInQuery:
                        {
                            this.UsedInQuery = (ReportParameterTypeUsedInQuery) item;
                            continue;
                        }
                        case ZalveZa.RdlReport.ItemsChoiceType33.ValidValues:
                        {
                            // Wraps the RDL valid-values element in this library's
                            // ValidValuesType.
                            this.ValidValues = new ValidValuesType((ZalveZa.RdlReport.ValidValuesType) item);
                            continue;
                        }
                        case ZalveZa.RdlReport.ItemsChoiceType33.MultiValue:
                        {
                            this.MultiValue = (bool) item;
                            continue;
                        }
                        case ZalveZa.RdlReport.ItemsChoiceType33.Nullable:
                        {
                            this.Nullable = (bool) item;
                            continue;
                        }
                        case ZalveZa.RdlReport.ItemsChoiceType33.AllowBlank:
                        {
                            this.AllowBlank = (bool) item;
                            continue;
                        }
                        case ZalveZa.RdlReport.ItemsChoiceType33.DataType:
                            this.DataType = (ReportParameterTypeDataType) item;
                            break;
                    }
                }
            }
            // Enforces the multi-value rule after all items are read, so the order of items does
            // not matter: a source with both flags true ends with MultiValue=true and
            // Nullable=false.
            if (this.MultiValue && this.Nullable)
            {
                this.Nullable = false;
            }
        }

        /// <summary>
        /// Shorthand for a single-value String parameter that is nullable and allows blanks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportParameterType(string name, string chineseName) : this(name, chineseName, ReportParameterTypeDataType.String, true, true, false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportParameterType(string name, string chineseName, ReportParameterTypeDataType dataType, bool nullable, bool allowBlank, bool multiValue)
        {
            // Name and ChineseName go through their setters, so StandName runs on both arguments.
            this.Name = name;
            this.ChineseName = chineseName;
            this.DataType = dataType;
            // Multi-value wins over nullable: nullable=true with multiValue=true stores
            // Nullable=false.
            this.Nullable = nullable && !multiValue;
            this.AllowBlank = allowBlank;
            this.MultiValue = multiValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ReportParameterType(SerializationInfo info, StreamingContext context)
        {
            // Reads the fields directly, bypassing the setters and StandName; each key must match
            // one written by GetObjectData, or GetValue throws.
            this._Name = (string) info.GetValue("Name", typeof(string));
            this._AllowBlank = (bool) info.GetValue("AllowBlank", typeof(bool));
            this._DataType = (ReportParameterTypeDataType) info.GetValue("DataType", typeof(ReportParameterTypeDataType));
            this._DefaultValue = (DefaultValueType) info.GetValue("DefaultValue", typeof(DefaultValueType));
            this._Hidden = (bool) info.GetValue("Hidden", typeof(bool));
            this._MultiValue = (bool) info.GetValue("MultiValue", typeof(bool));
            this._Nullable = (bool) info.GetValue("Nullable", typeof(bool));
            this._Prompt = (string) info.GetValue("Prompt", typeof(string));
            this._UsedInQuery = (ReportParameterTypeUsedInQuery) info.GetValue("UsedInQuery", typeof(ReportParameterTypeUsedInQuery));
            this._ValidValues = (ValidValuesType) info.GetValue("ValidValues", typeof(ValidValuesType));
            this._ChineseName = (string) info.GetValue("ChineseName", typeof(string));
            // Reapplies the multi-value rule to whatever flag values the stream holds.
            if (this._MultiValue && this._Nullable)
            {
                this._Nullable = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Clears Nullable on the live object itself, not only in the stream, before writing.
            // The Nullable and MultiValue setters do not check the rule, so this is where it is
            // enforced again after construction.
            if (this._MultiValue && this._Nullable)
            {
                this._Nullable = false;
            }
            // Writes the raw fields, so ChineseName and Prompt may be stored as null even while
            // their getters return Name.
            info.AddValue("Name", this._Name, typeof(string));
            info.AddValue("AllowBlank", this._AllowBlank, typeof(bool));
            info.AddValue("DataType", this._DataType, typeof(ReportParameterTypeDataType));
            info.AddValue("DefaultValue", this._DefaultValue, typeof(DefaultValueType));
            info.AddValue("Hidden", this._Hidden, typeof(bool));
            info.AddValue("MultiValue", this._MultiValue, typeof(bool));
            info.AddValue("Nullable", this._Nullable, typeof(bool));
            info.AddValue("Prompt", this._Prompt, typeof(string));
            info.AddValue("UsedInQuery", this._UsedInQuery, typeof(ReportParameterTypeUsedInQuery));
            info.AddValue("ValidValues", this._ValidValues, typeof(ValidValuesType));
            info.AddValue("ChineseName", this._ChineseName, typeof(string));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Uses the ChineseName getter, so an unset display name prints as the Name value.
            return ("{ZalveZa.Report.ReportParameterType name=" + this.Name + ", chineseName=" + this.ChineseName + "}");
        }

        // Properties
        public bool AllowBlank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AllowBlank;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._AllowBlank = value;
            }
        }

        public string ChineseName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A whitespace-only value counts as unset, so "  " returns _Name.
                if ((this._ChineseName == null) || (this._ChineseName.Trim() == ""))
                {
                    return this._Name;
                }
                return this._ChineseName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores StandName's result rather than the raw argument; the Name setter does the
                // same.
                this._ChineseName = ZalveZa.Report.Util.ExpressionUtil.StandName(value);
            }
        }

        public ReportParameterTypeDataType DataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DataType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DataType = value;
            }
        }

        public DefaultValueType DefaultValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DefaultValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DefaultValue = value;
            }
        }

        public bool Hidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Hidden;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Hidden = value;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Name = ZalveZa.Report.Util.ExpressionUtil.StandName(value);
            }
        }

        public bool MultiValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._MultiValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._MultiValue = value;
            }
        }

        public bool Nullable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Nullable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No multi-value check here: setting Nullable=true on a multi-value parameter
                // leaves both flags true until the next GetObjectData call.
                this._Nullable = value;
            }
        }

        public string Prompt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only null falls back to _Name; unlike ChineseName, an empty or blank prompt is
                // returned as is.
                if (this._Prompt == null)
                {
                    return this._Name;
                }
                return this._Prompt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Prompt = value;
            }
        }

        public ReportParameterTypeUsedInQuery UsedInQuery
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._UsedInQuery;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._UsedInQuery = value;
            }
        }

        public ValidValuesType ValidValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ValidValues;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ValidValues = value;
            }
        }
    }
}
