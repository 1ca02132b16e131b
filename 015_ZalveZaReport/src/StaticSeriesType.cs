/*
 * Holds a series of static members as a list and converts it to and from
 * RdlReport.StaticSeriesType, member by member and in the same order. Each member does its own
 * conversion through its constructor and its Create method. For serialization, the list is stored
 * and read back through UtilList under one key.
 */
namespace ZalveZa.Report {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [Serializable()]
    public class StaticSeriesType : List<StaticMemberType>, ISerializable {

        public StaticSeriesType() {
        }

        public StaticSeriesType(RdlReport.StaticSeriesType rdlStaticSeriesType) {

            // A null StaticMember array leaves the list empty.
            if (rdlStaticSeriesType.StaticMember != null) {
                for (int i = 0; i < rdlStaticSeriesType.StaticMember.Length; i++) {
                    this.Add(new StaticMemberType(rdlStaticSeriesType.StaticMember[i]));
                }
            }
        }
        /// <summary>
        /// 创建标准报表实例
        /// </summary>
        internal RdlReport.StaticSeriesType Create() {
            RdlReport.StaticSeriesType rdlStaticSeriesType=new RdlReport.StaticSeriesType();
            rdlStaticSeriesType.StaticMember = this.CreateStaticMember();
            return rdlStaticSeriesType;
        }
        private RdlReport.StaticMemberType[] CreateStaticMember() {
            List<RdlReport.StaticMemberType> staticMemberTypeList = new List<RdlReport.StaticMemberType>();
            // An empty list yields an empty array, not null.
            foreach(StaticMemberType staticMemberType in  this) {
                staticMemberTypeList.Add(staticMemberType.Create());
            }
            return staticMemberTypeList.ToArray();
        }

        #region Serialization

        protected StaticSeriesType(SerializationInfo info, StreamingContext context) {
            // The key must match the one GetObjectData writes, or the members are not restored.
            this.AddRange(UtilList<StaticMemberType>.SIGetValues(info, context, "StaticMember"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            UtilList<StaticMemberType>.SIAddValues(info, context, "StaticMember", this);  
        }
        #endregion

    }
}
