using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{
	public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
	{
	}
}
