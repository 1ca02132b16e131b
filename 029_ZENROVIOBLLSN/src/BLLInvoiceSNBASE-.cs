/*
 * Business logic for serial-number barcodes on invoice details. The constructor resolves the DAL
 * and BLL collaborators through GetDAL and GetBLL, and OnGetSPTypeMethod maps numeric SPType codes
 * to method names. VerifySNQty checks a detail before generation and reports problems through out
 * messages. InsertSNCode reads the detail row, works out per-piece counts and per-category limits,
 * then hands a populated SNGenerationContext to a transactional call. CreateSNCode2 builds a
 * date-prefixed code with a weighted check digit.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSN;
using ZENROVIO.IDALSN;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSN
{
	public partial class BLLInvoiceSN : BLLObjectBase, ZENROVIO.IBLLSN.IBLLInvoiceSN
	{
		public ZENROVIO.IDALSN.IDALInvoiceSN mInvoiceSN;
		public ZENROVIO.IBLLSM.IBLLSMInvoiceHeader mBLLSMInvoiceHeader;
		public ZENROVIO.IBLLSM.IBLLSMInvoiceDetail mBLLSMInvoiceDetail;
		public ZENROVIO.IBLLSBBase.IBLLAutoFlesh mBLLAutoFlesh;
		/// <summary>
		/// Loads the SNTable that InsertSNCode passes to the generation context.
		/// </summary>
		private ZENROVIO.IDALSM.IDALSMInvoiceDetailWPSubject4SN invoiceDetailSubject4Dal;

		/// <summary>
		/// Resolves every collaborator up front so later methods can use the fields directly.
		/// </summary>
		public BLLInvoiceSN()
		{
			this.mInvoiceSN = 
			(ZENROVIO.IDALSN.IDALInvoiceSN)this.GetDAL(DALType.DALTypingIDALInvoiceSN);
			this.mBLLSMInvoiceHeader = 
			(ZENROVIO.IBLLSM.IBLLSMInvoiceHeader)this.GetBLL(ZalveZa.BLLTypingIBLLSMInvoiceHeader); 
			 this.mBLLSMInvoiceDetail = 
			(ZENROVIO.IBLLSM.IBLLSMInvoiceDetail)this.GetBLL(ZalveZa.BLLTypingIBLLSMInvoiceDetail); 
			 this.mBLLAutoFlesh = 
			(ZENROVIO.IBLLSBBase.IBLLAutoFlesh)this.GetBLL(ZalveZa.BLLTypingIBLLAutoFleshSBBase); 
			this.invoiceDetailSubject4Dal = (IDALSMInvoiceDetailWPSubject4SN)this.GetDAL(DALType.DALTypingIDALSMInvoiceDetailWPSubject4SN); 
		}

		/// <summary>
		/// Returns an empty string for any SPType not listed here. Several mapped names differ from
		/// their enum names, for example TypingBLLSNOutStockBySNCode maps to "SNOutStockAffirm".
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string sMethodName="";

			switch(iSPType)
			{
				case(int)SPType.TypingBLLDeleteSNCode:
					sMethodName = "DeleteSNCode";
					break;
				case(int)SPType.TypingBLLDeleteSNCodeByInvoiceDetailID:
					sMethodName = "DeleteSNCodeByInvoiceDetailID";
					break;
				case(int)SPType.TypingBLLSNCEUpdateUpdatePrintCount:
					sMethodName = "BLLSNCEUpdateUpdatePrintCount";
					break;
				case(int)SPType.TypingBLLSNGetConfigReportName:
					sMethodName = "BLLSNGetConfigReportName";
					break;
				case(int)SPType.TypingBLLSNOutStockBySNCode4Simpole:
					sMethodName = "SNOutStock4Simpole";
					break;
				case(int)SPType.TypingBLLSNOutStockBySNCode:
					sMethodName = "SNOutStockAffirm";
					break;
				case(int)SPType.TypingBLLSNOutStockByInvoiceID:
					sMethodName = "SNOutStockPlan";
					break;
				case(int)SPType.TypingBLLUpdatePrintCount:
					sMethodName = "UpdatePrintCount";
					break;
				case(int)SPType.TypingBLLUpdatePrintCount2:
					sMethodName = "UpdatePrintCount2";
					break;
				case(int)SPType.TypingBLLInsertSNCode:
					sMethodName = "InsertSNCode";
					break;
				case(int)SPType.TypingBLLSupplySNCode:
					sMethodName = "SupplySNCode";
					break;
				case(int)SPType.TypingBLLVierfyIfCreateSN:
					sMethodName = "VierfyIfCreateSN";
					break;
				case(int)SPType.TypingBLLVerifySNQty:
					sMethodName = "VerifySNQty";
					break;
				case(int)SPType.TypingBLLSynchroInStock:
					sMethodName = "SynchroInStock";
					break;
				case(int)SPType.TypingBLLSynchroOutStock:
					sMethodName = "SynchroOutStock";
					break;
				case(int)SPType.TypingBLLSNOutStockFact:
					sMethodName = "SNOutStockFact";
					break;
				case(int)SPType.TypingBLLUnOutStockBySNCodeByStep:
					sMethodName = "UnOutStockBySNCodeByStep";
					break;
				case(int)SPType.TypingBLLBackUpData:
					sMethodName = "BackUpData";
					break;
				case(int)SPType.TypingBLLVerifyCheckSNCodePrint:
					sMethodName = "VerifyCheckSNCodePrint";
					break;
				case(int)SPType.TypingBLLUnInStockBySNCode:
					sMethodName = "UnInStockBySNCode";
					break;
				case(int)SPType.TypingBLLUnOutStockBySNCode:
					sMethodName = "UnOutStockBySNCode";
					break;
			}

			return sMethodName;
		}

		/// <summary>
		/// VerifySNQty
		/// </summary>
		/// <param name="args"></param>
		/// <param name="InvoiceDetailID"></param>
		/// <param name="Error4UnSNQty"></param>
		/// <param name="Error4PrintSNCode"></param>
		public void VerifySNQty (DALExecuteArgs args,t_BigID InvoiceDetailID,out t_nDesc Error4UnSNQty,out t_nDesc Error4PrintSNCode)
		{
			// Both messages start empty, so callers treat an empty value as no problem; a zero ID
			// returns with both still empty.
			Error4UnSNQty = new t_nDesc("");
			Error4PrintSNCode = new t_nDesc("");
			if(InvoiceDetailID.Value == 0)
			{
				return;
			}
			// Each row overwrites the message, so only the last row's CustomBrand appears in it.
			foreach(DataRow dr in this.mInvoiceSN.GetUnSNCodeSMInvcoieDetail(args,new t_nDesc(InvoiceDetailID.Value.ToString())).Rows)
			{
				Error4UnSNQty.Value = "生产单["+dr["CustomBrand"].ToString().TrimEnd()+"]没有标签数！无法生成条码！\n请先执行算料计算出标签数。";
			}
			// The printed-label check runs only when every row has a label count, so at most one
			// kind of message is reported per call.
			if(Error4UnSNQty.Value!="")
			{
				return;
			}
			foreach(DataRow dr in this.mInvoiceSN.GetIMSNByDetailID(args,InvoiceDetailID).Rows)
			{
				// Rows with SNStatus of 2 or more trigger the regenerate prompt, and the last such
				// row supplies the brand.
				if(Convert.ToInt16(dr["SNStatus"])>=2)
				{
					Error4PrintSNCode.Value =
						"生产单["+dr["CustomBrand"].ToString().TrimEnd()+"]存在已打印的标签条码，是否重新生成条码？\n如果选择是则会清空原来的条码。";
				}
			}
		}

		/// <summary>
		/// InsertSNCode
		/// </summary>
		/// <param name="args"></param>
		/// <param name="InvoiceDetailID"></param>
		/// <param name="TSSNBuildRule"></param>
		public void InsertSNCode (DALExecuteArgs args,t_BigID InvoiceDetailID,t_ID TSSNBuildRule)
		{
			InvoiceSNScope scope = new InvoiceSNScope();
			scope.Owner = this;
			scope.BigIdValue = InvoiceDetailID;
			scope.t_ID = TSSNBuildRule;
			// When the DAL reports true for this detail, nothing is generated.
			if (this.mInvoiceSN.VerifyIsGenSNCode(args, scope.BigIdValue))
			{
				return;
			}
			DataTable tableDetail = this.mInvoiceSN.GetSMInvcoieDetailSN(args, scope.BigIdValue);
			// An empty detail result is a silent no-op rather than an error.
			if (tableDetail.Rows.Count <= 0)
			{
				return;
			}
			SNGenerationContext context = new SNGenerationContext();
			context.Scope = scope;
			DataRow dr = tableDetail.Rows[0];
			context.InvoiceId = Convert.ToInt64(dr["ItemNCodeID"]);
			// InvoiceQty is the starting per-piece divisor that the checks below may reset to 1.
			int ibdPrintOrder = Convert.ToInt16(dr["InvoiceQty"]);
			context.RemainingCount = dr["SNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SNQty"]);
			// A null or zero SNQty is treated as missing label counts and aborts before any
			// writes.
			if (context.RemainingCount == 0)
			{
				throw new Exception("请先执行算料计算标签数后，再生成条码！");
			}
			// When there are fewer labels than pieces, or they don't divide evenly, the divisor
			// falls back to 1. For example, SNQty 12 and InvoiceQty 4 keep 4, giving PieceCount 3,
			// while SNQty 10 and InvoiceQty 4 give 2.5, so the divisor becomes 1 and PieceCount is
			// 10.
			if (context.RemainingCount < ibdPrintOrder)
			{
				ibdPrintOrder = 1;
			}
			decimal lintPage = (decimal)context.RemainingCount / ibdPrintOrder;
			int iPage = (int)lintPage;
			if (lintPage != iPage)
			{
				ibdPrintOrder = 1;
			}
			context.PieceCount = context.RemainingCount / ibdPrintOrder;

			t_ID FactFramSNQty = new t_ID(dr["FactFramSNQty"]);
			t_ID FactFanSNQty = new t_ID(dr["FactFanSNQty"]);
			t_ID FactGlassSNQty = new t_ID(dr["FactGlassSNQty"]);
			t_ID FactBoardSNQty = new t_ID(dr["FactBoardSNQty"]);
			t_ID FactWaistSNQty = new t_ID(dr["FactWaistSNQty"]);
			t_ID FactFittingSNQty = new t_ID(dr["FactFittingSNQty"]);
			t_ID FactOtherSNQty = new t_ID(dr["FactOtherSNQty"]);
			context.InvoiceDetailId = new t_BigID(dr["BOMHeaderID"]);

			// The counts are normalized with IsNullToZero before the divisions below.
			FactFramSNQty.IsNullToZero();
			FactFanSNQty.IsNullToZero();
			FactGlassSNQty.IsNullToZero();
			FactBoardSNQty.IsNullToZero();
			FactWaistSNQty.IsNullToZero();
			FactFittingSNQty.IsNullToZero();
			FactOtherSNQty.IsNullToZero();

			// Each category limit is that category's fact count divided by the same per-piece
			// divisor used for PieceCount.
			context.FrameLimit = new t_ID(FactFramSNQty.Value / ibdPrintOrder);
			context.SashLimit = new t_ID(FactFanSNQty.Value / ibdPrintOrder);
			context.GlassLimit = new t_ID(FactGlassSNQty.Value / ibdPrintOrder);
			context.PanelLimit = new t_ID(FactBoardSNQty.Value / ibdPrintOrder);
			context.TrimLimit = new t_ID(FactWaistSNQty.Value / ibdPrintOrder);
			context.AccessoryLimit = new t_ID(FactFittingSNQty.Value / ibdPrintOrder);
			context.OtherLimit = new t_ID(FactOtherSNQty.Value / ibdPrintOrder);

			context.SNTable = this.invoiceDetailSubject4Dal.SMInvoiceDetailWPSubject4SN_GetALLField(args, context.Scope.BigIdValue);
			// Every context field must be set before this point, because GenerateSNCodes runs
			// inside DBHelper.ExecInTrans with only the context.
			DBHelper.ExecInTransDelegate execInTrans = new DBHelper.ExecInTransDelegate(context.GenerateSNCodes);
			DBHelper.ExecInTrans(args, execInTrans);
		}

		/// <summary>
		/// VierfyIfCreateSN
		/// </summary>
		/// <param name="args"></param>
		/// <param name="InvoiceDetailID"></param>
		/// <param name="IsCreateSN"></param>
		public void VierfyIfCreateSN (DALExecuteArgs args,t_BigID InvoiceDetailID,out t_Bool IsCreateSN)
		{
			this.mInvoiceSN.VierfyIfCreateSN( args, InvoiceDetailID,out IsCreateSN);
		}

		public void CreateSNCode2(DALExecuteArgs args, out t_nDesc SNCode)
		{
			SNCode = default(t_nDesc);
			DateTime dtNow = DateTime.Now;
			// The six-digit yyMMdd prefix is also the key used to look up today's highest existing
			// code.
			string sDate = dtNow.ToString("yy") + dtNow.ToString("MM") + dtNow.ToString("dd");
			t_nDesc MaxCode = default(t_nDesc);
			this.mInvoiceSN.GetMaxCode(args, new t_Desc(sDate), out MaxCode);
			// The first code of a day gets serial 100001; later codes take digits 6 to 11 of the
			// maximum and add 1.
			int iSerial = 100001;
			if (MaxCode.Value != "")
			{
				iSerial = int.Parse(MaxCode.Value.Substring(6, 6)) + 1;
			}
			string sCode = sDate + iSerial.ToString();

			int iOddSum = 0;
			int iEvenSum = 0;
			// Even-index digits get weight 1 and odd-index digits weight 3, in the EAN-13
			// check-digit style. For "123456100001", 10 plus 13 times 3 gives 49.
			for (int i = 0; i < 12; i += 2)
			{
				iOddSum += int.Parse(sCode.Substring(i, 1));
				iEvenSum += int.Parse(sCode.Substring(i + 1, 1));
			}
			int iCheck = iOddSum + iEvenSum * 3;
			// This keeps the last digit of the sum, 9 in the example, and the check digit is 10
			// minus it, here 1, or 0 when it is already 0.
			iCheck -= iCheck / 10 * 10;
			int iCheckDigit = iCheck != 0 ? 10 - iCheck : 0;
			SNCode.Value = sCode + iCheckDigit.ToString();
		}
	}
}
