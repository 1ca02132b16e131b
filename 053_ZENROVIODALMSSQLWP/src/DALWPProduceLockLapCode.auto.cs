/*
 * Provides insert, update and delete access to the WPProduceLockLapCode table in SQL Server. Each
 * method builds its own TSDbParameterCollection of named parameters that match the @-placeholders
 * in a literal SQL string. It then passes that collection, the SQL and the caller's DALExecuteArgs
 * to DBHelper.ExecuteNonQuery. No state is kept between calls, so the methods can be called in any
 * order. Insert is the only method that returns a value: it reads the new row's identity back
 * through its ref ID argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// Implements IDALWPProduceLockLapCode with three methods. Insert writes a new row, Update
	/// rewrites every data column of a row chosen by ProduceLockLapCodeID, and Delete removes a row
	/// by the same key.
	/// </summary>
	public class DALWPProduceLockLapCode : ZENROVIO.IDALWP.IDALWPProduceLockLapCode
	{
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args,ref CYSAREX.DWPUB.BLL.t_BigID ProduceLockLapCodeID ,CYSAREX.DWPUB.BLL.t_BigID FactorySeriesLockConfigID ,CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID ,CYSAREX.DWPUB.BLL.t_Status ProduceLocation ,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID ,CYSAREX.DWPUB.BLL.t_BigID FactorySeriesMaterialID ,CYSAREX.DWPUB.BLL.t_BigID MaterialStructID ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceA ,CYSAREX.DWPUB.BLL.t_Status ProduceAOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceADepth ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceB ,CYSAREX.DWPUB.BLL.t_Status ProduceBOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceBDepth ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceC ,CYSAREX.DWPUB.BLL.t_Status ProduceCOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceCDepth ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceD ,CYSAREX.DWPUB.BLL.t_Status ProduceDOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceDDepth )
		{
			TSDbParameterCollection _updateParams = new TSDbParameterCollection();
			string strSql;
			// Every if(true) block in this class runs unconditionally, so the parameter list and
			// the statement are always the same for each call.
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceLockLapCodeID", ProduceLockLapCodeID, true));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceLocation", ProduceLocation ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceAOffsetType", ProduceAOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceAOffsetX", ProduceAOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceAOffsetY", ProduceAOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceADepth", ProduceADepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBOffsetType", ProduceBOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBOffsetX", ProduceBOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBOffsetY", ProduceBOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBDepth", ProduceBDepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCOffsetType", ProduceCOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCOffsetX", ProduceCOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCOffsetY", ProduceCOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCDepth", ProduceCDepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDOffsetType", ProduceDOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDOffsetX", ProduceDOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDOffsetY", ProduceDOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDDepth", ProduceDDepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceA", NeedProduceA ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceB", NeedProduceB ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceC", NeedProduceC ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceD", NeedProduceD ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("MaterialStructID", MaterialStructID ));
			}
			if(true)
			{
				// ChangedBy comes from args.LoginName cast to string. The audit user therefore
				// depends on the execution arguments, not on any value the caller passes for the
				// row.
				_updateParams.Add(new TSDbParameter("ChangedBy", new CYSAREX.DWPUB.BLL.t_nUser((string)(args.LoginName))));
			}
			if(true)
			{
				// A ChangeTime parameter is built from the application's clock, but the statement
				// below fills the ChangeTime column with getdate(). The stored time is therefore
				// the database server's time at execution.
				_updateParams.Add(new TSDbParameter("ChangeTime", new CYSAREX.DWPUB.BLL.t_DTSmall(new DateTime?(DateTime.Now))));
			}
			if(true)
			{
				// Inserts 28 columns: the 26 data values plus ChangedBy and ChangeTime. The second
				// statement, scope_identity(), returns the identity created in this scope, so an
				// insert made by a trigger on the table does not replace it. Both statements run
				// in one batch, which lets @ProduceLockLapCodeID be set before the command
				// returns.
				strSql = @"
INSERT INTO [dbo].[WPProduceLockLapCode]
           ([FactorySeriesLockConfigID]
           ,[ProduceFittingGCodeID]
           ,[ProduceLocation]
           ,[ItemNCodeID]
           ,[ProduceAOffsetType]
           ,[ProduceAOffsetX]
           ,[ProduceAOffsetY]
           ,[ProduceADepth]
           ,[ProduceBOffsetType]
           ,[ProduceBOffsetX]
           ,[ProduceBOffsetY]
           ,[ProduceBDepth]
           ,[ProduceCOffsetType]
           ,[ProduceCOffsetX]
           ,[ProduceCOffsetY]
           ,[ProduceCDepth]
           ,[ProduceDOffsetType]
           ,[ProduceDOffsetX]
           ,[ProduceDOffsetY]
           ,[ProduceDDepth]
           ,[NeedProduceA]
           ,[NeedProduceB]
           ,[NeedProduceC]
           ,[NeedProduceD]
           ,[FactorySeriesMaterialID]
           ,[MaterialStructID]
           ,ChangedBy
           ,ChangeTime)
     VALUES
           (@FactorySeriesLockConfigID
           ,@ProduceFittingGCodeID
           ,@ProduceLocation
           ,@ItemNCodeID
           ,@ProduceAOffsetType
           ,@ProduceAOffsetX
           ,@ProduceAOffsetY
           ,@ProduceADepth
           ,@ProduceBOffsetType
           ,@ProduceBOffsetX
           ,@ProduceBOffsetY
           ,@ProduceBDepth
           ,@ProduceCOffsetType
           ,@ProduceCOffsetX
           ,@ProduceCOffsetY
           ,@ProduceCDepth
           ,@ProduceDOffsetType
           ,@ProduceDOffsetX
           ,@ProduceDOffsetY
           ,@ProduceDDepth
           ,@NeedProduceA
           ,@NeedProduceB
           ,@NeedProduceC
           ,@NeedProduceD
           ,@FactorySeriesMaterialID
           ,@MaterialStructID
           ,@ChangedBy
           ,getdate()
            )

set	@ProduceLockLapCodeID = scope_identity()
";
				// args is passed through unchanged, so whatever execution context it carries is
				// the caller's choice. If the insert fails, the exception occurs here and the key
				// is never read back.
				DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql , _updateParams, false);
			}
			if(true)
			{
				// This read must follow execution; before that, the parameter still holds the
				// value the caller passed in. SetValueWithObject updates the caller's t_BigID with
				// the new identity, for example giving the caller 42 if 42 was generated.
				ProduceLockLapCodeID.SetValueWithObject( ((TSDbParameter)_updateParams["ProduceLockLapCodeID"]).Value);
			}
		}
		/// <summary>
		/// Overwrites all 26 data columns of the row whose key equals ProduceLockLapCodeID,
		/// including any value left unchanged by the caller. ChangedBy and ChangeTime are not
		/// touched, so the audit fields keep the values set on insert. If no row has that key, the
		/// statement changes zero rows and the method still returns normally.
		/// </summary>
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID ProduceLockLapCodeID ,CYSAREX.DWPUB.BLL.t_BigID FactorySeriesLockConfigID ,CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID ,CYSAREX.DWPUB.BLL.t_Status ProduceLocation ,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID ,CYSAREX.DWPUB.BLL.t_BigID FactorySeriesMaterialID ,CYSAREX.DWPUB.BLL.t_BigID MaterialStructID ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceA ,CYSAREX.DWPUB.BLL.t_Status ProduceAOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceAOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceADepth ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceB ,CYSAREX.DWPUB.BLL.t_Status ProduceBOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceBOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceBDepth ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceC ,CYSAREX.DWPUB.BLL.t_Status ProduceCOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceCOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceCDepth ,CYSAREX.DWPUB.BLL.t_Bool NeedProduceD ,CYSAREX.DWPUB.BLL.t_Status ProduceDOffsetType ,CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetX ,CYSAREX.DWPUB.BLL.t_Float ProduceDOffsetY ,CYSAREX.DWPUB.BLL.t_Float ProduceDDepth )
		{
			TSDbParameterCollection _updateParams = new TSDbParameterCollection();
			string strSql;
			if(true)
			{
				// Unlike in Insert, the key here has no true argument. It is only an input, used
				// in the WHERE clause to pick the row.
				_updateParams.Add(new TSDbParameter("ProduceLockLapCodeID", ProduceLockLapCodeID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceLocation", ProduceLocation ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceAOffsetType", ProduceAOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceAOffsetX", ProduceAOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceAOffsetY", ProduceAOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceADepth", ProduceADepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBOffsetType", ProduceBOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBOffsetX", ProduceBOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBOffsetY", ProduceBOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceBDepth", ProduceBDepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCOffsetType", ProduceCOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCOffsetX", ProduceCOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCOffsetY", ProduceCOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceCDepth", ProduceCDepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDOffsetType", ProduceDOffsetType ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDOffsetX", ProduceDOffsetX ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDOffsetY", ProduceDOffsetY ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("ProduceDDepth", ProduceDDepth ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceA", NeedProduceA ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceB", NeedProduceB ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceC", NeedProduceC ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("NeedProduceD", NeedProduceD ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID ));
			}
			if(true)
			{
				_updateParams.Add(new TSDbParameter("MaterialStructID", MaterialStructID ));
			}
			// The parameter names below must match the placeholders one for one. Renaming a
			// parameter on only one side breaks execution of the statement.
			if(true)
			{
				// There is one SET entry per data column, and the key column is excluded so a
				// row's identity never changes. The WHERE clause on the key limits the change to
				// one row at most.
				strSql = @"
update dbo.WPProduceLockLapCode set
            FactorySeriesLockConfigID = @FactorySeriesLockConfigID
           ,ProduceFittingGCodeID = @ProduceFittingGCodeID
           ,ProduceLocation = @ProduceLocation
           ,ItemNCodeID = @ItemNCodeID
           ,ProduceAOffsetType = @ProduceAOffsetType
           ,ProduceAOffsetX = @ProduceAOffsetX
           ,ProduceAOffsetY = @ProduceAOffsetY
           ,ProduceADepth = @ProduceADepth
           ,ProduceBOffsetType = @ProduceBOffsetType
           ,ProduceBOffsetX = @ProduceBOffsetX
           ,ProduceBOffsetY = @ProduceBOffsetY
           ,ProduceBDepth = @ProduceBDepth
           ,ProduceCOffsetType = @ProduceCOffsetType
           ,ProduceCOffsetX = @ProduceCOffsetX
           ,ProduceCOffsetY = @ProduceCOffsetY
           ,ProduceCDepth = @ProduceCDepth
           ,ProduceDOffsetType = @ProduceDOffsetType
           ,ProduceDOffsetX = @ProduceDOffsetX
           ,ProduceDOffsetY = @ProduceDOffsetY
           ,ProduceDDepth = @ProduceDDepth
           ,NeedProduceA = @NeedProduceA
           ,NeedProduceB = @NeedProduceB
           ,NeedProduceC = @NeedProduceC
           ,NeedProduceD = @NeedProduceD
           ,FactorySeriesMaterialID = @FactorySeriesMaterialID
           ,MaterialStructID = @MaterialStructID
where ProduceLockLapCodeID = @ProduceLockLapCodeID
";
				// As in Insert, the caller's args supplies the execution context. The method
				// neither checks nor returns how many rows changed.
				DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql , _updateParams, false);
			}
		}
		/// <summary>
		/// Removes the row whose key equals ProduceLockLapCodeID. If no such row exists, nothing is
		/// deleted and no error is raised by this method.
		/// </summary>
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID ProduceLockLapCodeID)
		{
			TSDbParameterCollection _updateParams = new TSDbParameterCollection();
			string strSql;
			if(true)
			{
				// The key is the only parameter, because the statement filters on it alone.
				_updateParams.Add(new TSDbParameter("ProduceLockLapCodeID", ProduceLockLapCodeID ));
			}
			if(true)
			{
				// The DELETE is limited by the key, so it affects at most one row. Any foreign-key
				// or trigger behaviour on the table is handled by the database, not here.
				strSql = @"
delete dbo.WPProduceLockLapCode where ProduceLockLapCodeID = @ProduceLockLapCodeID
";
				// Any database error, such as a constraint that blocks the delete, comes out of
				// this call to the caller.
				DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql , _updateParams, false);
			}
		}
	}
}
