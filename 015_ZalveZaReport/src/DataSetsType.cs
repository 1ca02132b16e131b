/*
 * Keeps the report's data sets as an ordered list and adds name-based lookup on top of it. The
 * conversion constructor wraps each RDL data set in a DataSetType, Create turns the list back into
 * an RDL array in the same order, and the ISerializable pair stores the elements under the single
 * key "DataSet" through UtilList. Every lookup is a linear scan that compares case-insensitively,
 * because IgnoreCase is fixed to true, and returns the first match, so a duplicate name hides all
 * but the earliest entry.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ZalveZa.Report.Util;
using Efc;
using ZalveZa.Report.Query;

#endregion

namespace ZalveZa.Report
{
    /// <summary>
    /// 数据集集合
    /// </summary>
	[Serializable]
    public class DataSetsType : List<DataSetType>, ISerializable, INameItems<DataSetType>
    {
        /// <summary>
        /// DataSetsType.Ctor
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSetsType()
        {
        }

        /// <summary>
        /// DataSetsType.Ctor(ZalveZa.RdlReport.DataSetsType)
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSetsType(ZalveZa.RdlReport.DataSetsType rdlDataSetsType)
        {
            // A null DataSet array yields an empty collection instead of failing.
            if (rdlDataSetsType.DataSet != null)
            {
                for (int i = 0; i < rdlDataSetsType.DataSet.Length; i++)
                {
                    // Each RDL entry becomes a new DataSetType, so the list order matches the RDL
                    // array order.
                    this.Add(new DataSetType(rdlDataSetsType.DataSet[i]));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal ZalveZa.RdlReport.DataSetsType Create()
        {
            ZalveZa.RdlReport.DataSetsType rdlDataSetsType = new ZalveZa.RdlReport.DataSetsType();
            // CreateDataSet calls Create on each element in list order; an empty list gives an
            // empty array, never null.
            rdlDataSetsType.DataSet = this.CreateDataSet();
            return rdlDataSetsType;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private ZalveZa.RdlReport.DataSetType[] CreateDataSet()
        {
            List<ZalveZa.RdlReport.DataSetType> dataSets = new List<ZalveZa.RdlReport.DataSetType>();
            foreach (DataSetType dataSet in this)
            {
                dataSets.Add(dataSet.Create());
            }
            return dataSets.ToArray();
        }

        // 反序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected DataSetsType(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one written in GetObjectData, or the stored elements are not
            // found.
            this.AddRange(UtilList<DataSetType>.SIGetValues(info, context, "DataSet"));
        }

        // 序列化
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataSetType>.SIAddValues(info, context, "DataSet", this);
        }

        /// <summary>
        /// DataSetType
        /// </summary>
        public new DataSetType this[string dataSetName]
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                foreach (DataSetType dataSet in this)
                {
                    // string.Compare with ignoreCase true treats "Sales" and "SALES" as equal, and
                    // a null Name matches only a null dataSetName; the indexer returns null when
                    // nothing matches.
                    if (string.Compare(dataSet.Name, dataSetName, this.IgnoreCase) == 0)
                    {
                        return dataSet;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// ContainsName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public new bool Contains(string name)
        {
            // Same test as ContainsName; this overload takes a name string rather than a
            // DataSetType element.
            foreach (DataSetType dataSet in this)
            {
                if (string.Compare(dataSet.Name, name, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// IgnoreCase
        /// </summary>
        public bool IgnoreCase
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get
            {
                // Fixed value, so every name comparison in this class ignores case.
                return true;
            }
        }

        #region INameItems<DataSetType> 成员

        /// <summary>
        /// ContainsName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool ContainsName(string name)
        {
            foreach (DataSetType dataSet in this)
            {
                if (string.Compare(dataSet.Name, name, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ContainsChineseName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool ContainsChineseName(string chineseName)
        {
            // Compares against the ChineseName getter, which falls back to Name, so a data set
            // with no Chinese name also matches its plain Name here.
            foreach (DataSetType dataSet in this)
            {
                if (string.Compare(dataSet.ChineseName, chineseName, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// GetChinseseName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public string GetChinseseName(string name)
        {
            foreach (DataSetType dataSet in this)
            {
                // The returned value goes through the ChineseName fallback, so a match with no
                // Chinese name yields its Name; null means no data set matched.
                if (string.Compare(dataSet.Name, name, this.IgnoreCase) == 0)
                {
                    return dataSet.ChineseName;
                }
            }

            return null;
        }

        /// <summary>
        /// GetName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public string GetName(string chinseseName)
        {
            foreach (DataSetType dataSet in this)
            {
                // Reverse of GetChinseseName; because of the ChineseName fallback, passing the
                // plain Name of a data set without a Chinese name returns that same Name.
                if (string.Compare(dataSet.ChineseName, chinseseName, this.IgnoreCase) == 0)
                {
                    return dataSet.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// GetByName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSetType GetByName(string name)
        {
            foreach (DataSetType dataSet in this)
            {
                // Same search as the string indexer, including the null result when nothing
                // matches.
                if (string.Compare(dataSet.Name, name, this.IgnoreCase) == 0)
                {
                    return dataSet;
                }
            }

            return null;
        }

        /// <summary>
        /// GetByChinesName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataSetType GetByChineseName(string chineseName)
        {
            foreach (DataSetType dataSet in this)
            {
                // The fallback applies here too: with ChineseName unset, a data set named "Orders"
                // is found by GetByChineseName("orders").
                if (string.Compare(dataSet.ChineseName, chineseName, this.IgnoreCase) == 0)
                {
                    return dataSet;
                }
            }

            return null;
        }

        #endregion
    }
}
