/*
 * Adds and removes rows in dbo.BDTeamBarCode, with the caller supplying both the row ID and the
 * code, and looks up the largest existing code that starts with a given prefix. GetMaxCode returns
 * its result through an output parameter instead of a result set.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using System.Data;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 条码表以及最大号生成
    /// </summary>
    public class DALBDTeamBarCode :IDALBDTeamBarCode 
    {
        /// <summary>
        /// No identity value is read back here. The row is stored with exactly the BDTeamBarCodeID
        /// and TeamBarCode values passed in.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID BDTeamBarCodeID, t_BigID TeamBarCode)
        {
            string SQLString;
            TSDbParameterCollection dbParameters;
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("BDTeamBarCodeID",BDTeamBarCodeID));
            dbParameters.Add(new TSDbParameter("TeamBarCode",TeamBarCode));
            SQLString = SQLString = @"
        insert dbo.BDTeamBarCode(BDTeamBarCodeID,TeamBarCode)
        values(@BDTeamBarCodeID,@TeamBarCode)

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, dbParameters, true);

        }

        public void Delete(DALExecuteArgs args, t_BigID BDTeamBarCodeID)
        {
            string SQLString;
            TSDbParameterCollection dbParameters;
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("BDTeamBarCodeID", BDTeamBarCodeID));
            SQLString = @"
         Delete dbo.BDTeamBarCode
         where  BDTeamBarCodeID=@BDTeamBarCodeID

            ";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, dbParameters, true);
        }

        /// <summary>
        /// "Largest" means the last in descending text order among codes that begin with
        /// HeaderFont. For example, with prefix "A" and codes "A9" and "A10", the result is "A9",
        /// because "9" sorts after "1".
        /// </summary>
        public void GetMaxCode(DALExecuteArgs args, t_Desc HeaderFont, out t_nDesc MaxSNCode)
        {
            TSDbParameterCollection dbParameters;
            string SQLString;

            MaxSNCode = new t_nDesc("");
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("CurrentFont", HeaderFont));
            dbParameters.Add(new TSDbParameter("MaxSNCode", MaxSNCode, true));

            SQLString = @"

    select 	top 1 @MaxSNCode = TeamBarCode 
	from 	dbo.BDTeamBarCode
	where	TeamBarCode like @CurrentFont+'%'
	order by TeamBarCode desc

";
            DBHelper.ExecuteQueryUnCommitted(args, SQLString, dbParameters);
            // Copies the value the query assigned to @MaxSNCode into the out argument as a string.
            MaxSNCode.Value = ((TSDbParameter)dbParameters["MaxSNCode"]).Value.ToString();
        }
    }
}
