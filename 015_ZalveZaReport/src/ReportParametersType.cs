/*
 * Holds a report's parameters as a list, converts them to and from RdlReport.ReportParametersType,
 * and looks them up by Name or ChineseName. The RDL constructor wraps each RDL parameter in a
 * ReportParameterType in array order, and Create calls Create on each item to build the RDL array
 * in list order. Lookups scan the list from the front and return the first match, comparing
 * case-sensitively because IgnoreCase is false. A miss returns false or null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Web.UI.WebControls;
using ZalveZa.Report.Util;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using ZalveZa.Report;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    /// <summary>
    /// The ReportParameters element appears as a child of the Report element. 
    /// Element definitions: true
    /// Element attributes: none
    /// Child elements: ReportParameter (one or more)
    /// </summary>
    [Serializable]
    public class ReportParametersType : List<ReportParameterType>, ISerializable, INameItems<ReportParameterType>
    {
        public ReportParametersType()
        {

        }

        public ReportParametersType(RdlReport.ReportParametersType rdlReportParametersType)
        {
            // A null rdlReportParametersType throws here; a null ReportParameter array gives an
            // empty list.
            if (rdlReportParametersType.ReportParameter != null)
            {
                for (int i = 0; i < rdlReportParametersType.ReportParameter.Length; i++)
                {
                    this.Add(new ReportParameterType(rdlReportParametersType.ReportParameter[i]));
                }
            }
        }

        /// <summary>
        /// Sorts in place by ChineseName with culture-sensitive String.Compare; List.Sort is not
        /// stable, so parameters with equal ChineseName may swap places.
        /// </summary>
        public void SortByChineseName()
        {
            this.Sort(new Comparison<ReportParameterType>(CompareChineseName));
        }

        public int CompareChineseName(ReportParameterType a, ReportParameterType b)
        {
            // String.Compare orders null before any string, so parameters without a ChineseName
            // sort first.
            return String.Compare(a.ChineseName, b.ChineseName);
        }

        internal RdlReport.ReportParametersType Create()
        {
            RdlReport.ReportParametersType parametersType = new RdlReport.ReportParametersType();
            parametersType.ReportParameter = CreateReportParameter();
            return parametersType;
        }

        private RdlReport.ReportParameterType[] CreateReportParameter()
        {
            List<RdlReport.ReportParameterType> parameterTypes = new List<RdlReport.ReportParameterType>();
            foreach (ReportParameterType item in this)
            {
                parameterTypes.Add(item.Create());
            }

            return parameterTypes.ToArray();
        }

        /// <summary>
        /// Rebuilds the list from the ReportParameter entry that GetObjectData writes.
        /// </summary>
        protected ReportParametersType(SerializationInfo info, StreamingContext context)
        {
            this.AddRange(UtilList<ReportParameterType>.SIGetValues(info, context, "ReportParameter"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<ReportParameterType>.SIAddValues(info, context, "ReportParameter", this);
        }


        //是否区分大小写
        public Boolean IgnoreCase
        {
            // Fixed at false, so each lookup below compares case-sensitively; for example,
            // GetByName("year") does not find a parameter named "Year".
            get { return false; }
        }


        #region 根据条件取得参数属性
        public Boolean ContainsName(String name)
        {
            foreach (ReportParameterType item in this)
            {
                if (String.Compare(item.Name, name, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public Boolean ContainsChineseName(String chineseName)
        {
            foreach (ReportParameterType item in this)
            {
                if (String.Compare(item.ChineseName, chineseName, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the ChineseName of the first parameter whose Name matches; a null result means
        /// either no match or a match whose ChineseName is null.
        /// </summary>
        public String GetChinseseName(String name)
        {
            foreach (ReportParameterType item in this)
            {
                if (String.Compare(item.Name, name, this.IgnoreCase) == 0)
                {
                    return item.ChineseName;
                }
            }

            return null;
        }

        /// <summary>
        /// The reverse of GetChinseseName: the first match on ChineseName gives its Name, so when
        /// two parameters share a ChineseName only the earlier one is found.
        /// </summary>
        public String GetName(String chinseseName)
        {
            foreach (ReportParameterType item in this)
            {
                if (String.Compare(item.ChineseName, chinseseName, this.IgnoreCase) == 0)
                {
                    return item.Name;
                }
            }

            return null;
        }

        public ReportParameterType GetByName(String name)
        {
            foreach (ReportParameterType item in this)
            {
                if (String.Compare(item.Name, name, this.IgnoreCase) == 0)
                {
                    return item;
                }
            }

            return null;
        }

        public ReportParameterType GetByChineseName(String chineseName)
        {
            foreach (ReportParameterType item in this)
            {
                if (String.Compare(item.ChineseName, chineseName, this.IgnoreCase) == 0)
                {
                    return item;
                }
            }

            return null;
        }
        #endregion
    }
}
