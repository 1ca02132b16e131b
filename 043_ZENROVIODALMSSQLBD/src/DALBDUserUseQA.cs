/*
 * Records users in dbo.BDUserUseQA and checks whether a user is listed, each method running one
 * parameterized SQL batch through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs.
 */
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.DAL.DALInfo.BD;
using CYSAREX.DWPUB.DAL.DALInfo;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.DAL.DALDBLink;
namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDUserUseQA : IDALBDUserUseQA
    {

        public  void Insert(DALExecuteArgs args,t_ID UserID){
            TSDbParameterCollection pc=null;
            string sql;

            pc=new TSDbParameterCollection();
            pc.Add(new TSDbParameter("UserID",UserID));
            sql=@"
        insert dbo.BDUserUseQA(UserID)
        values(@UserID)

";

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,pc,true);
        }


        /// <param name="UserID">用户ID</param>
        public  void VerifyExists(DALExecuteArgs args,t_ID UserID,out t_Bool bExists){
            TSDbParameterCollection pc=null;
            string sql;

            // bExists starts at 0 and is added with the extra true flag, so the batch can assign
            // @bExists.
            bExists = new t_Bool((byte?)0);
            pc= new TSDbParameterCollection();
            pc.Add(new TSDbParameter("UserID",UserID));
            pc.Add(new TSDbParameter("bExists",bExists,true));
            // Gives 1 if any row matches UserID, even several, else 0.
            sql=@"
set	@bExists =0
if exists(select 1 from dbo.BDUserUseQA where UserID = @UserID)
set	@bExists=1
";
            DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,pc,true);
            // The result is read from the collection's parameter after execution.
            bExists.SetValueWithObject(pc["bExists"].Value);
        }

    }

	
}
