using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPM
{
	public interface IDALApplicationDetail
	{
		/// <summary>A new line of a purchase application; its ID comes back through ApplicationDetialID.</summary>
		void Insert(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo, out CYSAREX.DWPUB.BLL.t_BigID ApplicationDetialID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, CYSAREX.DWPUB.BLL.t_Qty ApplyQty, CYSAREX.DWPUB.BLL.t_Qty SndApplyQty, CYSAREX.DWPUB.BLL.t_Float SndUOMRate);

		/// <summary>A purchase application's line: its item, attributes and quantities.</summary>
		void Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationDetialID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, CYSAREX.DWPUB.BLL.t_Qty ApplyQty, CYSAREX.DWPUB.BLL.t_Qty SndApplyQty, CYSAREX.DWPUB.BLL.t_Float SndUOMRate);

		/// <summary>One line of the application closed (IsLineClosed 1, with its reason) or reopened (0).</summary>
		void SetLineClosed(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo, CYSAREX.DWPUB.BLL.t_BigID ApplicationDetialID, CYSAREX.DWPUB.BLL.t_Bool IsLineClosed, CYSAREX.DWPUB.BLL.t_nDesc LineClosedReason);

		/// <summary>All lines of one purchase application.</summary>
		void DeleteByHeader(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ApplicationNo);
	}
}
