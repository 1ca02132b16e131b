/*
 * Maps numeric procedure-type codes to update method names, then applies factory product settings
 * row by row through one data-access object made in the constructor. For each table row, each
 * update method trims the setting name and makes one data-access update call.
 */
using System;
using System.Security.Principal;
using System.Data; using System.Diagnostics; using ZENROVIO.DALProfile; 
using ZENROVIO.BLLCommon;using ZENROVIO.Base;using ZENROVIO.DBWork;using ZENROVIO.DALFactoryWP;
	using CYSAREX.DWPUB.BLL; 
namespace ZENROVIO.BLLWP
{
	public class BLLWPFactoryProductSetting : ZENROVIO.BLLCommon.BLLObjectBase
 	{
		private ZENROVIO.IDALWP.IDALWPFactoryProductSetting idalObj  ;
		public BLLWPFactoryProductSetting()
		{
			//工厂数据库选择类
			idalObj = DataOpeartion.CreateWPFactoryProductSetting();
		}
		
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strMethodName = "";
			// Code 1234900 gives the text update, 1234910 the image update, and any other code
			// gives an empty name.
			switch( iSPType )
			{
			   case 1234900://修改资料 
			    strMethodName = "WPFactoryProductSetting_Update";
			     break;
			   case 1234910://修改资料 
			    strMethodName = "WPFactoryProductSettingImage_Update";
			     break;
			   default:
			     strMethodName = "";
			     break;
			}
			return strMethodName;
		}
			
		public void WPFactoryProductSetting_Update(DALExecuteArgs args , t_Table DTProductSetting )
		{
			string strNO = "";
			string strValue = "";
			// An empty table makes no data-access calls. TrimEnd drops only trailing spaces, and a
			// DBNull cell becomes an empty string.
			foreach (DataRow wpProductSetting in DTProductSetting.Value.Rows)
			{
				strNO = wpProductSetting["ProductSettingName"].ToString().TrimEnd();
				strValue = wpProductSetting["ProductSettingValue"].ToString().TrimEnd();
				idalObj.WPFactoryProductSetting_Update( args ,new t_nDesc(strNO), new t_nDesc(strValue));
			}
		}	
		
		public void WPFactoryProductSettingImage_Update(DALExecuteArgs args , t_Table DTProductSetting )
		{
			string strNO = "";
			byte[] bytValue = null;
			foreach (DataRow wpProductSetting in DTProductSetting.Value.Rows)
			{
				strNO = wpProductSetting["ProductSettingName"].ToString().TrimEnd();
				// A DBNull or non-byte cell yields null through the as cast, and that null is
				// passed on as the image.
				bytValue = wpProductSetting["ProductSettingImage"] as byte[];
				idalObj.WPFactoryProductSettingImage_Update(args ,new t_nDesc(strNO), new t_Image(bytValue));
			}
		}
			
	}
}
