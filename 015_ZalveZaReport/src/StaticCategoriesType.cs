namespace ZalveZa.Report
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    ///Represents the Categories element.
    /// </summary>
    [Serializable]
    public class StaticCategoriesType : List<StaticMemberType>, ISerializable
    {
        /// <summary>
        /// Initial new instance of StaticCategoriesType class.
        /// </summary>
        public StaticCategoriesType()
        {
        }

        /// <summary>
        /// Initial new instance of StaticCategoriesType class with specified parameter.
        /// </summary>
        /// <param name="rdlStaticCategoriesType">Parse RdlStaticCategoriesType to StaticCategoriesType.</param>
        public StaticCategoriesType(ZalveZa.RdlReport.StaticCategoriesType rdlStaticCategoriesType)
        {
            if (rdlStaticCategoriesType.StaticMember != null)
            {
                for (int i = 0; i < rdlStaticCategoriesType.StaticMember.Length; i++)
                {
                    // Members keep the order of the source array; a null StaticMember array gives
                    // an empty list.
                    this.Add(new StaticMemberType(rdlStaticCategoriesType.StaticMember[i]));
                }
            }
        }

        internal ZalveZa.RdlReport.StaticCategoriesType Create()
        {
            ZalveZa.RdlReport.StaticCategoriesType rdlStaticCategoriesType = new ZalveZa.RdlReport.StaticCategoriesType();
            // An empty list produces an empty array, not null.
            rdlStaticCategoriesType.StaticMember = CreateStaticMember();
            return rdlStaticCategoriesType;
        }

        private ZalveZa.RdlReport.StaticMemberType[] CreateStaticMember()
        {
            List<ZalveZa.RdlReport.StaticMemberType> list = new List<ZalveZa.RdlReport.StaticMemberType>();
            foreach (StaticMemberType staticMember in this)
            {
                // A null entry in the list would throw here.
                list.Add(staticMember.Create());
            }
            return list.ToArray();
        }

        #region ISerializable Members

        /// <summary>
        /// Initial new instances of StaticCategoriesType class with specific data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected StaticCategoriesType(SerializationInfo info, StreamingContext context)
        {
            // The "StaticMember" key must match the key GetObjectData writes; the base List state
            // is not serialized any other way.
            this.AddRange(UtilList<StaticMemberType>.SIGetValues(info, context, "StaticMember"));
        }


        /// <summary>
        /// Populates a SerializationInfo instance with the data needed to serialize the StaticCategoriesType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<StaticMemberType>.SIAddValues(info, context, "StaticMember", this);
        }
        #endregion
    }

}
