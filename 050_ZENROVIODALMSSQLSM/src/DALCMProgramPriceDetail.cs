/*
 * Writes and reads CMProductionPriceResultDetail, the pricing detail rows grouped under a
 * ProductionPriceResultHeaderID. CMProgramPriceDetail_Insert adds one row and
 * CMProductionPriceDetail_Clear deletes every row under a header. CMProductionPriceDetail_GetInfo
 * reads a header's rows for an item through SMInvoiceDetail and CMProductionPriceResultHeader, and
 * renames its columns to the same four names that CMProgramAddOrMinus_GetInfo returns, so callers
 * get tables of one shape from either source.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// 此类为 CMProductionPriceResultDetail 提供添、删，更新，查询接口防SQLINJECTION
    /// </summary>
    public class DALCMProgramPriceDetail : IDALCMProgramPriceDetail
    {
        /// <summary>
        /// Adds one detail row under a result header, storing ProductionAddPriceID as given
        /// alongside the name, type, quantity, price and amount.
        /// </summary>
        public void CMProgramPriceDetail_Insert(DALExecuteArgs args,
             t_BigID ProductionPriceResultHeaderID,
             t_Desc ProductionPriceName,
             t_Status ProductionPriceType,
             t_Qty ProductionPriceQty,
             t_Price ProductionPrice,
             t_Price ProductionAmount,
             t_BigID ProductionAddPriceID)
        {
            TSDbParameterCollection parameters = null;

            // The insert has no column list, so values are matched to columns by position. The
            // seven values must stay in the table's column order, and a change to the table's
            // columns breaks this statement or puts values in the wrong columns.
            string commandText = @"
insert into CMProductionPriceResultDetail values(@ProductionPriceResultHeaderID,@ProductionPriceName,@ProductionPriceType,
@ProductionPriceQty,@ProductionPrice,@ProductionAmount,@ProductionAddPriceID)
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProductionPriceResultHeaderID", ProductionPriceResultHeaderID));
            parameters.Add(new TSDbParameter("ProductionPriceName", ProductionPriceName));
            parameters.Add(new TSDbParameter("ProductionPriceType", ProductionPriceType));
            parameters.Add(new TSDbParameter("ProductionPriceQty", ProductionPriceQty));
            parameters.Add(new TSDbParameter("ProductionPrice", ProductionPrice));
            parameters.Add(new TSDbParameter("ProductionAmount", ProductionAmount));
            parameters.Add(new TSDbParameter("ProductionAddPriceID", ProductionAddPriceID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }     

        /// <summary>
        /// 根据产品生产价格头档ID 清空某个生产价格的计价明细
        /// </summary>
        public void CMProductionPriceDetail_Clear(DALExecuteArgs args,
             t_BigID ProductionPriceResultHeaderID)
        {
            TSDbParameterCollection parameters = null;

            // Deletes all detail rows under the header in one statement; a header with no detail
            // rows matches nothing.
            string commandText = @"
delete CMProductionPriceResultDetail
where ProductionPriceResultHeaderID =@ProductionPriceResultHeaderID
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProductionPriceResultHeaderID", ProductionPriceResultHeaderID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }
        //小品发票，附加计价
        public DataTable CMProductionPriceDetail_GetInfo(DALExecuteArgs args, t_BigID ItemNCodeID,t_BigID ProductionPriceResultHeaderID)
        {
            TSDbParameterCollection parameters = null;

            // The WHERE on p.ProductionPriceResultHeaderID removes the null rows the LEFT joins
            // could produce, so only an invoice whose header has detail rows returns data. Each
            // detail row repeats once per SMInvoiceDetail line on that invoice carrying the item:
            // 2 such lines and 3 detail rows give 6 rows.
            string commandText = @"
select p.ProductionPriceName as ProductionAddPriceName,p.ProductionPriceQty as ProductionAddPriceQty,
p.ProductionPrice as ProductionAddPrice,p.ProductionAmount as ProductionAddAmount
from  SMInvoiceDetail s left join CMProductionPriceResultHeader c
      on s.InvoiceNo = c.InvoiceNo
      left join CMProductionPriceResultDetail p
      on c.ProductionPriceResultHeaderID = p.ProductionPriceResultHeaderID
where s.ItemNCodeID = @ItemNCodeID and p.ProductionPriceResultHeaderID =@ProductionPriceResultHeaderID";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ProductionPriceResultHeaderID", ProductionPriceResultHeaderID));

            // The cast DataTable carries the four aliased columns, one row per invoice line and
            // detail row pair as traced above.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, parameters);
        }
    }
}
