/*
 * Holds one report data set's settings and moves them between three forms: the
 * ZalveZa.RdlReport.DataSetType shape read by the conversion constructor, this object's
 * properties, and a binary serialization record written by GetObjectData and read back by the
 * protected constructor. The settings are name, display name, sensitivity options, collation,
 * filters, fields, query and paging counts. Several getters shape what callers see rather than
 * returning the stored value: ChineseName falls back to Name, Filters and Fields are created on
 * first read, the row counts clamp negatives to zero, and IsFillBlank is forced off when paging is
 * off. Serialization reads and writes the raw fields, so these getter rules apply again after
 * every load.
 */
#region Using Directives

using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ZalveZa.Report.Util;
using ZalveZa.Report.Query;

#endregion

namespace ZalveZa.Report
{
    /// <summary>
    /// 数据集
    /// </summary>
	[Serializable]
    public partial class DataSetType : ISerializable
    {
        /// <summary>
        /// Passed through ExpressionUtil.StandName when set via Name, but the deserializing
        /// constructor assigns it directly without that call.
        /// </summary>
        private string _Name;
        /// <summary>
        /// May stay null or blank, in which case the ChineseName getter reports _Name instead.
        /// </summary>
        private string _ChineseName;
        private DataSetTypeAccentSensitivity _AccentSensitivity;
        private DataSetTypeCaseSensitivity _CaseSensitivity;
        private string _Collation;
        private DataSetTypeKanatypeSensitivity _KanatypeSensitivity;
        /// <summary>
        /// Stays null until Filters is read or assigned, so a data set whose Filters was never
        /// touched is serialized with a null entry.
        /// </summary>
        private FiltersType _Filters;   // 过滤器
        private FieldsType _Fields;     // 字段
        /// <summary>
        /// Unlike _Filters and _Fields this is never created on demand, so Query returns null when
        /// no query item was supplied.
        /// </summary>
        private QueryType _Query;       // 查询
        private DataSetTypeWidthSensitivity _WidthSensitivity;
        private bool _IsFillBlank;
        /// <summary>
        /// Stored as given, negatives included; the PageRowCount getter reports any value of zero
        /// or below as 0, while serialization keeps the raw number.
        /// </summary>
        private int _PageRowCount;
        private int _TotalRowCount;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _Name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                // Every assignment through this setter is normalized by ExpressionUtil.StandName,
                // including the one made by the conversion constructor.
                _Name = ExpressionUtil.StandName(value);
            }
        }

        /// <summary>
        /// 中文名称
        /// </summary>
        public string ChineseName
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Null, empty and whitespace-only values all count as unset; for example a stored
                // "  " makes this getter return _Name, which may itself be null.
                if (_ChineseName == null || _ChineseName.Trim() == "")
                {
                    return this._Name;
                }
                return _ChineseName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _ChineseName = ExpressionUtil.StandName(value);
            }
        }

        public DataSetTypeAccentSensitivity AccentSensitivity
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _AccentSensitivity;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _AccentSensitivity = value;
            }
        }

        public DataSetTypeCaseSensitivity CaseSensitivity
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _CaseSensitivity;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _CaseSensitivity = value;
            }
        }

        public string Collation
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _Collation;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _Collation = value;
            }
        }

        public DataSetTypeKanatypeSensitivity KanatypeSensitivity
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _KanatypeSensitivity;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _KanatypeSensitivity = value;
            }
        }

        /// <summary>
        /// 数据集过滤器
        /// </summary>
        public FiltersType Filters
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Created on first read so callers can add filters without a null check; the new
                // instance is kept, so later reads return the same object, and assigning null
                // simply causes a fresh one to be built on the next read.
                if (_Filters == null)
                {
                    _Filters = new FiltersType();
                }
                return _Filters;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _Filters = value;
            }
        }

        /// <summary>
        /// 字段
        /// </summary>
        public FieldsType Fields
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Same lazy creation as Filters.
                if (_Fields == null)
                {
                    _Fields = new FieldsType();
                }
                return _Fields;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _Fields = value;
            }
        }

        public QueryType Query
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _Query;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _Query = value;
            }
        }

        public DataSetTypeWidthSensitivity WidthSensitivity
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _WidthSensitivity;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _WidthSensitivity = value;
            }
        }

        /// <summary>
        /// IsFillBlank
        /// </summary>
        public bool IsFillBlank
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Filling blanks is tied to paging: when PageRowCount reads 0, for example because
                // -5 is stored, this returns false even if _IsFillBlank is true.
                if (this.PageRowCount == 0)
                {
                    return false;
                }
                return _IsFillBlank;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _IsFillBlank = value;
            }
        }

        /// <summary>
        /// PageRowCount
        /// </summary>
        public int PageRowCount
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Zero and negative values both read as 0, which IsFillBlank treats as paging
                // turned off; a stored -3 reads as 0.
                if (_PageRowCount <= 0)
                {
                    return 0;
                }
                return _PageRowCount;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _PageRowCount = value;
            }
        }

        /// <summary>
        /// TotalRowCount
        /// </summary>
        public int TotalRowCount
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Same clamp as PageRowCount: any stored value of zero or below reads as 0.
                if (_TotalRowCount <= 0)
                {
                    return 0;
                }
                return _TotalRowCount;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _TotalRowCount = value;
            }
        }

        /// <summary>
        /// DataSetType.Ctor
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSetType()
        {
        }

        /// <summary>
        /// DataSetType.Ctor(ZalveZa.RdlReport.DataSetType)
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSetType(ZalveZa.RdlReport.DataSetType rdlDataSetType)
        {
            // Goes through the Name setter so the RDL name is normalized; ChineseName is not set
            // here and therefore reads as this name until it is assigned.
            this.Name = rdlDataSetType.Name;
            // Items is a mixed array whose element types decide which property gets set; a null
            // array leaves every setting at its default, and null entries or items of an unlisted
            // type are skipped.
            if (rdlDataSetType.Items != null)
            {
                for (int i = 0; i < rdlDataSetType.Items.Length; i++)
                {
                    object rdlItem = rdlDataSetType.Items[i];
                    // The type checks run in order and the first match wins; if the array holds
                    // two items of the same type, the later one overwrites the earlier.
                    if (rdlItem is ZalveZa.RdlReport.DataSetTypeAccentSensitivity)
                    {
                        // The boxed RDL value is cast straight to the enum type used by this
                        // class.
                        this.AccentSensitivity = (DataSetTypeAccentSensitivity)rdlItem;
                    }
                    else if (rdlItem is ZalveZa.RdlReport.DataSetTypeCaseSensitivity)
                    {
                        this.CaseSensitivity = (DataSetTypeCaseSensitivity)rdlItem;
                    }
                    else if (rdlItem is String)
                    {
                        // Any string item is taken as the collation, since no other string setting
                        // is read from Items.
                        this.Collation = (string)rdlItem;
                    }
                    else if (rdlItem is ZalveZa.RdlReport.FieldsType)
                    {
                        // Fields, Filters and Query are wrapped in new local objects built from
                        // the RDL ones rather than stored as they are.
                        this.Fields = new FieldsType((ZalveZa.RdlReport.FieldsType)rdlItem);
                    }
                    else if (rdlItem is ZalveZa.RdlReport.FiltersType)
                    {
                        this.Filters = new FiltersType((ZalveZa.RdlReport.FiltersType)rdlItem);
                    }
                    else if (rdlItem is ZalveZa.RdlReport.DataSetTypeKanatypeSensitivity)
                    {
                        this.KanatypeSensitivity = (DataSetTypeKanatypeSensitivity)rdlItem;
                    }
                    else if (rdlItem is ZalveZa.RdlReport.QueryType)
                    {
                        this.Query = new QueryType((ZalveZa.RdlReport.QueryType)rdlItem);
                    }
                    else if (rdlItem is ZalveZa.RdlReport.DataSetTypeWidthSensitivity)
                    {
                        this.WidthSensitivity = (DataSetTypeWidthSensitivity)rdlItem;
                    }
                }
            }
        }

        // 反序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected DataSetType(SerializationInfo info, StreamingContext context)
        {
            // Assigns the backing fields directly, bypassing the setters, so the values come back
            // exactly as GetObjectData wrote them.
            _Name = (String)info.GetValue("Name", typeof(String));
            _AccentSensitivity = (DataSetTypeAccentSensitivity)info.GetValue("AccentSensitivity", typeof(DataSetTypeAccentSensitivity));
            _CaseSensitivity = (DataSetTypeCaseSensitivity)info.GetValue("CaseSensitivity", typeof(DataSetTypeCaseSensitivity));
            _Collation = (String)info.GetValue("Collation", typeof(String));
            _KanatypeSensitivity = (DataSetTypeKanatypeSensitivity)info.GetValue("KanatypeSensitivity", typeof(DataSetTypeKanatypeSensitivity));
            // A data set saved before Filters or Fields was ever read restores these as null; the
            // lazy getters rebuild them on the next read.
            _Filters = (FiltersType)info.GetValue("Filters", typeof(FiltersType));
            _Fields = (FieldsType)info.GetValue("Fields", typeof(FieldsType));
            _Query = (QueryType)info.GetValue("Query", typeof(QueryType));
            _WidthSensitivity = (DataSetTypeWidthSensitivity)info.GetValue("WidthSensitivity", typeof(DataSetTypeWidthSensitivity));
            _ChineseName = (String)info.GetValue("ChineseName", typeof(String));
            _PageRowCount = (int)info.GetValue("PageRowCount", typeof(int));
            _IsFillBlank = (bool)info.GetValue("IsFillBlank", typeof(bool));
            // Unlike the entries above, TotalRowCount may be absent: GetValue throws when a key is
            // missing, and the empty catch then leaves the field at 0. A missing entry for any
            // other key still fails the whole load.
            try
            {
                _TotalRowCount = (int)info.GetValue("TotalRowCount", typeof(int));
            }
            catch { }
        }

        // 序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the backing fields rather than the properties, so a null ChineseName, a null
            // Filters or a negative row count is stored as is. The key names must stay identical
            // to those read by the protected constructor.
            info.AddValue("Name", _Name, typeof(String));
            info.AddValue("AccentSensitivity", _AccentSensitivity, typeof(DataSetTypeAccentSensitivity));
            info.AddValue("CaseSensitivity", _CaseSensitivity, typeof(DataSetTypeCaseSensitivity));
            info.AddValue("Collation", _Collation, typeof(String));
            info.AddValue("KanatypeSensitivity", _KanatypeSensitivity, typeof(DataSetTypeKanatypeSensitivity));
            info.AddValue("Filters", _Filters, typeof(FiltersType));
            info.AddValue("Fields", _Fields, typeof(FieldsType));
            info.AddValue("Query", _Query, typeof(QueryType));
            info.AddValue("WidthSensitivity", _WidthSensitivity, typeof(DataSetTypeWidthSensitivity));
            info.AddValue("ChineseName", _ChineseName, typeof(String));
            info.AddValue("PageRowCount", _PageRowCount, typeof(int));
            info.AddValue("IsFillBlank", _IsFillBlank, typeof(bool));
            info.AddValue("TotalRowCount", _TotalRowCount, typeof(int));
        }
    }
}
