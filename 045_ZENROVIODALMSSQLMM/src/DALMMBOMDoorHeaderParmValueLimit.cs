/*
 * Reads and writes rows of MMBOMDoorHeaderParmValueLimit, which hold condition formulas and
 * messages for a BOM door header. Each method builds SQL text, fills a TSDbParameterCollection and
 * passes both to DBHelper with the caller's DALExecuteArgs. Insert returns the new identity
 * through an output parameter, and CopyInsert replaces one header's rows with a copy of another
 * header's rows. GenFormulaParmValue binds each parameter row as a typed SQL variable, evaluates
 * the caller's condition on the server and returns the 0/1 result as text.
 */
using System;
using System.Data;
using System.Text;

using ZENROVIO.DALProfile;
using DWPUB = CYSAREX.DWPUB;

namespace ZENROVIO.DALMSSQLMM
{
	//Table:MMBOMDoorHeaderParmValueLimit
	public class DALMMBOMDoorHeaderParmValueLimit : ZENROVIO.IDALMM.IDALMMBOMDoorHeaderParmValueLimit
	{
public void Insert(DALExecuteArgs args,out DWPUB.BLL.t_BigID DoorHeaderParmLimitID,DWPUB.BLL.t_BigID BOMDoorHeaderID,DWPUB.BLL.t_Formula ParmCondition,DWPUB.BLL.t_nDesc ParmMessage,DWPUB.BLL.t_ID IndexSeq,DWPUB.BLL.t_nUser ChangedBy,DWPUB.BLL.t_DTSmall ChangeTime) 
		{
			// The out value has to be assigned before it can be passed in; the true flag registers
			// it as an output parameter so the batch's SET from scope_identity() can send the new
			// key back.
			DoorHeaderParmLimitID = default(DWPUB.BLL.t_BigID);
			TSDbParameterCollection parameters= new TSDbParameterCollection ();

			string strSql = @"
insert into MMBOMDoorHeaderParmValueLimit( BOMDoorHeaderID , ParmCondition , ParmMessage , IndexSeq ,ChangedBy , ChangeTime )
values( @BOMDoorHeaderID , @ParmCondition , @ParmMessage , @IndexSeq ,@ChangedBy , @ChangeTime )

set	@DoorHeaderParmLimitID = scope_identity()
";
			parameters.Add(new TSDbParameter("DoorHeaderParmLimitID", DoorHeaderParmLimitID,true));
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			parameters.Add(new TSDbParameter("ParmCondition", ParmCondition));
			parameters.Add(new TSDbParameter("ParmMessage", ParmMessage));
			parameters.Add(new TSDbParameter("IndexSeq", IndexSeq));
			parameters.Add(new TSDbParameter("ChangedBy", ChangedBy));
			parameters.Add(new TSDbParameter("ChangeTime", ChangeTime));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters,true);
			
			// scope_identity() gives the identity created by this batch's insert only, not one
			// created by a trigger, so the value copied back here is the new row's key.
			DoorHeaderParmLimitID.SetValueWithObject((parameters["DoorHeaderParmLimitID"] as TSDbParameter).Value);
		}
		
public void Update(DALExecuteArgs args,DWPUB.BLL.t_BigID DoorHeaderParmLimitID,DWPUB.BLL.t_Formula ParmCondition,DWPUB.BLL.t_nDesc ParmMessage,DWPUB.BLL.t_ID IndexSeq,DWPUB.BLL.t_nUser ChangedBy,DWPUB.BLL.t_DTSmall ChangeTime) 
		{
			TSDbParameterCollection parameters= new TSDbParameterCollection ();

			// string.Format has no placeholders here, so the text passes through unchanged;
			// BOMDoorHeaderID is not changed, so a row stays under its header.
			string strSql= string.Format(@"update MMBOMDoorHeaderParmValueLimit 
                                set ParmCondition = @ParmCondition , 
                                    ParmMessage = @ParmMessage , 
                                    IndexSeq = @IndexSeq ,
                                    ChangedBy = @ChangedBy , 
                                    ChangeTime = @ChangeTime
                              where DoorHeaderParmLimitID=@DoorHeaderParmLimitID");
			parameters.Add(new TSDbParameter("DoorHeaderParmLimitID", DoorHeaderParmLimitID));
			parameters.Add(new TSDbParameter("ParmCondition", ParmCondition));
			parameters.Add(new TSDbParameter("ParmMessage", ParmMessage));
			parameters.Add(new TSDbParameter("IndexSeq", IndexSeq));
			parameters.Add(new TSDbParameter("ChangedBy", ChangedBy));
			parameters.Add(new TSDbParameter("ChangeTime", ChangeTime));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters,true);
		}
		
public void Delete(DALExecuteArgs args,DWPUB.BLL.t_BigID DoorHeaderParmLimitID)
{
	TSDbParameterCollection parameters;

	string strSql = "";
	parameters= new TSDbParameterCollection ();
	strSql = @"delete MMBOMDoorHeaderParmValueLimit where DoorHeaderParmLimitID=@DoorHeaderParmLimitID";
	parameters.Add(new TSDbParameter("DoorHeaderParmLimitID", DoorHeaderParmLimitID));

	DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters,true);
}
		
