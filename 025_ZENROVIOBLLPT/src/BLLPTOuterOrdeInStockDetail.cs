/*
 * Business-layer wrapper for outer-order in-stock detail rows. The constructor gets a data-access
 * object from a factory, and the insert, update and delete methods pass their arguments to it
 * unchanged, with no checks at this layer. OnGetSPTypeMethod turns an operation-type code into the
 * name string of one of this class's methods. The field is set only in the constructor, so an
 * instance must be constructed before any data call.
 */
using System.Data.Common;
using DWPUB = CYSAREX.DWPUB;
using DataOpeartion = ZENROVIO.DALFactoryPT.DataOpeartion;
using SPType = CYSAREX.DWPUB.BLL.SPType;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryIM;



namespace ZENROVIO.BLLPT
{
	/// <summary>
	/// PT_OuterOrdeInStockDetail 业务层。
	/// </summary>

	public class BLLPTOuterOrdeInStockDetail : BLLObjectBase
	{
		/// <summary>
		/// Assigned once in the constructor and used by the insert, update and delete methods; it
		/// holds the object the factory returned, cast to this interface.
		/// </summary>
		private ZENROVIO.IDALPT.IDALPTOuterOrdeInStockDetail dalOuterOrdeInStockDetail;

		/// <summary>
		/// NoInlining keeps the method from being inlined at runtime; every method in this class
		/// carries the same attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override string OnGetSPTypeMethod(int iSPType)
		{
			// Starting from an empty string means any code the switch does not match returns "".
			string sTypeMethod="";
			// The case labels are SPType enum values cast to int, so callers pass the enum's
			// integer value.
			switch(iSPType)
			{
				// For example, SPType_Add yields "BLLPTOuterOrdeInStockDetail_Insert", the exact
				// name of the insert method below. Renaming that method means changing this string
				// as well.
				case (int)SPType.SPType_Add:
					sTypeMethod = "BLLPTOuterOrdeInStockDetail_Insert";
					break;
				case (int)SPType.SPType_Update:
					sTypeMethod = "BLLPTOuterOrdeInStockDetail_Update";
					break;
				case (int)SPType.SPType_Delete:
					sTypeMethod = "BLLPTOuterOrdeInStockDetail_Delete";
					break;
				case (int)SPType.SPType_UpdateQty:
					sTypeMethod = "BLLPTOuterOrdeInStockDetail_UpdateQty";
					break;
				// Any other code, such as an unknown value, gives the empty string rather than an
				// exception.
				default:
					sTypeMethod="";
					break;
			}
					return sTypeMethod;
		}


		/// <summary>
		/// 构造函数
		/// </summary>

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  BLLPTOuterOrdeInStockDetail()
		{
			// The factory returns a plain object.
			object o1 =  DataOpeartion.CreatePTOuterOrdeInStockDetail();
			// The cast throws InvalidCastException if the factory's object does not implement
			// IDALPTOuterOrdeInStockDetail, so construction fails early.
			dalOuterOrdeInStockDetail = (IDALPTOuterOrdeInStockDetail)o1;
		}
	
