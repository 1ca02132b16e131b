/*
 * Writes rows of the WPLatticeMaterialBind table in SQL Server with fixed parameterized
 * statements: one insert, one update of the formula and colour columns, and one delete by row key.
 * Each method follows the same path: it builds the SQL text, binds its arguments into a
 * TSDbParameterCollection, and runs the statement once through DBHelper.ExecuteNonQuery with the
 * caller's DALExecuteArgs. No state is kept between calls, so the methods can be called in any
 * order. None of them reads a row back or returns a count.
 */
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 用于数据访问层的具体Microsoft SQLServer的类
    /// <remarks>
    /// 本类由代码生成器根据表WPLatticeMaterialBind自动生成
    /// </remarks>
    /// </summary>
    public class DALWPLatticeMaterialBind : IDALWPLatticeMaterialBind
    {
        /// <summary>
        /// 对象插入数据库操作的方法
        /// </summary>
        public void BLLWPLatticeMaterialBind_Insert(DALExecuteArgs args,t_BigID LatticeMaterialID,t_BigID BOMDoorStructNCodeID,t_BigID ItemNCodeID,t_Formula ItemAttrib1Formula,t_Formula ItemAttrib4Formula,t_Formula ChildItemSndQtyFormula,t_Status MaterialColorType,t_nUser ChangedBy,t_DTSmall ChangeTime,t_nUser CreatedBy,t_DTSmall CreateTime)
        {
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // The row's own LatticeMaterialBindID is not in the column list, so the database
                // must supply it. Both user audit columns take @ChangedBy, and both time columns
                // take the server clock through getdate().
                sqlCommand = @"
insert WPLatticeMaterialBind(LatticeMaterialID,BOMDoorStructNCodeID,ItemNCodeID,
    ItemAttrib1Formula,ItemAttrib4Formula,ChildItemSndQtyFormula,MaterialColorType,
    ChangedBy,ChangeTime,CreatedBy,CreateTime) 
values (@LatticeMaterialID,@BOMDoorStructNCodeID,@ItemNCodeID,
    @ItemAttrib1Formula,@ItemAttrib4Formula,@ChildItemSndQtyFormula,@MaterialColorType,
    @ChangedBy,getdate(),@ChangedBy,getdate())
";
            }
            
            
            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeMaterialID",LatticeMaterialID));
            parms.Add(new TSDbParameter("BOMDoorStructNCodeID",BOMDoorStructNCodeID));
            parms.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
            parms.Add(new TSDbParameter("ItemAttrib1Formula",ItemAttrib1Formula));
            parms.Add(new TSDbParameter("ItemAttrib4Formula",ItemAttrib4Formula));
            parms.Add(new TSDbParameter("ChildItemSndQtyFormula",ChildItemSndQtyFormula));
            parms.Add(new TSDbParameter("MaterialColorType",MaterialColorType));
            // The audit user is bound from args.LoginName, the login of the executing context,
            // rather than from a method argument.
            parms.Add(new TSDbParameter("ChangedBy",new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,true);
            return;
		
        }
        
        /// <summary>
        /// 更新到数据库操作的方法
        /// </summary>
        public void BLLWPLatticeMaterialBind_Update(DALExecuteArgs args,t_BigID LatticeMaterialBindID,t_Formula ItemAttrib1Formula,t_Formula ItemAttrib4Formula,t_Formula ChildItemSndQtyFormula,t_Status MaterialColorType)
        {
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // Only the three formulas and MaterialColorType change. The link columns
                // (LatticeMaterialID, BOMDoorStructNCodeID, ItemNCodeID) and the audit columns
                // stay as they were inserted.
                sqlCommand = @"
update WPLatticeMaterialBind 
set ItemAttrib1Formula = @ItemAttrib1Formula,
    ItemAttrib4Formula = @ItemAttrib4Formula,
    ChildItemSndQtyFormula = @ChildItemSndQtyFormula,
    MaterialColorType = @MaterialColorType 
where LatticeMaterialBindID = @LatticeMaterialBindID
";
            }
            
            
            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeMaterialBindID",LatticeMaterialBindID,true ));
            parms.Add(new TSDbParameter("ItemAttrib1Formula",ItemAttrib1Formula));
            parms.Add(new TSDbParameter("ItemAttrib4Formula",ItemAttrib4Formula));
            parms.Add(new TSDbParameter("ChildItemSndQtyFormula",ChildItemSndQtyFormula));
            parms.Add(new TSDbParameter("MaterialColorType",MaterialColorType));

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,true);
            return;
		
        }
        
        /// <summary>
		/// 删除对象的方法
		/// </summary>
		public void BLLWPLatticeMaterialBind_Delete(DALExecuteArgs args,t_BigID LatticeMaterialBindID)
		{
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // A key that matches no row deletes nothing. The statement itself raises no error
                // in that case.
                sqlCommand = @"
delete WPLatticeMaterialBind
where LatticeMaterialBindID = @LatticeMaterialBindID
";
            }
            
            
            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeMaterialBindID", LatticeMaterialBindID, true));

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,true);
            return;
		
		}
		
        
           
    }

}
