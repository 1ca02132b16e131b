/*
 * Carries a DataView of supplier criteria for working out the related project range in query mode.
 */
namespace ZalveZa.Plugin
{
    /// <summary>
    /// 供应商条件过滤关联的项目范围(查询型) 事件参数类
    /// </summary>
    public class GetSupplierCriteriaProjectDataEventArgs
    {
        private System.Data.DataView dvSupplierCriteria;
        public System.Data.DataView SupplierCriteria
        { 
            get { return dvSupplierCriteria; }
            // The setter lets a handler swap in a different view, and whoever raised the event
            // then reads that view back through SupplierCriteria.
            set { dvSupplierCriteria = value; }
        }
        /// <summary>
        /// 初始化"供应商条件过滤关联的项目范围(查询型)"事件参数类
        /// </summary>
        public GetSupplierCriteriaProjectDataEventArgs(System.Data.DataView dvSupplierCriteria)
        {
            this.dvSupplierCriteria = dvSupplierCriteria;                        
        }        
    }
}