				//add
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void BLLPTOuterOrdeInStockDetail_Insert(
			DALProfile.DALExecuteArgs args,
            out DWPUB.BLL.t_BigID OuterOrdeInStockDetailID,
			DWPUB.BLL.t_BigID OuterOrderHeaderNo,
			DWPUB.BLL.t_BigID ItemNCodeID,
			DWPUB.BLL.t_ID UOMID,
			DWPUB.BLL.t_Qty OrderQty,
			DWPUB.BLL.t_ID SndUOMID,
			DWPUB.BLL.t_Float SndUOMRate,
			DWPUB.BLL.t_Qty SndOrderQty,
			DWPUB.BLL.t_Qty ItemAttrib1,
			DWPUB.BLL.t_Qty ItemAttrib2,
			DWPUB.BLL.t_Qty ItemAttrib3,
			DWPUB.BLL.t_nDesc ItemAttrib4,
			DWPUB.BLL.t_nDesc ItemAttrib5,
			DWPUB.BLL.t_nDesc ItemAttrib6,
			DWPUB.BLL.t_DTSmall CustomerRequireDate,
			DWPUB.BLL.t_nDesc Description,
			DWPUB.BLL.t_Bool IsLockRate,
			DWPUB.BLL.t_Qty CommonQty,
			DWPUB.BLL.t_BigID StockBillUOMID,
			DWPUB.BLL.t_Price MachiningPrice,
            DWPUB.BLL.t_Amount MachiningAmount,
			DWPUB.BLL.t_ID InputIndex,
			DWPUB.BLL.t_Status InputMode,
			DWPUB.BLL.t_nDesc ChildAItemColor,
			DWPUB.BLL.t_nDesc ChildBItemColor
			)
        {
            // This default is only a placeholder. The variable is passed on as the DAL call's own
            // out argument, so the caller receives whatever ID the DAL assigns.
            OuterOrdeInStockDetailID = default(DWPUB.BLL.t_BigID);
            // Arguments are forwarded in parameter order. The DAL signature must keep that same
            // order, because several adjacent parameters share a type and a swap would still
            // compile.
            dalOuterOrdeInStockDetail.DALPTOuterOrdeInStockDetail_Insert(args,
                out OuterOrdeInStockDetailID,
				OuterOrderHeaderNo,
				ItemNCodeID,
				UOMID,
				OrderQty,
				SndUOMID,
				SndUOMRate,
				SndOrderQty,
				ItemAttrib1,
				ItemAttrib2,
				ItemAttrib3,
				ItemAttrib4,
				ItemAttrib5,
				ItemAttrib6,
				CustomerRequireDate,
				Description,
				IsLockRate,
				CommonQty,
				StockBillUOMID,
				MachiningPrice,
                MachiningAmount,
				InputIndex,
				InputMode,
				ChildAItemColor,
				ChildBItemColor
				);
		}
		//modify
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void BLLPTOuterOrdeInStockDetail_Update(
			DALProfile.DALExecuteArgs args,
			DWPUB.BLL.t_BigID OuterOrdeInStockDetailID,
			DWPUB.BLL.t_BigID OuterOrderHeaderNo,
			DWPUB.BLL.t_BigID ItemNCodeID,
			DWPUB.BLL.t_ID UOMID,
			DWPUB.BLL.t_Qty OrderQty,
			DWPUB.BLL.t_ID SndUOMID,
			DWPUB.BLL.t_Float SndUOMRate,
			DWPUB.BLL.t_Qty SndOrderQty,
			DWPUB.BLL.t_Qty ItemAttrib1,
			DWPUB.BLL.t_Qty ItemAttrib2,
			DWPUB.BLL.t_Qty ItemAttrib3,
			DWPUB.BLL.t_nDesc ItemAttrib4,
			DWPUB.BLL.t_nDesc ItemAttrib5,
			DWPUB.BLL.t_nDesc ItemAttrib6,
			DWPUB.BLL.t_DTSmall CustomerRequireDate,
			DWPUB.BLL.t_nDesc Description,
			DWPUB.BLL.t_Bool IsLockRate,
			DWPUB.BLL.t_Qty CommonQty,
			DWPUB.BLL.t_BigID StockBillUOMID,
			DWPUB.BLL.t_Price MachiningPrice,
            DWPUB.BLL.t_Amount MachiningAmount,
			DWPUB.BLL.t_ID InputIndex,
			DWPUB.BLL.t_Status InputMode,
			DWPUB.BLL.t_nDesc ChildAItemColor,
			DWPUB.BLL.t_nDesc ChildBItemColor
			)
		{
			// Update sends the row ID together with every column value, so callers must supply all
			// fields, not only the changed ones.
			dalOuterOrdeInStockDetail.DALPTOuterOrdeInStockDetail_Update(args,
				OuterOrdeInStockDetailID,
				OuterOrderHeaderNo,
				ItemNCodeID,
				UOMID,
				OrderQty,
				SndUOMID,
				SndUOMRate,
				SndOrderQty,
				ItemAttrib1,
				ItemAttrib2,
				ItemAttrib3,
				ItemAttrib4,
				ItemAttrib5,
				ItemAttrib6,
				CustomerRequireDate,
				Description,
				IsLockRate,
				CommonQty,
				StockBillUOMID,
				MachiningPrice,
                MachiningAmount,
				InputIndex,
				InputMode,
				ChildAItemColor,
				ChildBItemColor
				);
		}
		//delete
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void BLLPTOuterOrdeInStockDetail_Delete(
			DALProfile.DALExecuteArgs args,
			DWPUB.BLL.t_BigID OuterOrdeInStockDetailID
			)
		{
			// Delete identifies the row by its ID alone.
			dalOuterOrdeInStockDetail.DALPTOuterOrdeInStockDetail_Delete(args,
				OuterOrdeInStockDetailID
				);
		}
	}
}
