/*
 * Reads and writes rows of dbo.RPOtherPaymentDetail. Each method builds a parameterized SQL text
 * command and runs it through DBHelper.ExecuteNonQuery, passing the caller's DALExecuteArgs along
 * unchanged. Insert hands back the new row's identity through an output parameter. Update and
 * Delete target one row by OtherPaymentDetailID, and DeleteByOtherPaymentNo removes every row that
 * shares a payment number. The methods keep no shared state, so they can be called in any order.
 */
#pragma warning disable 1591

namespace ZENROVIO.DALMSSQLRP
{
	using System.Data;
	using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;

	public class DALRPOtherPaymentDetail: ZENROVIO.IDALRP.IDALRPOtherPaymentDetail
	{
		/// <summary>
		/// 添加其他付款单明细
		/// </summary>
		public void Insert(DALExecuteArgs args, out t_BigID OtherPaymentDetailID, t_BigID OtherPaymentNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherPaymentQty, t_Price OtherPaymentPrice, t_Amount OtherPaymentAmount, t_nDesc Description, t_nDesc OtherPaymentName)
		{
			// An out parameter must be assigned before it is used; this default value is also the
			// initial value bound to the output parameter.
			OtherPaymentDetailID = default(t_BigID);
			TSDbParameterCollection parms = new TSDbParameterCollection();
			// scope_identity() returns the identity generated in this statement's scope, so
			// identities created by triggers on other tables do not leak into the result.
			string sql = @"
            insert into dbo.RPOtherPaymentDetail
                (OtherPaymentNo, NCodeItemID, UOM, OtherPaymentQty, OtherPaymentPrice, OtherPaymentAmount, Description, OtherPaymentName)
            values
                (@OtherPaymentNo, @NCodeItemID, @UOM, @OtherPaymentQty, @OtherPaymentPrice, @OtherPaymentAmount, @Description, @OtherPaymentName)
            
            set @OtherPaymentDetailID = scope_identity()
";

			// Unlike the other parameters, this one is added with a third argument of true, and
			// its value is read back after execution.
			parms.Add(new TSDbParameter("OtherPaymentDetailID", OtherPaymentDetailID, true));
			parms.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
			parms.Add(new TSDbParameter("UOM", UOM));
			parms.Add(new TSDbParameter("OtherPaymentQty", OtherPaymentQty));
			parms.Add(new TSDbParameter("OtherPaymentPrice", OtherPaymentPrice));
			parms.Add(new TSDbParameter("OtherPaymentAmount", OtherPaymentAmount));
			parms.Add(new TSDbParameter("Description", Description));
			parms.Add(new TSDbParameter("OtherPaymentName", OtherPaymentName));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
			// Copies the identity set by the SQL into the out value, converting it from the
			// parameter's object value to t_BigID.
			OtherPaymentDetailID.SetValueWithObject(parms["OtherPaymentDetailID"].Value);
		}

		/// <summary>
		/// 修改其他付款单明细
		/// </summary>
		public void Update(DALExecuteArgs args, t_BigID OtherPaymentDetailID, t_BigID OtherPaymentNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherPaymentQty, t_Price OtherPaymentPrice, t_Amount OtherPaymentAmount, t_nDesc Description, t_nDesc OtherPaymentName)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();
			// Every column is overwritten, so callers must pass all current values, not just the
			// changed ones; if no row matches the ID, the statement changes nothing and raises no
			// SQL error.
			string sql = @"
            update dbo.RPOtherPaymentDetail
            set OtherPaymentNo = @OtherPaymentNo,
                NCodeItemID = @NCodeItemID,
                UOM = @UOM,
                OtherPaymentQty = @OtherPaymentQty,
                OtherPaymentPrice = @OtherPaymentPrice,
                OtherPaymentAmount = @OtherPaymentAmount,
                Description = @Description,
                OtherPaymentName = @OtherPaymentName
            where OtherPaymentDetailID = @OtherPaymentDetailID
";

			parms.Add(new TSDbParameter("OtherPaymentDetailID", OtherPaymentDetailID));
			parms.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
			parms.Add(new TSDbParameter("UOM", UOM));
			parms.Add(new TSDbParameter("OtherPaymentQty", OtherPaymentQty));
			parms.Add(new TSDbParameter("OtherPaymentPrice", OtherPaymentPrice));
			parms.Add(new TSDbParameter("OtherPaymentAmount", OtherPaymentAmount));
			parms.Add(new TSDbParameter("Description", Description));
			parms.Add(new TSDbParameter("OtherPaymentName", OtherPaymentName));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
		}

		/// <summary>
		/// 删除其他付款单明细
		/// </summary>
		public void Delete(DALExecuteArgs args, t_BigID OtherPaymentDetailID)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();
			string sql = @"
            delete dbo.RPOtherPaymentDetail
            where OtherPaymentDetailID = @OtherPaymentDetailID
";

			parms.Add(new TSDbParameter("OtherPaymentDetailID", OtherPaymentDetailID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
		}

		/// <summary>
		/// 按付款单号删除其他付款单明细
		/// </summary>
		public void DeleteByOtherPaymentNo(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();
			// Clears all detail lines of one payment number in a single statement; a number with
			// no lines simply deletes zero rows.
			string sql = @"
            delete dbo.RPOtherPaymentDetail
            where OtherPaymentNo = @OtherPaymentNo
";

			parms.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, true);
		}
	}
}
