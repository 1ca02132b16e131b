using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
	/// <summary>
	/// DALBD_AccessoryOnly Class.
	/// 
	/// This class was designed and implemented to achieve your accessory managment.   
	/// The interface DALBD_AccessoryOnly encapsulates your operation of accessory for this table.
	/// 
	/// All methods postpose one parameter argsAttribute argument(transaction status) except exchange constraint methods.
	/// If you want support transaction's SQL execution in your program, you can use the methods.
	/// In details, the parameter type is DALExecuteArgs.
	/// </summary>
	public interface IDALBDAccessoryOnly
	{
		/// <summary>
		///  This method used to delete one record or more in datatable TB_AccessoryOnly by extend condition.
		/// </summary>
		/// <param name="args">the DALExecuteArgs use for transaction's SQL if it is necessary.</param>
		/// <param name="AccessoryID">the condtion.</param>
		void BDAccessoryOnly_DeleteExt( DALExecuteArgs args,t_BigID AccessoryID);

            /// <summary>
            ///  This method used to add one record or more to datatable TB_AccessoryOnly.
            /// </summary>
            /// <param name="args">the DALExecuteArgs use for transaction's SQL if it is necessary.</param>
            /// <param name="AccessoryID">out AccessoryID.</param>
            /// <param name="AccessoryBillID">AccessoryBillID.</param>
            /// <param name="AccessorySourceType">AccessorySourceType.</param>
            /// <param name="AccessoryDesc">AccessoryDesc.</param>
            /// <param name="AccessoryFileName">AccessoryFileName.</param>
            /// <param name="AccessoryFileSize">AccessoryFileSize.</param>
            /// <param name="AccessoryData">AccessoryData.</param>
            /// <param name="AccessorySuffixName">AccessorySuffixName.</param>
		void BDAccessoryOnly_Insert( DALExecuteArgs args,out t_BigID AccessoryID,t_BigID AccessoryBillID,t_Status AccessorySourceType,t_Desc AccessoryDesc,t_nLongDesc AccessoryFileName,t_ID AccessoryFileSize,t_Image AccessoryData,t_Desc AccessorySuffixName);

            /// <summary>
            ///  This method used to update one record or more in datatable TB_AccessoryOnly.
            /// </summary>
            /// <param name="args">the DALExecuteArgs use for transaction's SQL if it is necessary.</param>
            /// <param name="AccessoryID">ref AccessoryID.</param>
            /// <param name="AccessoryBillID">AccessoryBillID.</param>
            /// <param name="AccessorySourceType">AccessorySourceType.</param>
            /// <param name="AccessoryDesc">AccessoryDesc.</param>
            /// <param name="AccessoryFileName">AccessoryFileName.</param>
            /// <param name="AccessoryFileSize">AccessoryFileSize.</param>
            /// <param name="AccessoryData">AccessoryData.</param>
		void BDAccessoryOnly_Update( DALExecuteArgs args,ref t_BigID AccessoryID,t_BigID AccessoryBillID,t_Status AccessorySourceType,t_Desc AccessoryDesc,t_nLongDesc AccessoryFileName,t_ID AccessoryFileSize,t_Image AccessoryData);

            /// <summary>
            ///  This method used to get data record or more in datatable TB_AccessoryOnly by condition.
            /// </summary>
            /// <param name="args">the DALExecuteArgs use for transaction's SQL if it is necessary.</param>
            /// <param name="AccessoryID">AccessoryID.</param>
		DataTable BDAccessoryOnly_GetData( DALExecuteArgs args,t_BigID AccessoryID);

		/// <summary>
		/// Like the other members, this takes DALExecuteArgs first, so it can run inside the
		/// caller's transaction. The record is identified only by AccessoryID.
		/// </summary>
		void BDAccessoryOnly_ApproveExt( DALExecuteArgs args,t_BigID AccessoryID);

		/// <summary>
		/// This mirrors BDAccessoryOnly_ApproveExt with the same parameters, so an approve and its
		/// undo can be run within one DALExecuteArgs.
		/// </summary>
		void BDAccessoryOnly_UnApproveExt( DALExecuteArgs args,t_BigID AccessoryID);

		/// <summary>
		/// This takes only the record key and returns nothing. Whatever name it produces has to be
		/// read back, for example through BDAccessoryOnly_GetData.
		/// </summary>
		void BDAccessoryOnly_GenRandomName( DALExecuteArgs args,t_BigID AccessoryID);
	}
}
