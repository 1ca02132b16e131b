/*
 * Binds a grid of bill coding rule settings to AdapterResultGrid; the constructor only passes the
 * grid to the base class.
 */
using ZalveZa.Adapter;
using ZalveZa.PageCommon;

namespace ZalveZa.BD.Adapter {
    /// <summary>
    /// 表的单据编码规则的表的展示适配器。
    /// </summary>
	public class BDBillCodingRuleSetting_Result:AdapterResultGrid {
	    public BDBillCodingRuleSetting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
	        : base(dataGrid)
	    {
	    }

    }
}
