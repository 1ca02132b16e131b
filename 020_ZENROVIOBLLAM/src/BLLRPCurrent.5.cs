/*
 * Static helpers for the RP current-account business class. Each takes loosely typed object
 * arguments, casts them to concrete types and forwards the call to an IDALRPCurrent data-access
 * method or to a string, conversion or ADO.NET DataTable member. Callers pass the data-access
 * object and a DALExecuteArgs in the first two slots. A wrong runtime type fails at the cast with
 * InvalidCastException before any query runs.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL; 
using ZENROVIO.BLLCommon; 
using ZENROVIO.DALProfile; 
using ZENROVIO.IDALAM; 


namespace ZENROVIO.BLLAM
{
	public partial class BLLRPCurrent:BLLObjectBase
	{
		/// <summary>
		/// Passes the filter values to GetAdvancedReceiveAmount in the same positional order, so a
		/// changed DAL signature must be mirrored here.
		/// </summary>
		internal static object GetAdvancedReceiveAmount2( object dal, object execArgs, t_DTSmall accountDateBegin, t_DTSmall accountDateEnd, t_Status ascBal, t_Status ascProdAgencyPurchase, t_Status ascProdAgencyAdvanced, t_nDesc custName, t_nDesc custTel, t_BigID iCategoryCountryID, t_nDesc iCategoryCountry, t_nDesc iCategoryProv, t_nDesc iCategoryCity, t_nDesc iCategoryCnty, t_nDesc iCategoryVill, t_nDesc iCategoryVClass, t_DTSmall n_dDateBegin, t_DTSmall o_dDateEnd, t_Status outByBalType, t_DTSmall pdDateBegin, t_DTSmall pdDateEnd )
		{
			return ((IDALRPCurrent)dal).GetAdvancedReceiveAmount((DALExecuteArgs)execArgs, accountDateBegin, accountDateEnd, ascBal, ascProdAgencyPurchase, ascProdAgencyAdvanced, custName, custTel, iCategoryCountryID, iCategoryCountry, iCategoryProv, iCategoryCity, iCategoryCnty, iCategoryVill, iCategoryVClass, n_dDateBegin, o_dDateEnd, outByBalType, pdDateBegin, pdDateEnd);
		}

		internal static object CopyTable( object table )
		{
			// DataTable.Copy duplicates both schema and rows, so edits to the result leave the
			// source table unchanged.
			return ((DataTable)table).Copy();
		}

		internal static object TrimEndChars( object text, object trimChars )
		{
			// With a null or empty trimChars array, TrimEnd strips trailing whitespace instead; a
			// null text throws NullReferenceException.
			return ((string)text).TrimEnd((char[])trimChars);
		}

		internal static bool NotEqualStrings( object left, object right )
		{
			// String operators compare values ordinally, not references, so two nulls count as
			// equal here.
			return (string)left != (string)right;
		}

		internal static object GetAccountForCustomerGetBalInit2( object dal, object execArgs, t_BigID custId, t_DTSmall accountDateBegin, t_DTSmall accountDateEnd, t_nDesc custName, t_nDesc custTel, t_BigID iCategoryCountryID, t_nDesc iCategoryCountry, t_nDesc iCategoryProv, t_nDesc iCategoryCity, t_nDesc iCategoryCnty, t_nDesc iCategoryVill, t_Bool isIncludeRetention, t_nDesc iCategoryVClass, t_DTSmall n_dDateBegin, t_DTSmall o_dDateEnd, t_Status outByBalType, t_DTSmall pdDateBegin, t_DTSmall pdDateEnd )
		{
			return ((IDALRPCurrent)dal).GetAccountForCustomerGetBalInit((DALExecuteArgs)execArgs, custId, accountDateBegin, accountDateEnd, custName, custTel, iCategoryCountryID, iCategoryCountry, iCategoryProv, iCategoryCity, iCategoryCnty, iCategoryVill, isIncludeRetention, iCategoryVClass, n_dDateBegin, o_dDateEnd, outByBalType, pdDateBegin, pdDateEnd);
		}

		internal static bool EqualStrings( object left, object right )
		{
			return (string)left == (string)right;
		}

		internal static long ConvertToInt64( object value )
		{
			// Convert.ToInt64 returns 0 for a null string, so "12" gives 12 and null gives 0.
			// Non-numeric text throws FormatException, and out-of-range values throw
			// OverflowException.
			return System.Convert.ToInt64((string)value);
		}

		internal static decimal ConvertToDecimal( object value )
		{
			// Parsing follows the current culture, so the decimal separator depends on the
			// thread's culture settings.
			return System.Convert.ToDecimal((string)value);
		}

		internal static int ConvertToInt32( object value )
		{
			return System.Convert.ToInt32((string)value);
		}

		internal static object GetCustomerById( object dal, object execArgs, t_BigID custId )
		{
			// Calls the GetCustomer overload filtered by custId; GetCustomerSimple below uses the
			// overload without an id.
			return ((IDALRPCurrent)dal).GetCustomer((DALExecuteArgs)execArgs, custId);
		}

		internal static object GetCustomerRegion2( object dal, object execArgs )
		{
			return ((IDALRPCurrent)dal).GetCustomerRegion((DALExecuteArgs)execArgs);
		}

		internal static object GetAccount2( object dal, object execArgs )
		{
			return ((IDALRPCurrent)dal).GetAccount((DALExecuteArgs)execArgs);
		}

		internal static object GetCustomerSimple( object dal, object execArgs )
		{
			return ((IDALRPCurrent)dal).GetCustomer((DALExecuteArgs)execArgs);
		}

		internal static bool EqualDecimals( decimal left, decimal right )
		{
			return left == right;
		}

		internal static object GetInvoiceDetail2( object dal, object execArgs )
		{
			return ((IDALRPCurrent)dal).GetInvoiceDetail((DALExecuteArgs)execArgs);
		}

		internal static object GetConstConfig2( object dal, object execArgs )
		{
			return ((IDALRPCurrent)dal).GetConstConfig((DALExecuteArgs)execArgs);
		}

		internal static object GetAccountForCmFundBook( object dal, object execArgs, t_DTSmall iDateBegin, t_DTSmall iDateEnd, t_BigID conFundBookCMID, t_BigID custId, t_Bool isConCustomerCM )
		{
			// Forwards to the differently named DALRPCurrent_AccountForCMFundBook member, keeping
			// argument order.
			return ((IDALRPCurrent)dal).DALRPCurrent_AccountForCMFundBook((DALExecuteArgs)execArgs, iDateBegin, iDateEnd, conFundBookCMID, custId, isConCustomerCM);
		}

		internal static bool ContainsColumn( object columns, object columnName )
		{
			return ((DataColumnCollection)columns).Contains((string)columnName);
		}

		internal static bool IsColumnNull( object row, object columnName )
		{
			// IsNull throws ArgumentException when the column is absent, so ContainsColumn can be
			// checked first; a DBNull value yields true.
			return ((DataRow)row).IsNull((string)columnName);
		}

		internal static object GetAccountForPurchaseInStockList( object dal, object execArgs, t_DTSmall iDateBegin, t_DTSmall iDateEnd, t_BigID custId )
		{
			return ((IDALRPCurrent)dal).DALRPCurrent_AccountForPurchaseInStockList((DALExecuteArgs)execArgs, iDateBegin, iDateEnd, custId);
		}

		internal static object AddColumn( object columns, object columnName )
		{
			// Adds a string-typed column and returns it; a name already in the collection throws
			// DuplicateNameException.
			return ((DataColumnCollection)columns).Add((string)columnName);
		}
	}
}
