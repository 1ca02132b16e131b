namespace ZalveZa.SM.SNForm
{
	public partial class SNCode_q : ZalveZa.UIBase.UIQuery
	{
	}
}
