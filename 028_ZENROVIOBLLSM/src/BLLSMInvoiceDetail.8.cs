/*
 * Builds a 13-digit invoice batch code from today's yyMMdd date, a six-digit serial one above the
 * highest stored code for that date, and a check digit. It then passes the code to
 * InvokeUpdateInvoiceCode and also returns it through the out parameter.
 */
using System;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLSM
{
	/// <summary>
	/// "SM_INVOICEDETAIL"业务逻辑类
	/// </summary>
	public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
	{
		/// <summary>
        /// 生成发票批号
		/// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildInvoiceCode(DALProfile.DALExecuteArgs o, CYSAREX.DWPUB.BLL.t_BigID s, out CYSAREX.DWPUB.BLL.t_nDesc @as)
        {
            @as = new t_nDesc();
            DateTime now = DateTime.Now;
            string bh = now.ToString("yy") + now.ToString("MM") + now.ToString("dd");

            CYSAREX.DWPUB.BLL.t_nDesc mOut = new t_nDesc();
            mSMInvoiceDetail.GetMaxCode(o, new CYSAREX.DWPUB.BLL.t_Desc(bh), out mOut);

            // With no code yet for today, the serial starts at 200001.
            int j = 200001;
            if (mOut.Value != "")
            {
                // Characters 7–12 of the stored maximum hold its serial, so 200005 yields 200006.
                j = Convert.ToInt32(mOut.Value.Substring(6, 6)) + 1;
            }

            string cR = bh + j.ToString();

            int sOdd = 0;
            int sEven = 0;
            for (int i = 0; i < 12; i += 2)
            {
                sOdd += int.Parse(cR.Substring(i, 1));
                sEven += int.Parse(cR.Substring(i + 1, 1));
            }

            // The first, third and later odd positions weigh 1 and the even positions weigh 3.
            int sxm = sOdd + sEven * 3;
            int mCheck;
            // The check digit brings the weighted sum up to a multiple of ten, so a sum of 47
            // gives 3.
            if ((sxm % 10) != 0)
            {
                mCheck = 10 - (sxm % 10);
            }
            else
            {
                mCheck = 0;
            }

            @as.Value = cR + mCheck.ToString();
            InvokeUpdateInvoiceCode(mSMInvoiceDetail, o, s, @as);
        }
    }
}
