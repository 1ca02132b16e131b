/*
 * Adds one PTOuterFlowDetail row from the given field values with a parameterised insert. It
 * records the caller's login name and the server time as the change stamp, and does the same
 * parameter setup as the update.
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
		/// Returns nothing, so a caller that needs the new row's key must read it back separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PTOuterFlowDetail_Insert(DALExecuteArgs args, DWPUB.BLL.t_BigID OuterFlowHeaderNo, DWPUB.BLL.t_BigID ItemNCodeID, DWPUB.BLL.t_ID UOMID, DWPUB.BLL.t_ID SndUOMID, DWPUB.BLL.t_Float SndUOMRate, DWPUB.BLL.t_Qty ItemAttrib1, DWPUB.BLL.t_Qty ItemAttrib2, DWPUB.BLL.t_Qty ItemAttrib3, DWPUB.BLL.t_nDesc ItemAttrib4, DWPUB.BLL.t_nDesc ItemAttrib5, DWPUB.BLL.t_nDesc ItemAttrib6, DWPUB.BLL.t_Bool IsLockRate, DWPUB.BLL.t_nDesc Description, DWPUB.BLL.t_ID DetailIndex, DWPUB.BLL.t_Qty PurchaseQty, DWPUB.BLL.t_Qty SndPurchaseQty, DWPUB.BLL.t_Qty SplitColorQty, DWPUB.BLL.t_Qty SndSplitColorQty)
		{
			// OuterFlowDetailID is absent from the column list. The column order in the insert
			// must line up one-to-one with the values list, and the last two entries are filled
			// from @LoginName and getdate().
			string sqlCmd = @"
insert dbo.PTOuterFlowDetail
    (OuterFlowHeaderNo,ItemNCodeID,UOMID,SndUOMID,SndUOMRate,
    ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6,
    IsLockRate,Description,DetailIndex,PurchaseQty,SndPurchaseQty,SplitColorQty,SndSplitColorQty,ChangedBy, ChangeTime)
values
    (@OuterFlowHeaderNo,@ItemNCodeID,@UOMID,@SndUOMID,@SndUOMRate,
    @ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6,
    @IsLockRate,@Description,@DetailIndex,@PurchaseQty,@SndPurchaseQty,@SplitColorQty,@SndSplitColorQty,@LoginName, getdate()
)
";
			// All parameters here are built with the two-argument constructor, unlike the key
			// parameter in the update.
			TSDbParameterCollection p = new TSDbParameterCollection();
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
			// Casting args.LoginName to String throws if it holds another type. The resulting
			// value becomes ChangedBy on the new row.
			p.Add(new TSDbParameter("LoginName", new DWPUB.BLL.t_nUser((String)args.LoginName)));
			// The same execution call is used by the update and both deletes, with identical
			// command type and trailing flag.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, p, true);
		}

    }
}
