using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
	/// <summary>
	/// DALBD_Area Class.
	/// 
	/// This class was designed and implemented to achieve your area.   
	/// The interface DALBD_Area encapsulates your operation of area for this table.
	/// 
	/// All methods postpose one parameter argsAttribute argument(transaction status) except exchange constraint methods.
	/// If you want support transaction's SQL execution in your program, you can use the methods.
	/// In details, the parameter type is DALExecuteArgs.
	/// </summary>
	public interface IDALBDArea
	{
		/// <summary>
		///  This method used to get data record or more in datatable TB_Area by condition.
		/// </summary>
		/// <param name="args">the DALExecuteArgs use for transaction's SQL if it is necessary.</param>
		/// <param name="AreaID">AreaID.</param>
		DataTable GetArea( DALExecuteArgs args,t_BigID AreaID);
	}
}
