/*
 * Stores long invoice description text through the IDALSBLongSetting data object. Call code 6700
 * maps to SetInvoiceDescriptionLong, which always updates the setting named
 * "InvoiceDescriptionLong", so callers supply only the text.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSBBase
{
	public class BLLSBLongSetting : BLLObjectBase
	{
		public IDALSBLongSetting mSBLongSetting;

		public BLLSBLongSetting()
		{
			Init();
			mSBLongSetting = (IDALSBLongSetting)DataOpeartion.CreateSBLongSetting();
		}

		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string result = "";
			switch (iSPType)
			{
			case 6700:
				result = "SetInvoiceDescriptionLong";
				break;
			}
			return result;
		}

		public void SetInvoiceDescriptionLong(DALExecuteArgs args, t_nText LongSettingFieldValue)
		{
			mSBLongSetting.Update(args, new t_nDesc("InvoiceDescriptionLong"), LongSettingFieldValue);
		}
	}
}
