/*
 * Carries the same button-initialization inputs as IAdapterButtonInitArgs, plus a public
 * ButtonOperationCode field. The constructor forwards every parameter unchanged to the base
 * constructor and sets nothing of its own.
 */
using System.Windows.Forms;
using System.Resources;
using FastReport.DevComponents.DotNetBar;
using CYSAREX.Base;
using ZalveZa;
using ZalveZa.Styles;
using CYSAREX.PM.Perm;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
	public class IAdapterButtonInitArgsPerm:IAdapterButtonInitArgs
	{
		/// <summary>
		/// The constructor never assigns this, so it stays null until a caller sets it.
		/// </summary>
		public string ButtonOperationCode;

		/// <summary>
		/// Arguments are passed to the base positionally, so this parameter list must keep the base
		/// constructor's order.
		/// </summary>
		public IAdapterButtonInitArgsPerm(int bizObjID, object presentation, System.Data.DataTable dtBtnConfig, System.Data.DataView dvBillRelation,
			System.Data.DataView dvBillFlowStep, bool bForQueryHeader, bool bHasChildBizObj, string strPageStatus, bool bIsPromptMode, ZalveZa.BaseType.StringDict pageParms,
			System.Data.DataTable dtReportTemplate,
			int iUserCurrentApproveStep, int iUserCurrentUnApproveStep, bool bBillApproveInUse, int iBillApproveStepCount, System.Collections.Generic.List<int> lstUserApproveStepSettiing)
			: base(bizObjID, presentation, dtBtnConfig, dvBillRelation, dvBillFlowStep, bForQueryHeader, bHasChildBizObj, strPageStatus, bIsPromptMode, pageParms,
				dtReportTemplate, iUserCurrentApproveStep, iUserCurrentUnApproveStep, bBillApproveInUse, iBillApproveStepCount, lstUserApproveStepSettiing) { }
	}
}
