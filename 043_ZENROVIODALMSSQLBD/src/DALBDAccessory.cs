using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 单据附件 over dbo.BDAccessory: a bill's attachment under its bill ID, type and file name is written in place
    /// (the one row of that key) or added, and removed by the same key.
    /// </summary>
    public class DALBDAccessory : ZENROVIO.IDALBD.IDALBDAccessory
    {
        private static TSDbParameterCollection Key(t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("AccessoryBillID", AccessoryBillID));
            parameters.Add(new TSDbParameter("AccessoryBillType", AccessoryBillType));
            parameters.Add(new TSDbParameter("AccessoryFileName", AccessoryFileName));
            return parameters;
        }

        /// <summary>删除</summary>
        public void Delete(DALExecuteArgs args, t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName)
        {
            string cmdText = @"
delete	dbo.BDAccessory
where	AccessoryBillID = @AccessoryBillID and AccessoryBillType = @AccessoryBillType and AccessoryFileName = @AccessoryFileName
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, Key(AccessoryBillID, AccessoryBillType, AccessoryFileName));
        }

        /// <summary>保存</summary>
        public void Save(DALExecuteArgs args, t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName,
            t_Desc AccessoryDesc, t_nText AccessoryContent)
        {
            TSDbParameterCollection parameters = Key(AccessoryBillID, AccessoryBillType, AccessoryFileName);
            parameters.Add(new TSDbParameter("AccessoryDesc", AccessoryDesc));
            parameters.Add(new TSDbParameter("AccessoryContent", AccessoryContent));
            string cmdText = @"
if exists(select 1 from dbo.BDAccessory
	where AccessoryBillID = @AccessoryBillID and AccessoryBillType = @AccessoryBillType and AccessoryFileName = @AccessoryFileName)
	update	dbo.BDAccessory
	set	AccessoryDesc = @AccessoryDesc,
		AccessoryContent = @AccessoryContent
	where	AccessoryBillID = @AccessoryBillID and AccessoryBillType = @AccessoryBillType and AccessoryFileName = @AccessoryFileName
else
	insert	dbo.BDAccessory ( AccessoryBillID, AccessoryBillType, AccessoryFileName, AccessoryDesc, AccessoryContent )
	values	( @AccessoryBillID, @AccessoryBillType, @AccessoryFileName, @AccessoryDesc, @AccessoryContent )
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parameters);
        }
    }
}
