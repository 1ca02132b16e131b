// The company's constant lists (ERP_ConstConfig rows: FieldName, ConstValue, ConstText), read through the view
// the configuration pages read them with (18700, filtered by FieldName), narrowed by the criteria a page's
// handler adds (e.g. "ConstValue in (1,2,3)"). Written from its caller (TSDataGridViewExt's constant lists).
using System.Data;
using ZalveZa.Helper;

namespace ZalveZa.ConfigData
{
    public static class RequestEntityData
    {
        public static DataTable RequestConstConfig(string strFieldName, string strCustomerCriteria)
        {
            string filter = "FieldName='" + (strFieldName ?? "").Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(strCustomerCriteria) && strCustomerCriteria.Trim() != "")
            {
                filter = filter + " and (" + strCustomerCriteria + ")";
            }
            DataView dv = ClientFunction.GetDataView(18700, filter);
            return dv == null ? null : dv.Table;
        }
    }
}
