/*
 * Holds one report data source, namely its name, connection properties, a reference string and a
 * transaction flag, and converts it to and from the ZalveZa.RdlReport.DataSourceType shape and a
 * binary serialization record. The conversion constructor reads a mixed Items array by element
 * type, Create writes a fixed three-element array, and GetObjectData and the protected constructor
 * move the four backing fields under matching keys. Unlike DataSetType, the name is stored exactly
 * as given, with no normalization.
 */
#region Using Directives

using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ZalveZa.Report.Util;

#endregion

namespace ZalveZa.Report
{
    /// <summary>
    /// 数据源
    /// </summary>
	[Serializable]
    public class DataSourceType : ISerializable
    {
        private string _Name;    // 名称
        private ConnectionPropertiesType _ConnectionProperties;
        private string _DataSourceReference;
        private bool _Transaction;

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
                // Stored as given; no normalization is applied to data source names.
                _Name = value;
            }
        }

        public ConnectionPropertiesType ConnectionProperties
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _ConnectionProperties;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _ConnectionProperties = value;
            }
        }

        /// <summary>
        /// DataSourceReference
        /// </summary>
        public string DataSourceReference
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _DataSourceReference;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _DataSourceReference = value;
            }
        }

        /// <summary>
        /// Transaction
        /// </summary>
        public bool Transaction
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                return _Transaction;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
            {
                _Transaction = value;
            }
        }

        /// <summary>
        /// DataSourceType.Ctor
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSourceType()
        {
        }

        /// <summary>
        /// DataSourceType.Ctor(ZalveZa.RdlReport.DataSourceType)
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSourceType(ZalveZa.RdlReport.DataSourceType rdlDataSourceType)
        {
            // Items is read by element type: a ConnectionPropertiesType is wrapped in a new local
            // object, a string becomes DataSourceReference and a bool becomes Transaction. Null
            // entries and other types are skipped, and a later item of the same type overwrites an
            // earlier one.
            this.Name = rdlDataSourceType.Name;
            // A null Items array leaves ConnectionProperties and DataSourceReference null and
            // Transaction false.
            if (rdlDataSourceType.Items != null)
            {
                for (int i = 0; i < rdlDataSourceType.Items.Length; i++)
                {
                    object rdlItem = rdlDataSourceType.Items[i];
                    if (rdlItem is ZalveZa.RdlReport.ConnectionPropertiesType)
                    {
                        this.ConnectionProperties = new ConnectionPropertiesType((ZalveZa.RdlReport.ConnectionPropertiesType)rdlItem);
                    }
                    else if (rdlItem is String)
                    {
                        this.DataSourceReference = (string)rdlItem;
                    }
                    else if (rdlItem is Boolean)
                    {
                        this.Transaction = (bool)rdlItem;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal ZalveZa.RdlReport.DataSourceType Create()
        {
            ZalveZa.RdlReport.DataSourceType rdlDataSourceType = new ZalveZa.RdlReport.DataSourceType();
            rdlDataSourceType.Name = this.Name;
            // Always three entries in this order, even when ConnectionProperties or
            // DataSourceReference is null, and Transaction is written even when false. The
            // conversion constructor skips the null entries, so a round trip restores the same
            // values.
            rdlDataSourceType.Items = new object[]{
                ConnectionProperties == null ? null : ConnectionProperties.Create(),
                DataSourceReference,
                Transaction
            };
            return rdlDataSourceType;
        }

        // 反序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected DataSourceType(SerializationInfo info, StreamingContext context)
        {
            // Keys and types must match those written by GetObjectData; no entry here is optional,
            // so a missing key fails the load.
            _Name = (String)info.GetValue("Name", typeof(String));
            _ConnectionProperties = (ConnectionPropertiesType)info.GetValue("ConnectionProperties", typeof(ConnectionPropertiesType));
            _DataSourceReference = (String)info.GetValue("DataSourceReference", typeof(String));
            _Transaction = (bool)info.GetValue("Transaction", typeof(bool));
        }

        // 序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the raw fields, so a null ConnectionProperties is stored as null and restored
            // as null.
            info.AddValue("Name", _Name, typeof(String));
            info.AddValue("ConnectionProperties", _ConnectionProperties, typeof(ConnectionPropertiesType));
            info.AddValue("DataSourceReference", _DataSourceReference, typeof(String));
            info.AddValue("Transaction", _Transaction, typeof(bool));
        }
    }
}
