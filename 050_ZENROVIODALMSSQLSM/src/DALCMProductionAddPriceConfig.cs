/*
 * Wraps the CMProductionAddPriceConfig table in parameterized SQL statements that run through
 * DBHelper with the caller's DALExecuteArgs. Rows are tied to a production price by
 * ProductionPriceID and each row has its own ProductionAddPriceID. Insert, Update and the two
 * deletes write rows, while CMProgramAddOrMinus_GetInfo reads the configured add-on prices for an
 * item by joining through BDNCode and CMProductionPrice. Each method builds its own parameter
 * collection, so no state is shared between calls and they can be called in any order.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// 此类为 CMProductionAddPriceConfig 提供添、删，更新，查询接口防SQLINJECTION
    /// </summary>
    public class DALCMProductionAddPriceConfig : IDALCMProductionAddPriceConfig
    {
        public void Insert(DALExecuteArgs args, 
			 t_BigID ProductionPriceID, 
			 t_Desc ProductionAddPriceName, 
			 t_Qty ProductionAddPriceQty, 
			 t_Price ProductionAddPrice, 
			 t_Price ProductionAddAmount)
		{
            TSDbParameterCollection parameters = null;
			
			// ProductionAddPriceID is not in the column list, so whatever value that column gets
			// comes from the table's definition rather than from this method.
			string	commandText = @"
insert CMProductionAddPriceConfig(ProductionPriceID,ProductionAddPriceName,ProductionAddPriceQty,ProductionAddPrice,ProductionAddAmount) 
values  (@ProductionPriceID,@ProductionAddPriceName,@ProductionAddPriceQty,@ProductionAddPrice,@ProductionAddAmount)
";
			
			// Each parameter name is the matching placeholder in commandText without its @ prefix.
			parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProductionPriceID",ProductionPriceID));
            parameters.Add(new TSDbParameter("ProductionAddPriceName",ProductionAddPriceName));
            parameters.Add(new TSDbParameter("ProductionAddPriceQty",ProductionAddPriceQty));
            parameters.Add(new TSDbParameter("ProductionAddPrice",ProductionAddPrice));
            parameters.Add(new TSDbParameter("ProductionAddAmount",ProductionAddAmount));
			
			DBHelper.ExecuteNonQuery(args,CommandType.Text, commandText, parameters, false);
		}
        
		/// <summary>
		/// Changes only the four value columns of the row chosen by ProductionAddPriceID. The row's
		/// ProductionPriceID link stays as it was, and if no row has that ID the statement matches
		/// nothing.
		/// </summary>
		public void Update(DALExecuteArgs args, 
			 t_BigID ProductionAddPriceID, 
			 t_Desc ProductionAddPriceName, 
			 t_Qty ProductionAddPriceQty, 
			 t_Price ProductionAddPrice, 
			 t_Price ProductionAddAmount)
		{			
			TSDbParameterCollection	parameters = null;

			string	commandText = @"
update CMProductionAddPriceConfig
set ProductionAddPriceName=@ProductionAddPriceName,
    ProductionAddPriceQty=@ProductionAddPriceQty,
    ProductionAddPrice=@ProductionAddPrice,
    ProductionAddAmount=@ProductionAddAmount
where ProductionAddPriceID=@ProductionAddPriceID
";
			
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProductionAddPriceID",ProductionAddPriceID));
            parameters.Add(new TSDbParameter("ProductionAddPriceName",ProductionAddPriceName));
            parameters.Add(new TSDbParameter("ProductionAddPriceQty",ProductionAddPriceQty));
            parameters.Add(new TSDbParameter("ProductionAddPrice",ProductionAddPrice));
            parameters.Add(new TSDbParameter("ProductionAddAmount",ProductionAddAmount));
			// Update记录
			DBHelper.ExecuteNonQuery(args,CommandType.Text, commandText, parameters, false);
		}
        
		/// <summary>
		/// Removes a single configuration row by its own ID, whereas DeleteByProductionPriceID
		/// removes every row that belongs to one production price.
		/// </summary>
		public void Delete(DALExecuteArgs args, 
			 t_BigID ProductionAddPriceID)
		{
			TSDbParameterCollection	parameters = null;

			string	commandText = @"
Delete CMProductionAddPriceConfig
where ProductionAddPriceID=@ProductionAddPriceID
";
			
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProductionAddPriceID",ProductionAddPriceID));
			DBHelper.ExecuteNonQuery(args,CommandType.Text, commandText, parameters, false);
		}

        /// <summary>
        /// 根据产品生产价格ID 删除附加计价设置
        /// </summary>
        public void DeleteByProductionPriceID(DALExecuteArgs args,
             t_BigID ProductionPriceID)
        {
            TSDbParameterCollection parameters = null;

            string commandText = @"
Delete CMProductionAddPriceConfig
where ProductionPriceID=@ProductionPriceID
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProductionPriceID", ProductionPriceID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, false);
        }
        
        //附加计价
        public DataTable CMProgramAddOrMinus_GetInfo(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection parameters = null;

            // Although the joins are LEFT, the WHERE on c.ItemNCodeID drops BDNCode rows that have
            // no matching CMProductionPrice. A price with no configuration rows still yields one
            // row whose four columns are null. Each matching price is repeated once per
            // configuration row, so an item code whose price holds 3 add-on rows returns 3 rows.
            string commandText = @"
select cf.ProductionAddPriceName,cf.ProductionAddPriceQty,cf.ProductionAddPrice,cf.ProductionAddAmount 
from BDNCode b left join CMProductionPrice c
    on b.NCodeItemID = c.ItemNCodeID
    left join CMProductionAddPriceConfig cf
    on c.ProductionPriceID = cf.ProductionPriceID
where c.ItemNCodeID = @ItemNCodeID
";


            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            // The result of DBHelper.ExecuteQueryUnCommitted is cast to DataTable, whose columns
            // are the four cf fields named in the select.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, commandText, parameters);
        }
    }
}
