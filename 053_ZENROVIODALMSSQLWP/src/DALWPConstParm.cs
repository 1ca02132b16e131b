/*
 * Stores rows of dbo.WPConstParm through inline T-SQL run by DBHelper, and reads a material list
 * for a door structure series. Insert and update first check that the code is unique within its
 * structure series. On a duplicate they raise error 80001 and return before writing anything.
 * Insert passes the new row's identity back through an output parameter, which it copies into its
 * out argument after the batch has run.
 */
using System.Linq;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPConstParm : IDALWPConstParm
    {
        #region 常量元件常量信息 WPConstParm
        
        /// <summary>
        /// 插入一条常量元件常量信息
        /// </summary>
        /// <param name="ConstParmCode">编码</param>
        /// <param name="ConstParmName">常量元件名称(编码)</param>
        /// <param name="DoorStructSeriesID">结构系列</param>
        /// <param name="Description">描述</param>
        /// <param name="ConstParmPartImage">图片</param>
         public void WPConstParm_Insert(DALExecuteArgs args, out t_BigID ConstParmID, t_Code ConstParmCode, t_nDesc ConstParmName, 
                                               t_BigID DoorStructSeriesID, t_nDesc Description, t_Image ConstParmPartImage,t_Status ParmRowIndex)
        {
            // An out argument must be assigned before use, so this default value only seeds the
            // output parameter that the batch fills.
            ConstParmID = default(t_BigID);
            Description.IsNullToEmpty();
            TSDbParameterCollection parms = new TSDbParameterCollection();

            // The third argument marks this as the output parameter, so the value set by
            // scope_identity() can be read back after execution.
            parms.Add(new TSDbParameter("ConstParmID", ConstParmID, true));
            parms.Add(new TSDbParameter("ConstParmCode", ConstParmCode));
            parms.Add(new TSDbParameter("ConstParmName", ConstParmName));
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("ConstParmPartImage", ConstParmPartImage));
            parms.Add(new TSDbParameter("ParmRowIndex", ParmRowIndex));

            // Uniqueness is per code and series together, so the same code may exist in different
            // series; after raiserror the return skips the insert.
            var sql = @"
--检验输入的编码是否存在
if exists (select 1 from dbo.WPConstParm where ConstParmCode = @ConstParmCode and DoorStructSeriesID = @DoorStructSeriesID)
begin
	raiserror(80001,11,1,60004,'输入的编码已经存在')
	return
end
insert dbo.WPConstParm(ConstParmCode, ConstParmName, DoorStructSeriesID, Description, ConstParmPartImage,ParmRowIndex)
values(@ConstParmCode, @ConstParmName, @DoorStructSeriesID, @Description, @ConstParmPartImage,@ParmRowIndex)
set @ConstParmID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
            // The identity from this batch's insert is copied from the parameter collection into
            // the out argument.
            ConstParmID.SetValueWithObject(((TSDbParameter)parms["ConstParmID"]).Value);
        }
        
        /// <summary>
        /// 修改一条常量元件常量信息
        /// </summary>
        /// <param name="ConstParmID">常量元件ID</param>
        /// <param name="ConstParmCode">编码</param>
        /// <param name="ConstParmName">常量元件名称(编码)</param>
        /// <param name="DoorStructSeriesID">结构系列</param>
        /// <param name="Description">描述</param>
        /// <param name="ConstParmPartImage">常量元件零部件图</param>
        /// <returns></returns>
        public void WPConstParm_Update(DALExecuteArgs args, t_BigID ConstParmID, t_Code ConstParmCode, t_nDesc ConstParmName, t_BigID DoorStructSeriesID, 
                                        t_nDesc Description,t_Image ConstParmPartImage,t_Status ParmRowIndex)
        {
            Description.IsNullToEmpty();
            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("ConstParmID", ConstParmID));
            parms.Add(new TSDbParameter("ConstParmCode", ConstParmCode));
            parms.Add(new TSDbParameter("ConstParmName", ConstParmName));
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("ConstParmPartImage", ConstParmPartImage));
            parms.Add(new TSDbParameter("ParmRowIndex", ParmRowIndex));
            // The ConstParmID <> test leaves the row itself out, so saving a row with its own code
            // passes. Example: row 5 has code A and row 7 has code B, both in series 2. Updating
            // row 5 with code A succeeds, but updating it to B raises. DoorStructSeriesID is used
            // only in this check; the set list does not change it.
            var sql = @"
  --检验修改的编码是否存在
if exists (select 1 from dbo.WPConstParm where ConstParmCode = @ConstParmCode and DoorStructSeriesID = @DoorStructSeriesID and ConstParmID <> @ConstParmID )
begin
	raiserror(80001,11,1,60004,'输入的编码已经存在')
	return	
end
update dbo.WPConstParm
set ConstParmCode = @ConstParmCode, 
    ConstParmName = @ConstParmName,
    Description = @Description,
    ConstParmPartImage = @ConstParmPartImage,
	ParmRowIndex= @ParmRowIndex
where ConstParmID = @ConstParmID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);


       }


        /// <summary>
        /// 修改常量元件常量信息的规格描述
        /// </summary>
        /// <param name="ConstParmID">常量元件常量信息ID</param>
        /// <param name="ChartDescription">规格描述</param>
        /// <returns></returns>
        public void WPConstParm_UpdateDescription(DALExecuteArgs args, t_BigID ConstParmID, t_nLongDesc ChartDescription)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("ConstParmID", ConstParmID));
            parms.Add(new TSDbParameter("ChartDescription", ChartDescription));

            // Only ChartDescription is written; an ID with no matching row updates nothing and
            // raises no error.
            string sql = @"
update dbo.WPConstParm set
    ChartDescription = @ChartDescription
    where ConstParmID = @ConstParmID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);


        }


        /// <summary>
        /// 删除一条常量元件常量信息
        /// </summary>
        /// <param name="ConstParmID">常量元件常量信息ID</param>
        /// <returns></returns>
        public void WPConstParm_Delete(DALExecuteArgs args, t_BigID ConstParmID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("ConstParmID", ConstParmID));


            // Deletes by ID alone; a missing ID affects no rows.
            const string sql = @"
delete dbo.WPConstParm
where ConstParmID = @ConstParmID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);

        }

        /// <summary>
        /// 获取系列的物料
        /// </summary>
        /// <returns></returns>
        public DataTable WPMeterialParm_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            // For each material type in the series, every struct row is paired with every material
            // parm row of that type. The code joins trimmed struct and parm codes, so 'AB ' and
            // 'C1' give 'ABC1'. The name becomes the config text, a hyphen, then the parm name.
            // Struct types with no ERP_ConstConfig row for field BOMDoorStructType are dropped by
            // the inner join, because the match compares ConstValue with the type cast to text.
            string sql = @"
select rtrim(w.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode,rtrim(c.ConstText)+'-'+p.MaterialParmName as MaterialParmName
from dbo.WPMaterialType t
	inner join dbo.WPMaterialStruct w on
		w.MaterialTypeID = t.MaterialTypeID
	inner join dbo.WPMaterialParm p on
		p.MaterialTypeID = t.MaterialTypeID
    inner join dbo.ERP_ConstConfig c on
		c.ConstValue = cast(w.BOMDoorStructType as varchar(10)) and
		c.FieldName = 'BOMDoorStructType'
where t.DoorStructSeriesID = @DoorStructSeriesID
";
            // The helper's result is cast to DataTable and returned as is.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parms);
        }
        #endregion
    }
}
