/*
 * A list of DataPointType objects that converts to and from an RDL DataPointsType whose DataPoint
 * array holds the items in list order. Serialization goes through UtilList helpers under the
 * single key "DataPoint".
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
    public class DataPointsType : List<DataPointType>, ISerializable
    {
        public DataPointsType()
            :base()
        { }

        /// <summary>
        /// A null DataPoint array gives an empty list. Otherwise each RDL point becomes a new
        /// DataPointType, in the same order.
        /// </summary>
        public DataPointsType(ZalveZa.RdlReport.DataPointsType rdlDataPointsType)
            :base()
        {
            if (rdlDataPointsType.DataPoint != null)
            {
                for (int i = 0; i < rdlDataPointsType.DataPoint.Length; i++)
                {
                    this.Add(new DataPointType(rdlDataPointsType.DataPoint[i]));
                }
            }
        }

        /// <summary>
        /// Builds a fresh RDL object from the current list contents, so later edits to the list are
        /// not reflected in an object returned earlier.
        /// </summary>
        internal ZalveZa.RdlReport.DataPointsType Create()
        {
            ZalveZa.RdlReport.DataPointsType rdlDataPointsType = new ZalveZa.RdlReport.DataPointsType();
            rdlDataPointsType.DataPoint = CreateDataPoint();
            return rdlDataPointsType;
        }

        /// <summary>
        /// Calls Create on each point in list order. An empty list gives an empty array, not null,
        /// so the RDL object always has a DataPoint array.
        /// </summary>
        private ZalveZa.RdlReport.DataPointType[] CreateDataPoint()
        {
            List<ZalveZa.RdlReport.DataPointType> alRdlDataPointType = new List<ZalveZa.RdlReport.DataPointType>();
            foreach (DataPointType dataPoint in this)
            {
                alRdlDataPointType.Add(dataPoint.Create());
            }
            return alRdlDataPointType.ToArray();
        }

        #region ISerialiable Members
        /// <summary>
        /// Fills the list from the "DataPoint" entry. This key must match the one GetObjectData
        /// writes.
        /// </summary>
        protected DataPointsType(SerializationInfo info, StreamingContext context)
            : base()
        {
            this.AddRange(UtilList<DataPointType>.SIGetValues(info, context, "DataPoint"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataPointType>.SIAddValues(info, context, "DataPoint", this);
        }
        #endregion

    }
}
