/*
 * Inserts, updates and deletes rows of WPFactoryProduceCode through parameterised T-SQL run by
 * DBHelper.ExecuteNonQuery. The audit columns take the user from args.LoginName and the time from
 * the server's getdate(), not from method parameters. Insert hands the new row's identity back
 * through its out argument, while Update and Delete locate the row by ProduceCodeID.
 */
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPFactoryProduceCode : IDALWPFactoryProduceCode
    {
        public void Insert(DALExecuteArgs args, out t_BigID ProduceCodeID, t_BigID ProduceTypeID, t_nDesc ProduceCode, t_nText GCode, t_nDesc Description, t_BigID ProduceKnifeID)
        {
            TSDbParameterCollection Paras = null;

            // An out parameter must be assigned before it can be passed to the parameter
            // constructor. This default is overwritten once the scope_identity() value is read
            // back.
            ProduceCodeID = default(t_BigID);
            
            string StrSQL = @"
insert WPFactoryProduceCode(ProduceTypeID,ProduceCode,GCode,Description,CreatedBy,CreateTime,ChangedBy,ChangeTime,ProduceKnifeID)
values(@ProduceTypeID,@ProduceCode,@GCode,@Description,@CreatedBy,getdate(),@CreatedBy,getdate(),@ProduceKnifeID)

set @ProduceCodeID = scope_identity()
";

            if (true)
            {
                Paras = new TSDbParameterCollection();
                Paras.Add(new TSDbParameter("ProduceCodeID", ProduceCodeID, true));
                Paras.Add(new TSDbParameter("ProduceTypeID", ProduceTypeID));
                Paras.Add(new TSDbParameter("ProduceCode", ProduceCode));
                Paras.Add(new TSDbParameter("GCode", GCode));
                Paras.Add(new TSDbParameter("Description", Description));
                // The one @CreatedBy value fills both CreatedBy and ChangedBy, so a new row shows
                // its creator as last changer, with both times set by getdate().
                Paras.Add(new TSDbParameter("CreatedBy", new t_nUser(args.LoginName)));
                Paras.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);

            // Reads the value that the SQL's set @ProduceCodeID = scope_identity() left in the
            // parameter into the caller's out variable.
            ProduceCodeID.SetValueWithObject(Paras["ProduceCodeID"].Value);
        }

        /// <summary>
        /// ProduceTypeID, CreatedBy and CreateTime are not among the updated columns, so a code
        /// keeps the type and creation audit it was inserted with.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProduceCodeID, t_nDesc ProduceCode, t_nText GCode, t_nDesc Description, t_BigID ProduceKnifeID)
        {
            TSDbParameterCollection Paras = null;
  
            string StrSQL = @"
update WPFactoryProduceCode
set ProduceCode = @ProduceCode,
    GCode = @GCode,
    Description = @Description,
    ChangedBy = @CreatedBy,
    ChangeTime = getdate(),
    ProduceKnifeID = @ProduceKnifeID
where ProduceCodeID = @ProduceCodeID
";

            if (true)
            {
                Paras = new TSDbParameterCollection();
                Paras.Add(new TSDbParameter("ProduceCodeID", ProduceCodeID));
                Paras.Add(new TSDbParameter("ProduceCode", ProduceCode));
                Paras.Add(new TSDbParameter("GCode", GCode));
                Paras.Add(new TSDbParameter("Description", Description));
                // Bound under the name CreatedBy but written to ChangedBy, which records the
                // current login as the last editor.
                Paras.Add(new TSDbParameter("CreatedBy", new t_nUser(args.LoginName)));
                Paras.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);
        }

        /// <summary>
        /// Deletes by ProduceCodeID only. An ID that matches no row affects zero rows.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProduceCodeID)
        {
            TSDbParameterCollection Paras = null;
 
            string StrSQL = @"
delete WPFactoryProduceCode
where ProduceCodeID = @ProduceCodeID
";

            if (true)
            {
                Paras = new TSDbParameterCollection();
                Paras.Add(new TSDbParameter("ProduceCodeID", ProduceCodeID));
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, StrSQL, Paras, true);
        }
    }
}
