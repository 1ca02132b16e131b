/*
 * Resolves numeric SPType codes to business-logic objects for requests raised through BLLHelper.
 * Constructing AssemblyStart subscribes GetBLLObject to BLLHelper.GetBLLObjectEvent. After that,
 * each raised request is passed to the handler with its event args. The handler writes a new
 * object of the matching type into e.BLLObject, and the caller reads it from there. Several
 * handlers can share the same event, and a request that one of them has already answered is left
 * untouched here.
 */
namespace ZENROVIO.BLLBD.Factory {
	using ZENROVIO.BLLCommon;
	using CYSAREX.DW.BLLBD;
	
	/// <summary>
	/// Holds no state of its own. Its only effect is the event subscription made by its
	/// constructor.
	/// </summary>
	public class AssemblyStart
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AssemblyStart ()
		{
			// The subscription goes through the type name, so it is not tied to this instance.
			// Each construction of AssemblyStart adds one more handler, and a request can then
			// reach GetBLLObject more than once. The null check in the handler keeps such repeats
			// from replacing an object that has already been built.
			BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler (GetBLLObject);
		}
		
		/// <summary>
		/// Answers a request by assigning e.BLLObject; it returns nothing. A code that no case
		/// lists leaves e.BLLObject as it was, so it stays null unless another handler fills it.
		/// </summary>
		void GetBLLObject (GetBLLObjectEventArgs e)
		{
			// Returns early for code 0 and for a request that is already answered. For example, if
			// an earlier handler has set e.BLLObject for code 30307, this one returns before the
			// switch and keeps that object.
			if (e.SPType == 0 || e.BLLObject != null) {
				return;
			}
			// Each match builds a fresh instance, so two requests with the same code get two
			// separate objects. Codes are matched exactly; there are no ranges.
			switch (e.SPType) {
				// BLLBDNCode is also produced by the 1001700 group further down, so both code
				// groups lead to the same type.
				case 30307:
					e.BLLObject = new BLLBDNCode ();
					break;
				case 37807:
				case 37810:
				case 37903:
					e.BLLObject = new BLLBDReportTemplate ();
					break;
				case 49903: case 49904:
					e.BLLObject = new BLLBDAccessory (); break;
				case 1102001: case 1102100: case 1102101:
					e.BLLObject = new BLLSLFactorySeries (); break;
				case 37901:
					e.BLLObject = new BLLBDReportTemplateSave ();
					break;
				case 37808:
				case 37809:
					e.BLLObject = new BLLBDReportTemplateField ();
					break;
				case 38400:
				case 38401:
				case 38402:
					e.BLLObject = new BLLBDBillCodingRuleHeader ();
					break;
				case 39401:
					e.BLLObject = new BLLBDBillCoding ();
					break;
				case 39402:
				case 39403:
				case 39500:
				case 39501:
				case 39502:
					e.BLLObject = new BLLBDBillCodingRule ();
					break;
				case 39607:
				case 39608:
				case 39609:
				case 39610:
				case 39611:
				case 39612:
					e.BLLObject = new BLLBDAccessoryOnly ();
					break;
				case 210730:
				case 210731:
				case 210732:
				case 210733:
					e.BLLObject = new BLLBDWebService ();
					break;
				case 254800:
				case 254801:
				case 254802:
				case 254803:
				case 254804:
				case 254805:
				case 254806:
				case 254807:
				case 254808:
					e.BLLObject = new BLLBDDataInputHeader ();
					break;
				case 254900:
				case 254901:
				case 254902:
				case 254903:
					e.BLLObject = new BLLBDDataInputValue ();
					break;
				case 1000300:
				case 1000301:
				case 1000302:
				case 1000303:
				case 1000304:
				case 1000305:
				case 1000309:
				case 1000310:
				case 1000312:
				case 1000315:
				case 1000316:
				case 1000317:
				case 1000318:
				case 1000319:
				case 1000320:
				case 1000321:
				case 1000322:
					e.BLLObject = new BLLBDNCodeTreeView ();
					break;
				// These codes lie inside the 1000300 to 1000322 run but map to BLLBDCustomer, not
				// BLLBDNCodeTreeView. The same type is also produced for 2008400 and 2008401.
				// Moving any single case label to another group changes which type that one code
				// receives.
				case 1000306:
				case 1000307:
				case 1000308:
				case 1000311:
				case 1000313:
				case 1000314:
				case 2008400:
				case 2008401:
					e.BLLObject = new BLLBDCustomer ();
					break;
				case 1001100:
				case 1001101:
				case 1001102:
					e.BLLObject = new BLLBDEmployee ();
					break;
				case 1001700:
				case 1001701:
				case 1001702:
				case 1001703:
				case 1001704:
				case 1001705:
				case 1001706:
				case 1001707:
				case 1001711:
				case 1001712:
				case 1001713:
				case 1001714:
					e.BLLObject = new BLLBDNCode ();
					break;
				// Codes 1001708 to 1001710 fall between NCode labels, yet they give
				// BLLBDNCodeClass, as do 1001720 and 1001721.
				case 1001708:
				case 1001709:
				case 1001710:
				case 1001720:
				case 1001721:
					e.BLLObject = new BLLBDNCodeClass ();
					break;
				case 1006200:
				case 1006201:
				case 1006202:
				case 1006203:
					e.BLLObject = new BLLInvoiceHistoryPrice ();
					break;
				case 1009700:
					e.BLLObject = new BLLSBSetting ();
					break;
				case 1009804:
				case 1009805:
				case 1009806:
					e.BLLObject = new BLLSMSSetting ();
					break;
				case 1009807:
				case 1009808:
					e.BLLObject = new BLLSMSMobileMsg ();
					break;
				case 1009809:
				case 1009810:
					e.BLLObject = new BLLBDMSChart ();
					break;
				case 1009900:
					e.BLLObject = new BLLBDBill ();
					break;
				case 1011000:
				case 1011001:
				case 1011002:
					e.BLLObject = new BLLBDGTFittings ();
					break;
				case 1014700:
				case 1014701:
				case 1014702:
				case 1014703:
					e.BLLObject = new BLLBDSupplier ();
					break;
				case 1017500:
				case 1017501:
				case 1017502:
					e.BLLObject = new BLLBDMSBossModuleSetting ();
					break;
				case 1017600:
				case 1017601:
				case 1017602:
					e.BLLObject = new BLLBDMSBossModuleReceiver ();
					break;
				case 1017700:
				case 1017701:
				case 1017702:
					e.BLLObject = new BLLBDReportType ();
					break;
				case 1017703:
				case 1017704:
				case 1017705:
				case 1017706:
				case 1017707:
				case 1017708:
				case 1017709:
				case 1017710:
					e.BLLObject = new BLLBDReportInfo ();
					break;
				case 1021600:
				case 1021601:
				case 1021602:
					e.BLLObject = new BLLBDItemLocation ();
					break;
				case 1027500:
				case 1027501:
				case 1027502:
					e.BLLObject = new BLLBDAuxiliary ();
					break;
				case 1103100:
				case 1103101:
				case 1103102:
					e.BLLObject = new BLLBDSupplierColor ();
					break;
				case 1103200:
				case 1103201:
				case 1103202:
				case 1103203:
				case 1103204:
					e.BLLObject = new BLLBDSupplierItem ();
					break;
				case 1106800:
				case 1106801:
				case 1106802:
					e.BLLObject = new BLLBDOutStockDriver ();
					break;
				case 1109300:
				case 1109301:
				case 1109302:
				case 1109303:
					e.BLLObject = new BLLBDExportFile ();
					break;
				case 1112500:
				case 1112501:
					e.BLLObject = new BLLBDUserUseQA ();
					break;
				case 1113201:
				case 1113202:
					e.BLLObject = new BLLBDUpdateFormulaFromServer ();
					break;
				case 2001200:
				case 2001201:
				case 2001202:
					e.BLLObject = new BLLBDFactory ();
					break;
				case 2001300:
				case 2001301:
				case 2001302:
					// This is the last mapping. Any code not listed in the switch skips every case
					// and ends with e.BLLObject still null.
					e.BLLObject = new BLLBDFormulaImport ();
					break;
			}
		}
	}
}
