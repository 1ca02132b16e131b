/*
 * A list of DataCellType objects that stands for one data row and converts to and from an RDL
 * DataRowType in cell order. Serialization goes through UtilList helpers under the key "DataCell".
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
    public class DataRowType : List<DataCellType>, ISerializable
    {
        public DataRowType() :
            base()
        { }

        /// <summary>
        /// A null DataCell array yields an empty row. Otherwise each RDL cell becomes a new
        /// DataCellType, in order.
        /// </summary>
        public DataRowType(ZalveZa.RdlReport.DataRowType rdlDataRowType) :
            base()
        {
            if (rdlDataRowType.DataCell != null)
            {
                for (int i = 0; i < rdlDataRowType.DataCell.Length; i++)
                {
                    this.Add(new DataCellType(rdlDataRowType.DataCell[i]));
                }
            }
        }

        internal ZalveZa.RdlReport.DataRowType Create()
        {
            ZalveZa.RdlReport.DataRowType rdlDataRowType = new ZalveZa.RdlReport.DataRowType();
            rdlDataRowType.DataCell = CreateDataCell();
            return rdlDataRowType;
        }

        /// <summary>
        /// Calls Create on each cell in list order. An empty row gives an empty array rather than
        /// null.
        /// </summary>
        private ZalveZa.RdlReport.DataCellType[] CreateDataCell()
        {
            List<ZalveZa.RdlReport.DataCellType> rdlDataCellTypes = new List<ZalveZa.RdlReport.DataCellType>();
            foreach (DataCellType dateCellType in this)
            {
                rdlDataCellTypes.Add(dateCellType.Create());
            }
            return rdlDataCellTypes.ToArray();
        }

        #region ISerialiable Members
        /// <summary>
        /// Refills the list from the "DataCell" entry. The key must match the one used in
        /// GetObjectData.
        /// </summary>
        protected DataRowType(SerializationInfo info, StreamingContext context) :
            base()
        {
            this.AddRange(UtilList<DataCellType>.SIGetValues(info, context, "DataCell"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataCellType>.SIAddValues(info, context, "DataCell", this);
        }
        #endregion

    }
}
