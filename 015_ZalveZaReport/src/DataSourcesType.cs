/*
 * Keeps the report's data sources as an ordered list and converts them element by element. The
 * constructor wraps each RDL data source in a DataSourceType, Create rebuilds the RDL array in
 * list order, and the serialization pair stores the elements through UtilList under the key
 * "DataSource".
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ZalveZa.Report.Util;
using Efc;

#endregion

namespace ZalveZa.Report
{
    /// <summary>
    /// 数据源集合
    /// </summary>
	[Serializable]
    public class DataSourcesType : List<DataSourceType>, ISerializable
    {
        /// <summary>
        /// DataSourcesType.Ctor
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSourcesType()
        {
        }

        /// <summary>
        /// DataSourcesType.Ctor(ZalveZa.RdlReport.DataSourcesType)
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSourcesType(ZalveZa.RdlReport.DataSourcesType rdlDataSourcesType)
        {
            // A null DataSource array gives an empty list instead of failing.
            if (rdlDataSourcesType.DataSource != null)
            {
                for (int i = 0; i < rdlDataSourcesType.DataSource.Length; i++)
                {
                    this.Add(new DataSourceType(rdlDataSourcesType.DataSource[i]));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal ZalveZa.RdlReport.DataSourcesType Create()
        {
            ZalveZa.RdlReport.DataSourcesType rdlDataSourcesType = new ZalveZa.RdlReport.DataSourcesType();
            // CreateDataSource calls Create on each element in order; an empty list produces an
            // empty array, not null.
            rdlDataSourcesType.DataSource = this.CreateDataSource();
            return rdlDataSourcesType;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private ZalveZa.RdlReport.DataSourceType[] CreateDataSource()
        {
            List<ZalveZa.RdlReport.DataSourceType> dataSources = new List<ZalveZa.RdlReport.DataSourceType>();
            foreach (DataSourceType dataSource in this)
            {
                dataSources.Add(dataSource.Create());
            }
            return dataSources.ToArray();
        }

        // 反序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected DataSourcesType(SerializationInfo info, StreamingContext context)
        {
            // Must use the same key as GetObjectData for the stored elements to be found.
            this.AddRange(UtilList<DataSourceType>.SIGetValues(info, context, "DataSource"));
        }

        // 序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataSourceType>.SIAddValues(info, context, "DataSource", this);
        }
    }
}
