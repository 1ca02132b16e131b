/*
 * Business-layer wrapper whose only operation, Update, forwards a field name and the
 * IsRefSNCustomer flag to a data-access object built in the constructor. OnGetSPTypeMethod maps
 * 1221901 to "Update" and any other code to an empty string.
 */
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
	// 程序代码类型
	public class BLLWPProgramCodeType : ZENROVIO.BLLCommon.BLLObjectBase
	{
		public ZENROVIO.IDALWP.IDALWPProgramCodeType mWPProgramCodeType;

		public BLLWPProgramCodeType() {
			if(true)
			{
				mWPProgramCodeType = (ZENROVIO.IDALWP.IDALWPProgramCodeType)DataOpeartion.CreateWPProgramCodeType();
			}
		}
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string sMethod = "";
			switch (iSPType)
			{
				case 1221901:
					sMethod = "Update"; 
					break;
			}
			return sMethod;
		}
		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args ,
			CYSAREX.DWPUB.BLL.t_Desc FieldName,
			CYSAREX.DWPUB.BLL.t_Bool IsRefSNCustomer)
		{
			this.mWPProgramCodeType.Update(args ,
				FieldName,
				IsRefSNCustomer);
		}


	}
}