public void CopyInsert(DALExecuteArgs args,DWPUB.BLL.t_BigID FromBOMDoorHeaderID,DWPUB.BLL.t_BigID ToBOMDoorHeaderID) 
		{
			TSDbParameterCollection parameters= new TSDbParameterCollection ();

			// The target header is emptied first, so running the copy twice does not duplicate
			// rows; if From and To are the same header, the delete removes its rows and the insert
			// then finds nothing to copy. ChangedBy and ChangeTime are copied from the source rows
			// rather than set anew.
			string strSql = @"
delete MMBOMDoorHeaderParmValueLimit 
where BOMDoorHeaderID=@ToBOMDoorHeaderID

insert MMBOMDoorHeaderParmValueLimit(
BOMDoorHeaderID , ParmCondition , ParmMessage , IndexSeq ,ChangedBy , ChangeTime)
select @ToBOMDoorHeaderID,ParmCondition , ParmMessage , IndexSeq ,ChangedBy , ChangeTime
from MMBOMDoorHeaderParmValueLimit
where BOMDoorHeaderID = @FromBOMDoorHeaderID
";
			parameters.Add(new TSDbParameter("FromBOMDoorHeaderID", FromBOMDoorHeaderID));
			parameters.Add(new TSDbParameter("ToBOMDoorHeaderID", ToBOMDoorHeaderID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters,true);
		}
		
public DataTable GetLimit(DALExecuteArgs args,DWPUB.BLL.t_BigID BOMDoorHeaderID)
{
	DataTable dt;
	TSDbParameterCollection parameters;

	string strSql = "";
	parameters= new TSDbParameterCollection ();
	strSql = @"
select *
from MMBOMDoorHeaderParmValueLimit 
where BOMDoorHeaderID=@BOMDoorHeaderID
";
	parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

	// select * means the returned columns follow the table's current schema.
	dt = ( DataTable )DBHelper.ExecuteQueryUnCommitted( args, strSql, parameters);
	return dt;
}

//全部变量设置值 值得类型一定要和数据库中参数的类型一直
public void GenFormulaParmValue(DALExecuteArgs args,DataTable dtParmValue, string ParmCondition,string strCode,out string strParmCodeValue)
{
	DataRowCollection rows;
	TSDbParameterCollection parameters;

	System.Text.StringBuilder str;
	string strSql = "";
	strParmCodeValue = "";

	parameters = new TSDbParameterCollection();
	str = new System.Text.StringBuilder();
	rows =  dtParmValue.Rows;
	// Each row becomes one parameter named by its BOMParmCode and typed by DoorParmDBType 0 to 4;
	// a row with any other type code adds no parameter, so the condition cannot refer to it.
	foreach (DataRow r in rows)
	{
		string strCodeOLD = r["BOMParmCode"].ToString().TrimEnd();
		string type = r["DoorParmDBType"].ToString();
		// A non-numeric type code makes Convert.ToInt32 throw, which stops the whole evaluation.
		int pdtpye = Convert.ToInt32(type);
		string strValue = r["BOMParmValue"].ToString().TrimEnd();

		switch (pdtpye)
		{
			case 0://nvarchar
				DWPUB.BLL.t_nDesc _srv = new DWPUB.BLL.t_nDesc(strValue);

				parameters.Add(new TSDbParameter(strCodeOLD, _srv));
				break;
			case 1://bit
				// An empty value becomes 0; "0" or "1" convert, but text such as "true" makes
				// Convert.ToByte throw.
				byte brv = 0;
				if (strValue != "")
					brv = Convert.ToByte(strValue);
				DWPUB.BLL.t_Bool _brv = new DWPUB.BLL.t_Bool(brv);

				parameters.Add(new TSDbParameter(strCodeOLD, _brv));
				break;
			case 2://bigint
				long lprv = 0;
				if (strValue != "")
				{
					// Going through decimal lets text like "12.0" parse; Convert.ToInt64 then
					// rounds half to even, so "2.5" gives 2 and "3.5" gives 4.
					decimal vtest = Convert.ToDecimal(strValue);
					lprv = Convert.ToInt64(vtest);
				}
				DWPUB.BLL.t_BigID _lprv = new DWPUB.BLL.t_BigID(lprv);

				parameters.Add(new TSDbParameter(strCodeOLD,_lprv));
				break;
			case 3://decimal
				decimal pfirv = default(decimal);
				if (strValue != "")  //没有这个小的操作分割之后就报空指针错误
					pfirv = Convert.ToDecimal(strValue);
				DWPUB.BLL.t_Qty _pfirv = new DWPUB.BLL.t_Qty(pfirv);
			
				parameters.Add(new TSDbParameter(strCodeOLD, _pfirv));
				break;
			case 4://datetime
				//默认值：1900-1-1
				DateTime prv;
				if (strValue == "")
					prv = Convert.ToDateTime("1900-01-01");
				else
					prv = Convert.ToDateTime(strValue);
				DWPUB.BLL.t_DTSmall _prv = new DWPUB.BLL.t_DTSmall(prv);
				
				parameters.Add(new TSDbParameter(strCodeOLD, _prv));
				break;
		}
		
	}
	// The condition is placed into the SQL text verbatim and must be valid T-SQL over the
	// parameter names; for example, with strCode R and condition "@W > 100", the batch becomes
	// "set @R=case when @W > 100 then 1 else 0 end".
	ParmCondition = "case when " + ParmCondition + " then 1 else 0 end";
	DWPUB.BLL.t_Bool _rv = default(DWPUB.BLL.t_Bool);
	// The result is an output parameter in the same collection as the row parameters, so strCode
	// must not match any BOMParmCode.
	parameters.Add(new TSDbParameter(strCode, _rv,true));
	str.AppendLine("set @" + strCode + "=" + ParmCondition);

	strSql = str.ToString();	
	
	//返回值 执行sql
	if (""!=strSql)
	{
		DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters,true);
		// A null output value is returned as an empty string; otherwise the caller gets the
		// value's ToString text.
		strParmCodeValue = (parameters[strCode] as TSDbParameter).Value == null ? "" : (parameters[strCode] as TSDbParameter).Value.ToString();
	}
}
	}
}
