namespace ZalveZa.Report
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Runtime.Serialization;


    /// <summary>
    ///Represents the SortByType class.
    /// </summary>
    [Serializable]
    public partial class SortByType: ISerializable
    {
        /// <summary>
        /// Initial new instance of SortByType class.
        /// </summary>
        public SortByType()
        {
        }

        /// <summary>
        /// Initial new instance of SortByType class with specified parameter.
        /// </summary>
        /// <param name="rdlSortByType">Parse RdlSortByType to SortByType.</param>
        public SortByType(ZalveZa.RdlReport.SortByType rdlSortByType)
        {
            if (rdlSortByType.Items != null)
            {
                for (int i = 0; i < rdlSortByType.Items.Length; i++)
                {
                    object item = rdlSortByType.Items[i];
                    // Order matters: the last direction and the last string in Items win, and
                    // items of any other type are skipped.
                    if (item is SortByTypeDirection)
                    {
                        Direction = (SortByTypeDirection)item;
                    }
                    else if (item is string)
                    {
                        SortExpression = item.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// If no direction is given, it keeps the enum's default value.
        /// </summary>
        private SortByTypeDirection _Direction;

        /// <summary>
        /// Gets or sets direction for SortByType.
        /// </summary>
        public SortByTypeDirection Direction
        {
            get
            {
                return _Direction;
            }
            set
            {
                _Direction = value;
            }
        }

        private string _SortExpression;

        /// <summary>
        /// Gets or sets sort expression for SortByType.
        /// </summary>
        public string SortExpression
        {
            get
            {
                return _SortExpression;
            }
            set
            {
                _SortExpression = value;
            }
        }

        #region ISerializable Members

        /// <summary>
        /// Initial new instances of SortByType class with specific data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SortByType(SerializationInfo info, StreamingContext context)
        {
            // Both keys must be present; the values may be null where the type allows it.
            this._Direction = (SortByTypeDirection)info.GetValue("Direction", typeof(SortByTypeDirection));
            this._SortExpression = (string)info.GetValue("SortExpression", typeof(string));
        }

        /// <summary>
        /// Populates a SerializationInfo instance with the data needed to serialize the SortByType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Direction", this._Direction, typeof(SortByTypeDirection));
            info.AddValue("SortExpression", this._SortExpression, typeof(string));
        }
        #endregion

        #region chinesize

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // The expression is replaced by the translated text; the shown code passes a null
            // expression to the translator as it is.
            this._SortExpression = expressionTranslate.Chinesize(this._SortExpression, dataSetName);
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            this._SortExpression = expressionTranslate.DeChinesize(this._SortExpression, dataSetName);
        }

        #endregion
    }

    /// <summary>
    ///Represents the Sorting class.
    /// </summary>
    [Serializable]
    public class SortingType : List<SortByType>, ISerializable
    {
        /// <summary>
        /// Initial new instance of SortingType class.
        /// </summary>
        public SortingType()
        {
        }

        /// <summary>
        /// Initial new instance of SortingType class with specified parameter.
        /// </summary>
        /// <param name="rdlSortingType">Parse RdlSortingType to SortingType.</param>
        public SortingType(ZalveZa.RdlReport.SortingType rdlSortingType)
        {
            if (rdlSortingType.SortBy != null)
            {
                for (int i = 0; i < rdlSortingType.SortBy.Length; i++)
                {
                    this.Add(new SortByType(rdlSortingType.SortBy[i]));
                }
            }
        }

        public ZalveZa.RdlReport.SortingType Create()
        {
            ZalveZa.RdlReport.SortingType rdlSortingType = new ZalveZa.RdlReport.SortingType();
            rdlSortingType.SortBy = CreateSortBy();
            return rdlSortingType;
        }

        private ZalveZa.RdlReport.SortByType[] CreateSortBy()
        {
            List<ZalveZa.RdlReport.SortByType> list = new List<ZalveZa.RdlReport.SortByType>();
            foreach (SortByType sortBy in this)
            {
                // A null entry in the list would fail here, even though Chinesize skips null
                // entries.
                list.Add(sortBy.Create());
            }
            return list.ToArray();
        }

        #region ISerializable Members

        /// <summary>
        /// Initial new instances of SortingType class with specific data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SortingType(SerializationInfo info, StreamingContext context)
        {
            // Items are read from the "SortBy" key, which matches the key GetObjectData writes.
            this.AddRange(UtilList<SortByType>.SIGetValues(info, context, "SortBy"));
        }

        /// <summary>
        /// Populates a SerializationInfo instance with the data needed to serialize the SortingType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<SortByType>.SIAddValues(info, context, "SortBy", this);
        }
        #endregion

        #region chinesize

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (SortByType sortBy in this)
            {
                // Null entries are skipped during translation.
                if (sortBy != null)
                {
                    sortBy.Chinesize(expressionTranslate, dataSetName);
                }
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (SortByType sortBy in this)
            {
                if (sortBy != null)
                {
                    sortBy.DeChinesize(expressionTranslate, dataSetName);
                }
            }
        }

        #endregion
    }
}
