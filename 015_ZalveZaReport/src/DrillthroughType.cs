/*
 * Describes a drillthrough action, made of a report name, a bookmark link and a parameter list,
 * and converts it to and from the generated ZalveZa.RdlReport.DrillthroughType. That RDL type
 * stores its content as parallel Items and ItemsElementName arrays. The converting constructor
 * reads them by position, Create writes them in a fixed order, and the ISerializable members save
 * the three members under fixed keys.
 */
using System;


using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable()]
    public class DrillthroughType: ISerializable
    {
        #region Private Field
        private string _BookmarkLink;
        private ParametersType _Parameters;
        private string _ReportName;
        #endregion

        #region Public Property Get/Set

        /// <summary>
        ///书签连接
        /// </summary>
        public string BookmarkLink
        {
            get { return _BookmarkLink; }
            set { _BookmarkLink = value; }
        }

        /// <summary>
        ///参数列表
        /// </summary>
        public ParametersType Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }
        
        /// <summary>
        ///报表连接名称
        /// </summary>
        public string ReportName
        {
            get { return _ReportName; }
            set { _ReportName = value; }
        }
        #endregion

        #region Ctor
        public DrillthroughType()
        {
        }

        /// <summary>
        /// Each Items[i] is read through ItemsElementName[i]. Strings go to BookmarkLink and
        /// ReportName, and a parameters element is wrapped in a new ParametersType. A repeated
        /// element overwrites the earlier value, unknown kinds are skipped, and a null Items leaves
        /// all three members null.
        /// </summary>
        public DrillthroughType(ZalveZa.RdlReport.DrillthroughType rdlDrillthroughType)
        {
            if (rdlDrillthroughType.Items != null)
            {
                for (int i = 0; i < rdlDrillthroughType.ItemsElementName.Length; i++)
                {
                    object objItem = ((object[])rdlDrillthroughType.Items)[i];
                    switch (rdlDrillthroughType.ItemsElementName[i])
                    {
                        case ZalveZa.RdlReport.ItemsChoiceType7.BookmarkLink:
                            this.BookmarkLink = (string)objItem;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType7.Parameters:
                            this.Parameters = new ParametersType((ZalveZa.RdlReport.ParametersType)objItem);
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType7.ReportName:
                            this.ReportName = (string)objItem;
                            break;
                    }
                }
            }
        }
        #endregion

        #region Function

        internal ZalveZa.RdlReport.DrillthroughType Create()
        {
            ZalveZa.RdlReport.DrillthroughType rdlDrillthroughType = new ZalveZa.RdlReport.DrillthroughType();
            // Three slots are always written, with null for an absent value. Their order must
            // match the element names on the next line, because readers pair the two arrays by
            // index. For example, with only ReportName set, Items is { null, null, name } and the
            // element-name array is the same as always.
            rdlDrillthroughType.Items = new object[3] { this._BookmarkLink, (Parameters == null ? null : this._Parameters.Create()), this._ReportName };
            rdlDrillthroughType.ItemsElementName = new ZalveZa.RdlReport.ItemsChoiceType7[3] { ZalveZa.RdlReport.ItemsChoiceType7.BookmarkLink, ZalveZa.RdlReport.ItemsChoiceType7.Parameters, ZalveZa.RdlReport.ItemsChoiceType7.ReportName };

            return rdlDrillthroughType;
        }
        #endregion


        #region ISerializable members

        /// <summary>
        /// Constructor to support serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected DrillthroughType(SerializationInfo info, StreamingContext context)
        {
            // The keys match those written in GetObjectData. Parameters is restored as a whole
            // ParametersType object, which may be null.
            this._BookmarkLink = (string)info.GetValue("BookmarkLink", typeof(string));
            this._Parameters = (ParametersType)info.GetValue("Parameters", typeof(ParametersType));
            this._ReportName = (string)info.GetValue("ReportName", typeof(string));
        }

        /// <summary>
        /// Method getting object data to provide proper serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // BookmarkLink is read through its property, which returns the same field that the
            // other lines here read directly.
            info.AddValue("BookmarkLink", this.BookmarkLink, typeof(string));
            info.AddValue("Parameters", this._Parameters, typeof(ParametersType));
            info.AddValue("ReportName", this._ReportName, typeof(string));
        }
        #endregion
    }
}
