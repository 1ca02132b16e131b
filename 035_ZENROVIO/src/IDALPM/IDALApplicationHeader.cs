using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPM
{
	public interface IDALApplicationHeader
	{
		/// <summary>A new purchase application; its number comes back through ApplicationNo.</summary>
		void Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID ApplicationNo, CYSAREX.DWPUB.BLL.t_nDesc BillCoding, CYSAREX.DWPUB.BLL.t_Status ApplicationType, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_nDesc Description);

		/// <summary>The purchase application's record: its number, date and description.</summary>
		void Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo, CYSAREX.DWPUB.BLL.t_nDesc BillCoding, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_nDesc Description);

		void Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo);

		/// <summary>Approved is stored as 2 and unapproved as 0, as the purchase orders store it.</summary>
		void SetApproveStatus(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo, CYSAREX.DWPUB.BLL.t_Status ApproveStatus);

		void SetCompleted(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo, CYSAREX.DWPUB.BLL.t_Bool IsCompleted);

		void Cancel(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo);
	}
}
