using ZalveZa.BaseType;
using ZalveZa.IUI;

namespace ZalveZa.SM.Factory
{
	/// <summary>
	/// Maps numeric page codes to the screens of this module; the codes in use fall between 30001
	/// and 30103.
	/// </summary>
	internal class PageFactory
	{
		/// <summary>
		/// Keeps the JIT from inlining this handler into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void OnGetPage(object e)
		{
			// Another handler on the same event may already have built a page. Returning here
			// leaves that result in place, so whichever handler answers first wins, and this one
			// never overwrites it.
			if(((GetPageEventArgs)e).PageResult!=null)
			{
				return;
			}
			// The code is read once and switched on. Every branch returns straight away, so at
			// most one screen is created per request.
			int pageType=((GetPageEventArgs)e).PageType;
			switch(pageType)
			{
				// Most branches pass PageParams through as a StringDict. A params object of any
				// other non-null type makes the cast throw before the screen is built.
				case 30001:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeaderDoor_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30002:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceDetailDoor_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30003:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Retrun_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30004:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Subscription_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30005:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Print_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30006:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4InStock_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30007:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Gathering_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30008:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4OutStock_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30009:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceReceiveAmount_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30010:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.frmEditItem((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30011:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.BDParmGroup((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30012:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.BDParmGoupDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30013:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.BDDoorParmGoup_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30014:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.BDParmDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30015:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceReceiveAmount_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30016:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.Fax.FCInvoiceSendFax_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30017:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4AllBill_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30018:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceMeterialListFast_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30019:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SetMobileNoAndSendSMS_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30020:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Alarm_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				// Code 30021, like 30059-30062, 30069, 30071 and 30076-30099, has a case but
				// produces nothing. PageResult stays null for these, which lets any other
				// subscriber to the event supply the page.
				case 30021:
				{
					return;
				}
				case 30022:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.ItemListWithTree_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30023:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.ModifyBill.ModifyBillCenter_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30024:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceReceiveAdvance_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30025:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceAdvanceReceive_d((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30026:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMSalesOrderDetailChildItem_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30027:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4WorkProcess_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30028:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				// This screen and the ones for 30041, 30054 and 30063 are built without arguments,
				// so PageParams is ignored for those codes and never cast.
				case 30029:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.BDMaterialConfig();
					return;
				}
				case 30030:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.BDMaterialDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30031:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.BDGlassDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30032:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.BDPartsDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30033:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.BDBoardDetail_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30034:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.InStock.InStockFromHeader((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30035:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4ManagerApprove_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30036:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4PriceApprove_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30037:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceDetail4OutStock_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30038:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4PrintHeaderNo_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30039:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4OutStockRecord_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30040:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4OutStockEntirety_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30041:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.GTCalculate.GTCalculateSetting_q();
					return;
				}
#if SM_PAGES_PENDING
				case 30042:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.frmEditBorderItem((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30043:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.frmFormulaMultiEdit((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30044:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceRefund_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30045:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4PMCManager_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30046:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.MMItemBaseColorPrice_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30047:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.frmAddNewItemNCodeName((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30048:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMSalesOrderDetailGlassItem_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30049:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.AdjustPriceProject.AdjustPriceProjectManager((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30050:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.MMItemCompany_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30051:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Simple_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30052:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4Recycle_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30053:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMSalesOrderDetailComWindowItem_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
#if SM_PAGES_PENDING
				case 30054:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.BDUploadExcel();
					return;
				}
#endif
				case 30055:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceMeterialList4Replenish_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30056:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialConfig.IMSafeStockQtyGen_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30057:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMItemParmSetting((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#if SM_PAGES_PENDING
				case 30058:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMSalesOrderDetailGlassItemWP_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
#endif
				case 30059:
				{
					return;
				}
				case 30060:
				{
					return;
				}
				case 30061:
				{
					return;
				}
				case 30062:
				{
					return;
				}
#if SM_PAGES_PENDING
				case 30063:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.CMMaterialConfig();
					return;
				}
#endif
				case 30064:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceReceiveAmountNew_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30065:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4WebOrder_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30066:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.BDGlassBOMDoorHeader_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30067:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.BDEditBOMHeaderParmForbiddenToNetOrder_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30068:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialSell.SMInvoiceMaterialHeader_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30069:
				{
					return;
				}
				case 30070:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceMaterialPlanOutStock_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30071:
				{
					return;
				}
				case 30072:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialSell.SMInvoiceMaterial4AllBill_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30073:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialSell.SMInvoiceMaterialDetail_b((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30074:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.MaterialSell.SMInvoiceMaterialGathering_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30075:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceMaterialInStock_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30076:
				{
					return;
				}
				case 30077:
				{
					return;
				}
				case 30078:
				{
					return;
				}
				case 30079:
				{
					return;
				}
				case 30080:
				{
					return;
				}
				case 30081:
				{
					return;
				}
				case 30082:
				{
					return;
				}
				case 30083:
				{
					return;
				}
				case 30084:
				{
					return;
				}
				case 30085:
				{
					return;
				}
				case 30086:
				{
					return;
				}
				case 30087:
				{
					return;
				}
				case 30088:
				{
					return;
				}
				case 30089:
				{
					return;
				}
				case 30090:
				{
					return;
				}
				case 30091:
				{
					return;
				}
				case 30092:
				{
					return;
				}
				case 30093:
				{
					return;
				}
				case 30094:
				{
					return;
				}
				case 30095:
				{
					return;
				}
				case 30096:
				{
					return;
				}
				case 30097:
				{
					return;
				}
				case 30098:
				{
					return;
				}
				case 30099:
				{
					return;
				}
				case 30100:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4OutStockFact_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30101:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMProcessStatistics_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30102:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceReceiveAmountFast_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				case 30103:
				{
					((GetPageEventArgs)e).PageResult=new ZalveZa.SM.SMInvoiceHeader4ProductStock_q((StringDict)((GetPageEventArgs)e).PageParams);
					return;
				}
				// Codes not listed here also leave PageResult null, so a request for an unknown
				// code yields no page from this module rather than an error.
				default:
				{
					return;
				}
			}
		}
	}
}
