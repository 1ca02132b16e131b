/*
 * Reads and writes rows of the WPFactorySeriesStructPushDxf table on SQL Server. It can look up a
 * row's ID from four key columns, insert a row and return its new identity, and update or delete a
 * row by that ID. Each method builds a text SQL batch and a TSDbParameterCollection, then runs
 * them through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. The lookup and the
 * insert return their result through the SQL variable @SeriesStructPushDxfID, which is read back
 * from the parameter collection after the call.
 */
using System.Data;

using ZENROVIO.DALProfile;

using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;


namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Holds no fields, so calls share no state; callers reach it through the
    /// IDALWPFactorySeriesStructPushDxf interface.
    /// </summary>
    public  class DALWPFactorySeriesStructPushDxf
        :ZENROVIO.IDALWP.IDALWPFactorySeriesStructPushDxf
    {



        public void GetWPFactorySeriesStructPush(DALExecuteArgs args,ref t_BigID SeriesStructPushDxfID
            ,t_BigID FactorySeriesMaterialID
            ,t_BigID ItemNCodeID
            ,t_BigID MaterialStructID
            ,t_Status PushType)
        {
            // If several rows match, the variable keeps the value from the last row processed, and
            // no order is defined. If none match, SQL Server leaves the variable as it was when
            // the batch began.
            string commandText = @"
select @SeriesStructPushDxfID = SeriesStructPushDxfID
from WPFactorySeriesStructPushDxf
where FactorySeriesMaterialID = @FactorySeriesMaterialID and
    ItemNCodeID = @ItemNCodeID and
    MaterialStructID = @MaterialStructID and
    PushType = @PushType
            ";
            #region 创建参数
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            if (true)
            {
                // The extra true marks the parameter that the SQL assigns and that is read back
                // after execution.
                parameters.Add(new TSDbParameter("SeriesStructPushDxfID", SeriesStructPushDxfID, true));
            }
            parameters.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            parameters.Add(new TSDbParameter("PushType", PushType));
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);

            // Copies the value the query produced into the ref argument, so the caller gets the ID
            // that was found.
            SeriesStructPushDxfID.SetValueWithObject(parameters["SeriesStructPushDxfID"].Value);
        }

        public void Insert(DALExecuteArgs args, out t_BigID SeriesStructPushDxfID
            ,t_BigID FactorySeriesMaterialID
            ,t_BigID ItemNCodeID
            ,t_BigID MaterialStructID
            ,t_Status PushType)
        {
            // An out parameter must be assigned before it is read, and it is read when it is
            // passed to the parameter constructor below.
            SeriesStructPushDxfID = default(t_BigID);
            // New rows always get IsDxfVMirror = 1, and Update never changes that column.
            // scope_identity() returns the identity made by this insert in this scope, not one
            // made by a trigger.
            string commandText = @"
insert WPFactorySeriesStructPushDxf(FactorySeriesMaterialID,ItemNCodeID,MaterialStructID,PushType,IsDxfVMirror)
values(@FactorySeriesMaterialID,@ItemNCodeID,@MaterialStructID,@PushType,1)

set @SeriesStructPushDxfID = scope_identity()
            ";
            #region 创建参数
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SeriesStructPushDxfID", SeriesStructPushDxfID, true));
            parameters.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            parameters.Add(new TSDbParameter("PushType", PushType));
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);

            // Hands the new row's identity back through the out argument.
            SeriesStructPushDxfID.SetValueWithObject(parameters["SeriesStructPushDxfID"].Value);
        }

        public void Update(DALExecuteArgs args,t_BigID SeriesStructPushDxfID
            ,t_BigID FactorySeriesMaterialID
            ,t_BigID ItemNCodeID
            ,t_BigID MaterialStructID
            ,t_Status PushType)
        {
            // All four key columns are overwritten, so callers must pass every value, not just the
            // changed ones. If no row has the given ID, nothing changes and no error is raised.
            string commandText = @"
update WPFactorySeriesStructPushDxf
set FactorySeriesMaterialID = @FactorySeriesMaterialID,
    ItemNCodeID = @ItemNCodeID,
    MaterialStructID = @MaterialStructID,
    PushType = @PushType
where SeriesStructPushDxfID = @SeriesStructPushDxfID
            ";
            #region 创建参数
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SeriesStructPushDxfID", SeriesStructPushDxfID));
            parameters.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            parameters.Add(new TSDbParameter("PushType", PushType));
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);

        }

        /// <summary>
        /// Removes the row with the given ID; a missing ID deletes nothing and raises no error.
        /// </summary>
        public void Delete(DALExecuteArgs args,t_BigID SeriesStructPushDxfID)
        {
            string commandText = @"
delete WPFactorySeriesStructPushDxf
where SeriesStructPushDxfID = @SeriesStructPushDxfID
            ";
            #region 创建参数
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SeriesStructPushDxfID", SeriesStructPushDxfID));
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);

            SeriesStructPushDxfID.SetValueWithObject(parameters["SeriesStructPushDxfID"].Value);
        }
    }
}
