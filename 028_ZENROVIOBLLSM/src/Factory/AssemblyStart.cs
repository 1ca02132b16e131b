/*
 * Maps a numeric SPType code to a new business-object instance for the business layer. The
 * AssemblyStart constructor attaches GetBLLObject to the static BLLHelper.GetBLLObjectEvent.
 * Whoever raises that event passes a GetBLLObjectEventArgs, and the handler fills args.BLLObject
 * with an object chosen by the code. It leaves BLLObject alone when the code is zero, already
 * answered or not listed. An AssemblyStart must be constructed before raising the event can reach
 * this mapping.
 */
namespace ZENROVIO.BLLSM.Factory
{
    /// <summary>
    /// 程序集引导文件，用于程序程序集的初始化工作
    /// </summary>
    public class AssemblyStart
	{
		/// <summary>
		/// 构造方法
		/// </summary>
		public AssemblyStart()
		{
			// The event is static, so each further AssemblyStart instance adds one more
			// subscription; a repeat call then stops at the non-null check below without replacing
			// the object.
			ZENROVIO.BLLCommon.BLLHelper.GetBLLObjectEvent += new ZENROVIO.BLLCommon.GetBLLObjectEventHandler(GetBLLObject);
		}
		/// <summary>
		/// 用于实例化业务对象
		/// </summary>
		private void GetBLLObject(ZENROVIO.BLLCommon.GetBLLObjectEventArgs args)
        {
			int spType = args.SPType;
			// Zero is treated as no request and returns before the switch.
			if (spType == 0)
			{
				return;
			}
			// Another subscriber may already have answered, and an object already set is never
			// replaced, so whichever handler assigns first decides the result.
			if (args.BLLObject != null)
			{
				return;
			}
			// There is no default case, so a code listed in no case leaves BLLObject null for the
			// caller. Every matched case builds a fresh instance, so two requests never get the
			// same object.
			switch(spType)
			{
				case 126100:
				case 126101:
				case 126102:
				// Codes are grouped by target type, not by numeric range: 1026603 lands here with
				// BLLCMProgramSetting, while 1026600 to 1026602 map to
				// BLLSMReceiveAmountDetailSourceDetail further down.
				case 1026603:
				case 1026604:
				case 1026608:
					args.BLLObject= new BLLCMProgramSetting();//业务参数设置
					break;

				case 255200:
				case 255201:
				case 255202:
				case 1026606:
				case 1026607:
				case 1026609:
					args.BLLObject= new BLLCMProductionAddPriceConfig();//生产方式调价配置
					break;

				case 255300:
				case 255301:
				case 255302:
				case 255303:
				case 255304:
					args.BLLObject= new BLLCMProgramPriceHeader();//程式价目表
					break;

				case 255400:
				case 255401:
				case 255402:
					args.BLLObject= new BLLCMProgramPriceDetail();//程式价目表明细
					break;

				case 1000000:
				case 1000001:
				case 1000002:
				case 1000003:
				case 1000004:
				case 1000005:
				case 1000006:
				case 1000007:
				case 1000008:
				case 1000009:
				case 1000010:
				case 1000011:
				case 1000012:
				case 1000013:
				case 1000014:
				case 1000015:
				case 1000016:
				case 1000017:
				case 1000018:
				case 1000019:
				case 1000020:
				case 1000021:
				case 1000022:
				case 1000023:
				case 1000024:
				case 1000025:
				case 1000026:
				case 1000027:
				case 1000028:
				case 1000029:
				case 1000030:
				case 1000031:
				case 1000032:
				case 1000033:
				case 1000034:
				case 1000035:
				case 1000036:
				case 1000037:
				case 1000038:
				case 1000039:
				// 1000500 sits outside the 1000000–1000039 run but still yields
				// BLLSMInvoiceHeader: spType 1000500 passes both guards, matches here and gets a
				// new BLLSMInvoiceHeader.
				case 1000500:
					args.BLLObject= new BLLSMInvoiceHeader();//出货单
					break;

				case 1000104:
				case 1000105:
				case 1000106:
				case 1000107:
				case 1000108:
				case 1000109:
				case 1000110:
				case 1000111:
				case 1000112:
				case 1000113:
				case 1000114:
				case 1000115:
				case 1000116:
				case 1000117:
				case 1000118:
				case 1000119:
				// The run jumps from 1000119 to 1000130, so 1000120 to 1000129 match no case and
				// leave BLLObject null.
				case 1000130:
				case 1000131:
				case 1000132:
				case 1000133:
				case 1000134:
				case 1000135:
				case 1000136:
				case 1000137:
				case 1000138:
				case 1000139:
				case 1000140:
				case 1000141:
				case 1000142:
				case 1000143:
				case 1000144:
				case 1000145:
				case 1000146:
				case 1000147:
				case 1000148:
				case 1000149:
				case 1000150:
				case 1000600:
				case 1000601:
				case 1000602:
				case 1000700:
				case 1000900:
					args.BLLObject= new BLLSMInvoiceDetail();//出货单明细
					break;

				case 1000180:
				case 1000181:
				case 1000182:
				case 1000183:
				case 1000184:
				case 1000185:
				case 1000186:
					args.BLLObject= new BLLSMInvoiceDetailEX();
					break;

				case 1001001:
				case 1001002:
				case 1001003:
				case 1001004:
				case 1001005:
				case 1001006:
					args.BLLObject= new BLLSMReceiveAmount();//出货单对账
					break;

				case 1002600:
				case 1002601:
				case 1002602:
				case 1002603:
					args.BLLObject= new BLLSMReceiveAmountDetail();//对账单明细
					break;

				case 1009901:
				case 1009902:
				case 1009903:
				case 1009904:
				case 1009905:
				case 1009906:
				case 1009907:
				case 1009908:
				case 1009909:
				case 1009920:
				case 1009921:
					args.BLLObject= new BLLSMModifyBillHeader();//单据修正
					break;

				// These codes fall in the gap between 1009909 and 1009920 of the previous group,
				// so neighbouring codes build different types.
				case 1009910:
				case 1009911:
				case 1009912:
					args.BLLObject= new BLLSMInvoiceDetailHistory();
					break;

				case 1010100:
				case 1010101:
					args.BLLObject= new BLLSMModifyBillDetail();//单据修正明细
					break;

				case 1011800:
				case 1011801:
				case 1011802:
				case 1011803:
				case 1011804:
				case 1011805:
				case 1011806:
					args.BLLObject= new BLLSMInvoiceDetailSN();
					break;

				case 1022200:
				case 1022201:
				case 1022202:
				case 1022203:
				case 1022204:
				case 1022205:
				case 1022206:
				case 1022207:
				case 1022208:
				case 1022209:
					args.BLLObject= new BLLSMInvoiceOutStockHeader();//需求单
					break;

				case 1022300:
				case 1022301:
				case 1022302:
				case 1022303:
					args.BLLObject= new BLLSMInvoiceOutStockDetail();//需求单明细
					break;

				case 1024700:
				case 1024701:
					args.BLLObject= new BLLSMPrintReportStatus();//出货单打印状态
					break;

				case 1026200:
				case 1026201:
					args.BLLObject= new BLLSMInvoiceDetailWindowFrame();
					break;

				case 1026600:
				case 1026601:
				case 1026602:
					args.BLLObject= new BLLSMReceiveAmountDetailSourceDetail();//对账单出货单明细
					break;

				case 1107100:
				case 1107101:
				case 1107102:
				case 1107103:
					args.BLLObject= new BLLSMInvoiceAdjustPriceItem();//单据调价设置
					break;

				case 1107500:
				case 1107501:
				case 1107502:
					args.BLLObject= new BLLSMInvoiceHeader4CLable();//C-lable标签
					break;

				case 2002200:
				case 2002201:
				case 2002202:
				case 2002203:
				case 2002204:
				case 2002205:
				case 2002206:
				case 2002207:
				case 2002208:
				case 2002209:
				case 2002210:
				case 2002211:
				case 2002212:
				case 2002213:
				case 2002214:
				case 2002215:
				case 2002216:
					args.BLLObject= new BLLSMInvoiceMaterialHeader();//交货单
					break;

				case 2002300:
				case 2002301:
				case 2002302:
					args.BLLObject= new BLLSMInvoiceMaterialDetail();//交货单明细
					break;
			}
        }
	}
}
