/*
 * A list of DataRowType rows, each itself a list of cells, that converts to and from an RDL
 * DataRowsType. Create is public here, and it works recursively: each row's Create in turn calls
 * Create on its own cells. Serialization goes through UtilList helpers under the key "DataRow".
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataRowsType : List<DataRowType>, ISerializable
    {
        public DataRowsType()
            :base()
        { }

        /// <summary>
        /// A null DataRow array gives an empty list. Each RDL row is converted by DataRowType,
        /// which converts its cells in turn.
        /// </summary>
        public DataRowsType(ZalveZa.RdlReport.DataRowsType rdlDataRowsType)
            :base()
        {
            if (rdlDataRowsType.DataRow != null)
            {
                for (int i = 0; i < rdlDataRowsType.DataRow.Length; i++)
                {
                    this.Add(new DataRowType(rdlDataRowsType.DataRow[i]));
                }
            }
        }

        public ZalveZa.RdlReport.DataRowsType Create()
        {
            ZalveZa.RdlReport.DataRowsType rdlDataRowsType = new ZalveZa.RdlReport.DataRowsType();
            rdlDataRowsType.DataRow = CreateDataRow();
            return rdlDataRowsType;
        }

        /// <summary>
        /// Keeps the row order. An empty list produces an empty DataRow array, not null.
        /// </summary>
        private ZalveZa.RdlReport.DataRowType[] CreateDataRow()
        {
            List<ZalveZa.RdlReport.DataRowType> alRdlDataRowType = new List<ZalveZa.RdlReport.DataRowType>();
            foreach (DataRowType dataRow in this)
            {
                alRdlDataRowType.Add(dataRow.Create());
            }
            return alRdlDataRowType.ToArray();
        }

        #region ISerialiable Members
        /// <summary>
        /// Restores the rows from the "DataRow" entry. This key must stay the same as in
        /// GetObjectData.
        /// </summary>
        protected DataRowsType(SerializationInfo info, StreamingContext context)
            : base()
        {
            this.AddRange(UtilList<DataRowType>.SIGetValues(info, context, "DataRow"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataRowType>.SIAddValues(info, context, "DataRow", this);
        }
        #endregion

    }
}
