/*
 * Maintains the knife records in WPProduceKnife. Insert, Update and Delete each send one
 * parameterized SQL statement through DBHelper, and ExitstKnifeNumType checks whether a
 * KnifeNumType is already used by another knife. Insert and Update stamp the caller's login and
 * the server time on the audit columns, and Insert hands back the identity the database assigns.
 * These insert and update statements do not enforce a unique KnifeNumType, so a caller that needs
 * that checks ExitstKnifeNumType first.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPProduceKnife : ZENROVIO.IDALWP.IDALWPProduceKnife
	{
		#region Insert

        public void Insert(DALExecuteArgs args, out t_BigID ProduceKnifeID, t_nDesc KnifeName, t_Status KnifeNumType, t_nDesc Description)
		{
			#region SQL

			// A single @ChangedBy parameter fills both CreatedBy and ChangedBy. The set statement
			// after the insert copies scope_identity() into @ProduceKnifeID so it can be read
			// back.
			const string SQL = @"
            insert WPProduceKnife(KnifeName,KnifeNumType,Description,CreatedBy, CreateTime, ChangedBy, ChangeTime)
            values(@KnifeName,@KnifeNumType,@Description,@ChangedBy, getdate(), @ChangedBy, getdate())

            set	@ProduceKnifeID = scope_identity()
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;


            ProduceKnifeID = new t_BigID();
			
			parameterCollection = new TSDbParameterCollection();
            // This is the only parameter built with the extra true argument. Its value is set by
            // the SQL and read back after execution.
            parameterCollection.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID, true));
            parameterCollection.Add(new TSDbParameter("KnifeName", KnifeName));
            parameterCollection.Add(new TSDbParameter("KnifeNumType", KnifeNumType));
            parameterCollection.Add(new TSDbParameter("Description", Description));
            parameterCollection.Add(new TSDbParameter("ChangedBy", new t_nUser( args.LoginName))); 
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, false);

            // This must follow ExecuteNonQuery, because the out value holds the identity only once
            // the command has run.
            ProduceKnifeID.SetValueWithObject(parameterCollection["ProduceKnifeID"].Value);
		}
			
		#endregion Insert

        #region Update

        /// <summary>
        /// Every editable column is overwritten at once, so a caller changing one field must pass
        /// the current values of the others.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProduceKnifeID, t_nDesc KnifeName, t_Status KnifeNumType, t_nDesc Description)
        {
            #region SQL

            const string SQL = @"
            update WPProduceKnife
            set KnifeName = @KnifeName,
                KnifeNumType = @KnifeNumType,
                Description = @Description,
                ChangedBy = @ChangedBy,
                ChangeTime = getdate()
            where ProduceKnifeID = @ProduceKnifeID
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            parameterCollection.Add(new TSDbParameter("KnifeName", KnifeName));
            parameterCollection.Add(new TSDbParameter("KnifeNumType", KnifeNumType));
            parameterCollection.Add(new TSDbParameter("Description", Description));
            parameterCollection.Add(new TSDbParameter("ChangedBy", new t_nUser( args.LoginName))); 
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, false);
		}
		#endregion Update
		
		#region Delete

        /// <summary>
        /// Removes one knife by key. An unknown key deletes nothing.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProduceKnifeID)
        {
            #region SQL

            const string SQL = @"
            delete WPProduceKnife
            where ProduceKnifeID = @ProduceKnifeID
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, false);
		}
		#endregion Delete


        public bool ExitstKnifeNumType(DALExecuteArgs args, t_BigID ProduceKnifeID, t_Status KnifeNumType)
        {
            #region SQL

            const string SQL = @"
            if @ProduceKnifeID is null
            begin
                select 1
                from WPProduceKnife
                where KnifeNumType = @KnifeNumType
            end
            else 
            begin
                select 1
                from WPProduceKnife
                where KnifeNumType = @KnifeNumType and
                      ProduceKnifeID <> @ProduceKnifeID
            end
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            parameterCollection.Add(new TSDbParameter("KnifeNumType", KnifeNumType));

            DataTable dt = DBHelper.ExecuteQueryUnCommitted(args, SQL, parameterCollection);
            if (dt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }
	}
}
