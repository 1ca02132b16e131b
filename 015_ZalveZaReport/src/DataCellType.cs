/*
 * Wraps the values of one data cell as a list of DataValueType and converts it both ways. The
 * constructor taking an RdlReport.DataCellType wraps each of its DataValue entries, Create
 * rebuilds that RDL object from the list, and the ISerializable pair stores the list under the key
 * "DataValues" through UtilList.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataCellType : List<DataValueType>, ISerializable
    {
        public DataCellType()
        {
        }

        public DataCellType(ZalveZa.RdlReport.DataCellType rdlDataCellType)
            : base()
        {
            // A null DataValue array leaves the list empty instead of failing, and otherwise the
            // source order of the values is kept.
            if (rdlDataCellType.DataValue != null)
            {
                for (int i = 0; i < rdlDataCellType.DataValue.Length; i++)
                {
                    this.Add(new DataValueType(rdlDataCellType.DataValue[i]));
                }
            }
        }

        internal ZalveZa.RdlReport.DataCellType Create()
        {
            ZalveZa.RdlReport.DataCellType rdlDataCellType = new ZalveZa.RdlReport.DataCellType();
            rdlDataCellType.DataValue = CreateDataValue();
            return rdlDataCellType;
        }

        /// <summary>
        /// Always returns an array, which is empty when the list is empty, so Create never sets
        /// DataValue to null.
        /// </summary>
        private ZalveZa.RdlReport.DataValueType[] CreateDataValue()
        {
            List<ZalveZa.RdlReport.DataValueType> rdlDataValueType = new List<ZalveZa.RdlReport.DataValueType>();
            foreach (DataValueType dataValueType in this)
                rdlDataValueType.Add(dataValueType.Create());

            return rdlDataValueType.ToArray();
        }

        protected DataCellType(SerializationInfo info, StreamingContext context)
            : base()
        {
            this.AddRange(UtilList<DataValueType>.SIGetValues(info, context, "DataValues"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataValueType>.SIAddValues(info, context, "DataValues", this);
        }
    }
}
