// PermissionCustomerRight_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Presentation
{
    partial class PermissionCustomerRight_Query
    {
        public PermissionCustomerRight_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The region items' read it calls as DataAccess.DBInfo.GetDataSet: a view's rows under a filter, as a data set.
        private static class DataAccess
        {
            public static class DBInfo
            {
                public static System.Data.DataSet GetDataSet(int viewType, string filter)
                {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    ds.Tables.Add(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter).ToTable());
                    return ds;
                }
            }
        }
    }
}
