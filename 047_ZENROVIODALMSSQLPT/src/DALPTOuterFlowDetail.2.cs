/*
 * Rewrites every editable column of one PTOuterFlowDetail row, found by OuterFlowDetailID, with a
 * parameterised SQL update. It also stamps the row with the caller's login name and the server
 * clock.
 */
using DWPUB = CYSAREX.DWPUB;
using System;
using System.Data;
using ZENROVIO.DALProfile;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLPT
{
    partial class DALPTOuterFlowDetail
    {
		/// <summary>
		/// Overwrites all listed columns at once, so the caller must pass current values for fields
		/// it does not mean to change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PTOuterFlowDetail_Update(DALExecuteArgs args, DWPUB.BLL.t_BigID OuterFlowDetailID, DWPUB.BLL.t_BigID OuterFlowHeaderNo, DWPUB.BLL.t_BigID ItemNCodeID, DWPUB.BLL.t_ID UOMID, DWPUB.BLL.t_ID SndUOMID, DWPUB.BLL.t_Float SndUOMRate, DWPUB.BLL.t_Qty ItemAttrib1, DWPUB.BLL.t_Qty ItemAttrib2, DWPUB.BLL.t_Qty ItemAttrib3, DWPUB.BLL.t_nDesc ItemAttrib4, DWPUB.BLL.t_nDesc ItemAttrib5, DWPUB.BLL.t_nDesc ItemAttrib6, DWPUB.BLL.t_Bool IsLockRate, DWPUB.BLL.t_nDesc Description, DWPUB.BLL.t_ID DetailIndex, DWPUB.BLL.t_Qty PurchaseQty, DWPUB.BLL.t_Qty SndPurchaseQty, DWPUB.BLL.t_Qty SplitColorQty, DWPUB.BLL.t_Qty SndSplitColorQty)
		{
			// ChangedBy and ChangeTime are never taken from the arguments. ChangeTime uses
			// getdate(), so the time comes from the database server rather than the application.
			// If no row has the given OuterFlowDetailID, nothing is changed.
			string sqlCmd = @"
update dbo.PTOuterFlowDetail 
set OuterFlowHeaderNo=@OuterFlowHeaderNo,
    ItemNCodeID=@ItemNCodeID,
    UOMID=@UOMID,
    SndUOMID=@SndUOMID,
    SndUOMRate=@SndUOMRate,
    ItemAttrib1=@ItemAttrib1,
    ItemAttrib2=@ItemAttrib2,
    ItemAttrib3=@ItemAttrib3,
    ItemAttrib4=@ItemAttrib4,
    ItemAttrib5=@ItemAttrib5,
    ItemAttrib6=@ItemAttrib6,
    IsLockRate=@IsLockRate,
    Description=@Description,
    DetailIndex=@DetailIndex,
    PurchaseQty=@PurchaseQty,
    SndPurchaseQty=@SndPurchaseQty,
    SplitColorQty=@SplitColorQty,
    SndSplitColorQty=@SndSplitColorQty,
    ChangedBy=@LoginName,
    ChangeTime=getdate()
where OuterFlowDetailID=@OuterFlowDetailID";
			// Each parameter name must match an @name in sqlCmd exactly. A missing or misspelled
			// entry makes the statement fail when it runs.
			TSDbParameterCollection p = new TSDbParameterCollection();
			// Of all the parameters, only the key parameter is built with the extra true argument.
			p.Add(new TSDbParameter("OuterFlowDetailID", OuterFlowDetailID, true));
			p.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));
			p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			p.Add(new TSDbParameter("UOMID", UOMID));
			p.Add(new TSDbParameter("SndUOMID", SndUOMID));
			p.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
			p.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
			p.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
			p.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
			p.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
			p.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
			p.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			p.Add(new TSDbParameter("IsLockRate", IsLockRate));
			p.Add(new TSDbParameter("Description", Description));
			p.Add(new TSDbParameter("DetailIndex", DetailIndex));
			p.Add(new TSDbParameter("PurchaseQty", PurchaseQty));
			p.Add(new TSDbParameter("SndPurchaseQty", SndPurchaseQty));
			p.Add(new TSDbParameter("SplitColorQty", SplitColorQty));
			p.Add(new TSDbParameter("SndSplitColorQty", SndSplitColorQty));
			// LoginName comes from args rather than from a method argument. The explicit cast
			// throws if args.LoginName holds a non-string value.
			p.Add(new TSDbParameter("LoginName", new DWPUB.BLL.t_nUser((String)args.LoginName)));
			// The affected-row count is discarded, so a missed key is not reported to the caller.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, p, true);
		}
    }
}
