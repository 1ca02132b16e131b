/*
 * Declares that the class implements IDALPTOuterFlowDetail, and holds its constructor.
 */
using ZENROVIO.DALProfile;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    /// 数据访问层
    /// </summary>
    public partial class DALPTOuterFlowDetail: ZENROVIO.IDALPT.IDALPTOuterFlowDetail
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DALPTOuterFlowDetail()
		{
			setLMSDBProName(this);
		}
    }
}
