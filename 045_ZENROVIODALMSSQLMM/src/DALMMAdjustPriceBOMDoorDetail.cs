/*
 * Inserts, updates and deletes rows of dbo.MMAdjustPriceBOMDoorDetail through parameterized T-SQL
 * text. Each public method builds its own TSDbParameterCollection through AddParameter and passes
 * it, with the SQL string and the caller's DALExecuteArgs, to ExecuteNonQuery, which forwards to
 * DBHelper.ExecuteNonQuery. No state is shared between calls. Only Insert reads a value back:
 * after execution it uses GetParameter to fetch the generated identity.
 */
namespace ZENROVIO.DALMSSQLMM
{
    using System.Data;
    using ZENROVIO.DALFactoryMM;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALMM;
    using CYSAREX.DWPUB.BLL;

    public partial class DALMMAdjustPriceBOMDoorDetail : IDALMMAdjustPriceBOMDoorDetail
    {
        public DALMMAdjustPriceBOMDoorDetail()
        {
            Initialize();
            ae(this);
        }

        /// <summary>
        /// The arguments are typed object and cast, so passing anything other than a
        /// TSDbParameterCollection and a TSDbParameter fails with InvalidCastException at run time,
        /// not at compile time.
        /// </summary>
        internal static void AddParameter(object collection, object parameter)
        {
            ((TSDbParameterCollection) collection).Add((TSDbParameter) parameter);
        }

        /// <summary>
        /// Returns DBHelper.ExecuteNonQuery's int, but Insert, Update and Delete all discard it. A
        /// statement that matches zero rows therefore goes unreported.
        /// </summary>
        internal static int ExecuteNonQuery(object args, CommandType commandType, object sqlCommand, object parameters, bool flag)
        {
            return DBHelper.ExecuteNonQuery((DALExecuteArgs) args, commandType, (string) sqlCommand, (TSDbParameterCollection) parameters, flag);
        }

        /// <summary>
        /// The lookup uses the exact name the parameter was created with, so Insert must pass the
        /// same string here as when it built the collection.
        /// </summary>
        internal static object GetParameter(object collection, object name)
        {
            return ((TSDbParameterCollection) collection)[(string) name];
        }

        internal static void Initialize()
        {
            c.h.qg();
        }

        public void Delete(DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            AddParameter(parameters, new TSDbParameter("BOMDoorFormulaDetailID", BOMDoorFormulaDetailID));
            // Removes every row whose BOMDoorFormulaDetailID matches. If none match, SQL Server
            // deletes nothing and raises no error.
            string sqlCommand = "\r\n            delete dbo.MMAdjustPriceBOMDoorDetail\r\n            where BOMDoorFormulaDetailID=@BOMDoorFormulaDetailID\r\n";
            ExecuteNonQuery(args, CommandType.Text, sqlCommand, parameters, true);
        }

        public void Insert(DALExecuteArgs args, out t_BigID BOMDoorFormulaDetailID, t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, t_nDesc ValueFormula, t_BigID ProjectID, t_ID RowIndex)
        {
            // An out argument must be assigned before it is read, and the next line reads it to
            // seed the parameter that the SQL later sets.
            BOMDoorFormulaDetailID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            AddParameter(parameters, new TSDbParameter("BOMDoorFormulaDetailID", BOMDoorFormulaDetailID, true));
            AddParameter(parameters, new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
            AddParameter(parameters, new TSDbParameter("ConditionFormula", ConditionFormula));
            AddParameter(parameters, new TSDbParameter("ValueFormula", ValueFormula));
            AddParameter(parameters, new TSDbParameter("ProjectID", ProjectID));
            AddParameter(parameters, new TSDbParameter("RowIndex", RowIndex));
            // The identity column is left out of the column list, so the database generates it.
            // scope_identity() returns the identity this insert produced in the current scope and
            // stores it in @BOMDoorFormulaDetailID.
            string sqlCommand = "\r\n            insert into dbo.MMAdjustPriceBOMDoorDetail(BOMDoorFormulaID,ConditionFormula,ValueFormula,ProjectID,RowIndex)\r\n                values(@BOMDoorFormulaID,@ConditionFormula,@ValueFormula,@ProjectID,@RowIndex)\r\n            set\t@BOMDoorFormulaDetailID = scope_identity()\r\n";
            ExecuteNonQuery(args, CommandType.Text, sqlCommand, parameters, true);
            // This must run after ExecuteNonQuery, because only then does the parameter hold the
            // value the SQL assigned.
            BOMDoorFormulaDetailID.SetValueWithObject(((TSDbParameter) GetParameter(parameters, "BOMDoorFormulaDetailID")).Value);
        }

        public void Update(DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID, t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, t_nDesc ValueFormula, t_BigID ProjectID, t_ID RowIndex)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            AddParameter(parameters, new TSDbParameter("BOMDoorFormulaDetailID", BOMDoorFormulaDetailID));
            AddParameter(parameters, new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
            AddParameter(parameters, new TSDbParameter("ConditionFormula", ConditionFormula));
            AddParameter(parameters, new TSDbParameter("ValueFormula", ValueFormula));
            AddParameter(parameters, new TSDbParameter("ProjectID", ProjectID));
            AddParameter(parameters, new TSDbParameter("RowIndex", RowIndex));
            // All five data columns are overwritten, so a caller changing one field must still
            // pass the current values of the others. A missing ID leaves the table unchanged.
            string sqlCommand = "\r\n            update dbo.MMAdjustPriceBOMDoorDetail\r\n            set BOMDoorFormulaID=@BOMDoorFormulaID,\r\n                ConditionFormula=@ConditionFormula,\r\n                ValueFormula=@ValueFormula,\r\n                ProjectID=@ProjectID,\r\n                RowIndex=@RowIndex\r\n            where BOMDoorFormulaDetailID=@BOMDoorFormulaDetailID\r\n";
            ExecuteNonQuery(args, CommandType.Text, sqlCommand, parameters, true);
        }
    }
}
