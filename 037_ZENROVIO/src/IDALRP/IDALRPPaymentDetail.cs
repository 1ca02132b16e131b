using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALRP
{
	/// <summary>
	/// 对表 "RPPaymentDetail" 的数据访问类接口
	/// ------------------------------------------------
	/// 创建标识 20130527 从表构架直接生成
	/// 重新生成可能会覆盖本文件的内容
	/// </summary>
    public interface IDALRPPaymentDetail
    {
		/// <summary>
		/// 得到指定StockBillNo的库存单据表头
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetStockBillHeader(DALExecuteArgs args, t_BigID StockBillNo);

		/// <summary>
		/// 得到OtherPayment
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetOtherPaymentHeader(DALExecuteArgs args, t_BigID OtherPaymentNo);
        #region 该表特有的方法接口。
		/// <summary>
		/// 核销对象。
		/// </summary>
		void Verify(DALExecuteArgs args, t_BigID SupplierNCodeID		// 供应商的代码ID
			, t_Status PaymentType		// 付款类型
			, t_BigID InvoiceNo		// 发票单号
			, t_Amount OriginalRealPaymentAmount		// 原币实付金额
			, t_Amount RealPaymentAmount		// 实付金额
			, t_Amount OriginalRealPaymentAmount_org		// 原始原币实付金额
			, t_Amount RealPaymentAmount_org		// 原始实付金额
			, t_ID InvoiceCurrencyID		// 发票币种ID
			, t_Status PaymentDetailType		// 付款明细类型
			, t_BigID SourcePaymentDetailID		// 来源付款明细ID
			, t_BigID OtherPaymentNo		// 其他付款单单号
			);
		/// <summary>
		/// 向数据库插入一条记录。
		/// </summary>
		void Insert(DALExecuteArgs args 
			, out t_BigID PaymentDetailID 
			, t_BigID PaymentNo		// 付款单号
			, t_BigID InvoiceNo		// 发票单号
			, t_Status PaymentType		// 付款类型
			, t_Amount OriginalRealPaymentAmount		// 原币实付金额
			, t_Amount RealPaymentAmount		// 实付金额
			, t_ID InvoiceCurrencyID		// 发票币种ID
			, t_Float InvoiceExchangeRate		// 发票币种对本位币的汇率
			, t_Status InvoiceConvertMode		// 发票币种折本位币计算方式
			, t_Bool IsNatural		// 是否自然欠款
			, t_nDesc Description		// 描述
			, t_Status PaymentDetailType		// 付款明细类型
			, t_Amount DetailPaymentedAmount		// 明细已付金额
			, t_Amount OriginalDetailPaymentedAmount		// 原币明细已付金额
			, t_BigID SourcePaymentDetailID		// 来源付款明细ID
			, t_BigID SourcePaymentNo		// 来源付款单单号
			, t_BigID OtherPaymentNo		// 其他付款单单号
			, t_BigID SMInvoiceNo		// SM发票单号
			);

		/// <summary>
		/// 更新一条记录（RPPaymentDetail 行记录）。
		/// 如果记录已更改则不执行更新操作。
		/// </summary>
		/// <param name="args"></param>
		void Update(DALExecuteArgs args, t_BigID PaymentDetailID		// 付款明细ID
			, t_BigID InvoiceNo		// 发票单号
			, t_Status PaymentType		// 付款类型
			, t_Amount OriginalRealPaymentAmount		// 原币实付金额
			, t_Amount RealPaymentAmount		// 实付金额
			, t_ID InvoiceCurrencyID		// 发票币种ID
			, t_Float InvoiceExchangeRate		// 发票币种对本位币的汇率
			, t_Status InvoiceConvertMode		// 发票币种折本位币计算方式
			, t_Bool IsNatural		// 是否自然欠款
			, t_nDesc Description		// 描述
			, t_Status PaymentDetailType		// 付款明细类型
			, t_Amount DetailPaymentedAmount		// 明细已付金额
			, t_Amount OriginalDetailPaymentedAmount		// 原币明细已付金额
			, t_BigID SourcePaymentDetailID		// 来源付款明细ID
			, t_BigID SourcePaymentNo		// 来源付款单单号
			, t_BigID OtherPaymentNo		// 其他付款单单号
			, t_BigID SMInvoiceNo		// SM发票单号
			);
		
		/// <summary>
		/// 删除一条记录（RPPaymentDetail 行记录）。
		/// </summary>
		/// <param name="args"></param>
		void Delete(DALExecuteArgs args, t_BigID PaymentDetailID		// 付款明细ID
			);
		
		/// <summary>
		/// 得到付款明细的数据源
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetRPPaymentDetail(DALExecuteArgs args, t_BigID PaymentDetailID);
		/// <summary>
		/// 得到指定PaymentNo的RPPaymentDetail的数据源
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetRPPaymentDetailByHeader(DALExecuteArgs args, t_BigID PaymentNo);
		/// <summary>
		/// 删除参照。
		/// </summary>
		void DeleteRef(DALExecuteArgs args, t_BigID SupplierNCodeID		// 供应商的代码ID
			, t_Status PaymentType		// 付款类型
			, t_BigID InvoiceNo		// 发票单号
			, t_Amount OriginalRealPaymentAmount		// 原币实付金额
			, t_Amount RealPaymentAmount		// 实付金额
			, t_Status PaymentDetailType		// 付款明细类型
			, t_Amount DetailPaymentedAmount		// 明细已付金额
			, t_Amount OriginalDetailPaymentedAmount		// 原币明细已付金额
			, t_BigID SourcePaymentDetailID		// 来源付款明细ID
			, t_ID InvoiceCurrencyID		// 发票币种ID
			, t_BigID SMInvoiceNo		// SM发票单号
			, t_BigID OtherPaymentNo		// 其他付款单单号
			);
		/// <summary>
		/// 反删除参照。
		/// </summary>
		void UnDeleteRef(DALExecuteArgs args, t_BigID SupplierNCodeID		// 供应商的代码ID
			, t_Status PaymentType		// 付款类型
			, t_BigID InvoiceNo		// 发票单号
			, t_Amount OriginalRealPaymentAmount		// 原币实付金额
			, t_Amount RealPaymentAmount		// 实付金额
			, t_Status PaymentDetailType		// 付款明细类型
			, t_Amount DetailPaymentedAmount		// 明细已付金额
			, t_Amount OriginalDetailPaymentedAmount		// 原币明细已付金额
			, t_BigID SourcePaymentDetailID		// 来源付款明细ID
			);
		# endregion

		/// <summary>
		/// 得到发票表头的数据源
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetRPInvoiceHeader(DALExecuteArgs args, t_BigID InvoiceNo);
		/// <summary>
		/// 更新源单据的金额
		/// </summary>
		void UpdateSourceBillAmount(DALExecuteArgs args, t_Status PaymentDetailType		// 付款明细类型
			, t_BigID InvoiceNo		// 发票单号
			, t_BigID OtherPaymentNo		// 其他付款单单号
			, t_Amount RealPaymentAmount		// 实付金额
			, t_Amount RealPaymentAmountOld		// 原实付金额
			, t_BigID SMInvoiceNo		// SM发票单号
			);
	}
}
