/*
 * Creates purchase-order and application data-access objects at run time: each method loads the
 * assembly named RootPath plus "PM", creates a class in it by full type name, and casts the result
 * to the matching interface, so callers depend only on the interfaces.
 */
using System.Reflection;

namespace ZENROVIO.DALFactoryPM
{
	public sealed class DataOpeartion
	{
		private static readonly string RootPath = "ZENROVIO.DALMSSQL";
		public static ZENROVIO.IDALPM.IDALPurchaseOrderDetail CreatePurchaseOrderDetail()
		{
			// For example, this gives "ZENROVIO.DALMSSQLPM.DALPurchaseOrderDetail".
			string o = ((RootPath + "PM")) + ".DALPurchaseOrderDetail";
			// If the type name is not found, CreateInstance returns null and the cast passes that
			// null to the caller.
			return (ZENROVIO.IDALPM.IDALPurchaseOrderDetail)Assembly.Load((RootPath + "PM")).CreateInstance(o);
		}

		public static ZENROVIO.IDALPM.IDALPurchaseOrderHeader CreatePurchaseOrderHeader()
		{
			string o = ((RootPath + "PM")) + ".DALPurchaseOrderHeader";
			return (ZENROVIO.IDALPM.IDALPurchaseOrderHeader)Assembly.Load((RootPath + "PM")).CreateInstance(o);
		}

		public static ZENROVIO.IDALPM.IDALApplicationHeader CreateApplicationHeader()
		{
			string o = ((RootPath + "PM")) + ".DALApplicationHeader";
			return (ZENROVIO.IDALPM.IDALApplicationHeader)Assembly.Load((RootPath + "PM")).CreateInstance(o);
		}

		public static ZENROVIO.IDALPM.IDALApplicationDetail CreateApplicationDetail()
		{
			string o = ((RootPath + "PM")) + ".DALApplicationDetail";
			return (ZENROVIO.IDALPM.IDALApplicationDetail)Assembly.Load((RootPath + "PM")).CreateInstance(o);
		}
	}
}
