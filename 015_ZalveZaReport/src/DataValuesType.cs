/*
 * Keeps a list of DataValueType entries and converts them element by element. The constructor
 * wraps each RDL data value, Create rebuilds the RDL array in list order, and the serialization
 * pair stores the elements through UtilList under the key "DataValue".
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
    /// 数据值集合
    /// </summary>
	[Serializable]
    public class DataValuesType : List<DataValueType>, ISerializable
    {
        /// <summary>
        /// DataValuesType.Ctor
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataValuesType()
        {
        }

        /// <summary>
        /// DataValuesType.Ctor(ZalveZa.RdlReport.DataValuesType)
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataValuesType(ZalveZa.RdlReport.DataValuesType rdlDataValuesType)
        {
            // A null DataValue array leaves the list empty; otherwise each entry is wrapped in a
            // new DataValueType in the same order.
            if (rdlDataValuesType.DataValue != null)
            {
                for (int i = 0; i < rdlDataValuesType.DataValue.Length; i++)
                {
                    this.Add(new DataValueType(rdlDataValuesType.DataValue[i]));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal ZalveZa.RdlReport.DataValuesType Create()
        {
            ZalveZa.RdlReport.DataValuesType rdlDataValuesType = new ZalveZa.RdlReport.DataValuesType();
            // CreateDataValue calls Create on each element in order; an empty list produces an
            // empty array, not null.
            rdlDataValuesType.DataValue = this.CreateDataValue();
            return rdlDataValuesType;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private ZalveZa.RdlReport.DataValueType[] CreateDataValue()
        {
            List<ZalveZa.RdlReport.DataValueType> dataValues = new List<ZalveZa.RdlReport.DataValueType>();
            foreach (DataValueType dataValue in this)
            {
                dataValues.Add(dataValue.Create());
            }
            return dataValues.ToArray();
        }

        // 反序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected DataValuesType(SerializationInfo info, StreamingContext context)
        {
            // Must use the same key as GetObjectData for the stored elements to be found.
            this.AddRange(UtilList<DataValueType>.SIGetValues(info, context, "DataValue"));
        }

        // 序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataValueType>.SIAddValues(info, context, "DataValue", this);
        }
    }
}
