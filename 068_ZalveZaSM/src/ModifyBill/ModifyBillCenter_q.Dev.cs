using System;

namespace ZalveZa.SM.ModifyBill
{
	public partial class ModifyBillCenter_q : ZalveZa.UIBase_Perm.UIQueryPerm
	{
		// 对应 CBO 关联的 Prs
		protected override Type PresentationQueryType => typeof(ZalveZa.SM.Presentation.ModifyBillCenter_Query);

		// 对应 CBO 关联的 Result
		protected override Type AdapterResultType => typeof(ZalveZa.SM.Adapter.ModifyBillCenter_Result);
	}
}
