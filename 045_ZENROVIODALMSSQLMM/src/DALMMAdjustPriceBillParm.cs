/*
 * Inserts, updates and deletes rows of MMAdjustPriceBillParm, each pairing a ProjectID and
 * BOMDoorParmID with a BOMDoorParmValue text. The methods follow the same path as the BOM door
 * detail writer: a fresh parameter collection per call, filled by AddParameter and run through
 * ExecuteNonQuery on DBHelper. Insert alone reads back a value, the generated BillParmID.
 */
namespace ZENROVIO.DALMSSQLMM
{
    using System.Data;
    using ZENROVIO.DALFactoryMM;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALMM;
    using CYSAREX.DWPUB.BLL;

    public partial class DALMMAdjustPriceBillParm : IDALMMAdjustPriceBillParm
    {
        public DALMMAdjustPriceBillParm()
        {
            Initialize();
            x(this);
        }

        internal static void AddParameter(object collection, object parameter)
        {
            ((TSDbParameterCollection) collection).Add((TSDbParameter) parameter);
        }

        /// <summary>
        /// The affected-row count is returned but ignored by every caller in this class.
        /// </summary>
        internal static int ExecuteNonQuery(object args, CommandType commandType, object sqlCommand, object parameters, bool flag)
        {
            return DBHelper.ExecuteNonQuery((DALExecuteArgs) args, commandType, (string) sqlCommand, (TSDbParameterCollection) parameters, flag);
        }

        internal static object GetParameter(object collection, object name)
        {
            return ((TSDbParameterCollection) collection)[(string) name];
        }

        internal static void Initialize()
        {
            c.h.qg();
        }

        public void Delete(DALExecuteArgs args, t_BigID BillParmID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            AddParameter(parameters, new TSDbParameter("BillParmID", BillParmID));
            // The table name has no schema prefix, so SQL Server resolves it through the
            // connection user's default schema. Every row with a matching BillParmID is removed.
            string sqlCommand = "\r\n            Delete MMAdjustPriceBillParm\r\n            where BillParmID=@BillParmID\r\n            ";
            ExecuteNonQuery(args, CommandType.Text, sqlCommand, parameters, true);
        }

        public void Insert(DALExecuteArgs args, out t_BigID BillParmID, t_BigID ProjectID, t_BigID BOMDoorParmID, t_nDesc BOMDoorParmValue)
        {
            // The out argument has to be assigned before it is used to build the BillParmID
            // parameter on the next line.
            BillParmID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            AddParameter(parameters, new TSDbParameter("BillParmID", BillParmID, true));
            AddParameter(parameters, new TSDbParameter("ProjectID", ProjectID));
            AddParameter(parameters, new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            AddParameter(parameters, new TSDbParameter("BOMDoorParmValue", BOMDoorParmValue));
            // BillParmID is not in the column list; scope_identity() picks up the identity this
            // insert generated and assigns it to @BillParmID.
            string sqlCommand = "\r\n            Insert into MMAdjustPriceBillParm(ProjectID,BOMDoorParmID,BOMDoorParmValue)\r\n            Values(@ProjectID,@BOMDoorParmID,@BOMDoorParmValue)\r\n            \r\n            set\t@BillParmID = scope_identity()\r\n            ";
            ExecuteNonQuery(args, CommandType.Text, sqlCommand, parameters, true);
            // This is valid only after ExecuteNonQuery has run, since the parameter holds the new
            // ID only once the SQL has set it.
            BillParmID.SetValueWithObject(((TSDbParameter) GetParameter(parameters, "BillParmID")).Value);
        }

        public void Update(DALExecuteArgs args, t_BigID BillParmID, t_BigID ProjectID, t_BigID BOMDoorParmID, t_nDesc BOMDoorParmValue)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            AddParameter(parameters, new TSDbParameter("BillParmID", BillParmID));
            AddParameter(parameters, new TSDbParameter("ProjectID", ProjectID));
            AddParameter(parameters, new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            AddParameter(parameters, new TSDbParameter("BOMDoorParmValue", BOMDoorParmValue));
            // Every non-key column is overwritten on each call, so partial updates need the
            // unchanged values passed back in.
            string sqlCommand = "\r\n            Update MMAdjustPriceBillParm\r\n            set ProjectID=@ProjectID,\r\n                BOMDoorParmID=@BOMDoorParmID,\r\n                BOMDoorParmValue=@BOMDoorParmValue\r\n            where BillParmID=@BillParmID\r\n            ";
            ExecuteNonQuery(args, CommandType.Text, sqlCommand, parameters, true);
        }
    }
}
