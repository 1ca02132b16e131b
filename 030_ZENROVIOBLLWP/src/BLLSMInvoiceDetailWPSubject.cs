/*
 * Maps numeric stored-procedure type codes to method names and computes the priced items of one
 * invoice line. GetInvoiceDetailWPSubject checks the line's IDs and reads its program type. It
 * then either returns the prices already saved or builds a price table through AfterLoadPrices,
 * CalPriceAll and CalPriceAll4Child, in that order, and puts the result in args.ReturnValue. The
 * constructor fills every field it sets with an empty collection or string.
 * SetDictionaryStatusPower hands in a status/power dictionary and a parameter row that are kept
 * for later use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLWP;
using System.Data;
/*加入新的引用*/
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.Setting;

namespace ZENROVIO.BLLWP
{
	/// <summary>
	/// BLLSMInvoiceDetailWPSubject 的摘要说明。
	/// </summary>
	public partial class BLLSMInvoiceDetailWPSubject:BLLObjectBase, IBLLSMInvoiceDetailWPSubject
	{
		#region Object_Name
		/// <summary>
		/// Typed view of the inherited dao; every data read in this class goes through it.
		/// </summary>
		private IDALSMInvoiceDetailWPSubject dew;
		private BLLWPFormula _BLLWPFormula;
		private IDALWPProgram _IDALWPProgram;
		private List<string> _ListField;
		private Dictionary<string, List<string>> _ListFieldType;
		private List<int> _ListInvoiceDetailChildItemIDNotDel;
		private List<string> _ListFieldDefault;
		private List<string> _ListChildField;
		private Dictionary<string, string> _Formulas;
		private Dictionary<string, int> InputFields;
		private Dictionary<string, string> Dictionary;
		private string Power;
		private Dictionary<string, int> Status;
		private DataRow _DRParms;
		private DataTable _DTPrices;
		private DataTable _DTPricesAll;
		#endregion

		#region -构建实例-
		/// <summary>
		/// 构建实例
		/// </summary>
		public BLLSMInvoiceDetailWPSubject()
		{
			// A plain cast, so it throws InvalidCastException if dao does not implement
			// IDALSMInvoiceDetailWPSubject.
			dew = (IDALSMInvoiceDetailWPSubject)dao;

			_BLLWPFormula = new BLLWPFormula();
			// The program DAL is created by assembly and type name through the factory, not by a
			// direct constructor call.
			_IDALWPProgram = (IDALWPProgram)DALFactory.DALFactoryWP.AssemblyInfo.GetAssemblyInfo("DALProfile", "ZENROVIO.DALProfile.DALWPProgram", "IDALWPProgram", "", "");

            _ListField = new List<string>();
            _ListChildField = new List<string>();
		    Dictionary = new Dictionary<string, string>();
		    InputFields = new Dictionary<string, int>();
            _Formulas = new Dictionary<string, string>();
		    Power = "";
            Status = new Dictionary<string, int>(0);
            _ListFieldType = new Dictionary<string, List<string>>();
            _ListInvoiceDetailChildItemIDNotDel = new List<int>();
            _ListFieldDefault = new List<string>();
		}
		#endregion

		#region 其他装载子类
		/// <summary>
		/// 调用子类对象名
		/// </summary>
		/// <param name="iSPType"></param>
		/// <returns></returns>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			// Any code not listed falls through to the default case and yields an empty string.
			string spMethod = "";
			// For example, code 1221000 resolves to "GetInvoiceDetailWPSubject", the public method
			// further down this class.
			switch (iSPType)
			{
				case 1221006:
					spMethod = "GetInvoiceDetailWPSubject4MT";
					break;
                case 1221002:
                    spMethod = "Update";
                    break;
                case 1221005:
                    spMethod = "ReCalPrice";
                    break;
                case 1221007:
                    spMethod = "DeleteAllExceptManual";
                    break;
                case 1221001:
                    spMethod = "Insert";
                    break;
                case 1221000:
                    spMethod = "GetInvoiceDetailWPSubject";
                    break;
                case 1221003:
                    spMethod = "Delete";
                    break;
                case 1221004:
                    spMethod = "DeleteAll";
                    break;
                case 1220900:
                    spMethod = "SMInvoiceDetailPrices_Update";
                    break;
                case 1220901:
                    spMethod = "UpdateSMInvoiceDetailPricesVerify";
                    break;
                case 1220902:
                    spMethod = "UpdateSMInvoiceDetailPricesVerify4ReCal";
                    break;
                case 1220903:
                    spMethod = "SetComputePriceNotSave";
                    break;
				default:
					spMethod = "";
					break;
			}
			return spMethod;
		}
		#endregion

		#region 公式 权限 状态
        private Dictionary<string, string> _DictionaryStatusPower;
        internal void SetDictionaryStatusPower(Dictionary<string, string> dictionary,DataRow drParms)
        {
            // Both references are stored as given, so later changes the caller makes to the
            // dictionary are visible here.
            this._DictionaryStatusPower = dictionary;
            this._DRParms = drParms;
        }

        #endregion

        #region -计算项目： 参数：DevelopNo,SessionID,LoginName-
		/// <summary>
        /// 计算项目： 参数：InvoiceDetailID,BOMHeaderID,ProgramID,IfReCal,SessionID,LoginName
		/// </summary>
        public void GetInvoiceDetailWPSubject(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_BigID ProgramID, t_Status IfReCal)
        {
            t_Status t_HC_ProgramType;
            t_Bool ComputePriceHasSave;

            IfReCal.IsNullToZero();
            // Both IDs are checked before any database read, so a line without them fails at once.
            if (!InvoiceDetailID.Value.HasValue)
                throw new Exception("订单行无流水号！");

            if (!BOMHeaderID.Value.HasValue)
                throw new Exception("订单行无结果BOM号！");

            t_HC_ProgramType = new t_Status();
            // The header type is read only under the Standard soft flag; otherwise it stays as a
            // new t_Status and goes through IsNullToZero before the comparison with 9.
            if (SettingDBType.SoftFlag == SettingDBType.enSoftFlag.Standard)
            {
                dew.GetInvoiceHeaderType(args, InvoiceDetailID, ref t_HC_ProgramType);
            }
            t_HC_ProgramType.IsNullToZero();
            // Only type 9 may have no program. For it, CalPriceAll is skipped below and only the
            // child pricing runs.
            if (t_HC_ProgramType.Value != 9)
            {
                if (!ProgramID.Value.HasValue || ProgramID.Value == 0)
                {
                    throw new Exception("订单行物料无关联计价项目！");
                }
            }

            // Starts at 0, so when no detail row is found the early return below is never taken.
            ComputePriceHasSave = new t_Bool((byte)0);
            DataTable dtPrices = (DataTable)dew.GetInvoiceDetailPrices(args, InvoiceDetailID);
            DataTable dtInvoiceDetail = (DataTable)dew.GetInvoiceDetail(args, InvoiceDetailID);
            if (dtInvoiceDetail.Rows.Count > 0)
            {
                DataRow drInvoiceDetail = dtInvoiceDetail.Rows[0];
                ComputePriceHasSave.SetValueWithObject(DRRead(drInvoiceDetail, "ComputePriceHasSave"));
            }

            // Example: IfReCal 0 with ComputePriceHasSave 1 returns the stored prices unchanged;
            // IfReCal 1, or a flag of 0, goes on to recompute.
            if (IfReCal.Value == 0 && ComputePriceHasSave.Value != 0)
            {
                args.ReturnValue = dtPrices;
                return;
            }

            // On the recompute path the dtPrices read above is not used again; the table from
            // AfterLoadPrices is the one that gets priced and returned.
            DataTable dtPricesAll = (DataTable)AfterLoadPrices(dew, args);
            if (ProgramID.Value.HasValue && ProgramID.Value != 0)
            {
                // Runs only when a nonzero program ID exists, with a zero status and an empty text
                // as its last two arguments.
                CalPriceAll(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, ProgramID, dtPricesAll, t_HC_ProgramType, new t_Status((byte)0), new t_nText());
            }
            // Called for every header type but does work only for type 9. The table is passed by
            // ref because the method may add a column to it.
            CalPriceAll4Child(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, IfReCal, t_HC_ProgramType, ref dtPricesAll);
            args.ReturnValue = dtPricesAll;
        }
		#endregion

		#region -单所有价:GetInvoiceDetailWPSubject参数：InvoiceDetailID,BomHeaderID,ProgramID,IfReCal,SessionID,LoginName-
		/// <summary>
		/// 按结果BOM计算订单行下每个子项的价格
		/// </summary>
		/// <param name="e"></param>
		/// <param name="SessionID"></param>
		/// <param name="LoginName"></param>
		/// <param name="InvoiceDetailID"></param>
		/// <param name="BOMHeaderID"></param>
		/// <param name="IfReCal"></param>
		/// <param name="InvoiceHeaderType"></param>
		/// <param name="dtPrices">获取的价格表</param>
		private void CalPriceAll4Child(DALExecuteArgs e, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_Status IfReCal, t_Status InvoiceHeaderType, ref DataTable dtPrices)
		{
            // Each guard below returns quietly, leaving dtPrices as it was, instead of throwing.
            InvoiceHeaderType.IsNullToZero();
            if (InvoiceHeaderType.Value != 9)
                return;

            InvoiceDetailID.IsNullToZero();
            BOMHeaderID.IsNullToZero();
            if (InvoiceDetailID.Value == 0)
                return;
            if (BOMHeaderID.Value == 0)
                return;
            // A BOM header ID of -1 is treated the same as having no BOM.
            if (BOMHeaderID.Value == -1)
                return;

            if (dtPrices == null)
                return;
            // The column is added as long only when missing, so a table that already has it is
            // left alone.
            if (!dtPrices.Columns.Contains("InvoiceDetailChildItemID"))
                dtPrices.Columns.Add("InvoiceDetailChildItemID", typeof(long));

            DataTable dtBOM = (DataTable)dew.GetBOMHeader(e, BOMHeaderID);
            DataTable dta4CHild = (DataTable)dew.GetInvoiceDetailChildPrices(e, InvoiceDetailID);

            if (dtBOM == null)
                return;
            if (dta4CHild == null)
                return;
            if (dtBOM.Rows.Count == 0)
                return;
            if (dta4CHild.Rows.Count == 0)
                return;

            // Only the first BOM header row is used, and the same row is passed for every child.
            DataRow drBOM = dtBOM.Rows[0];
            foreach (System.Data.DataRow row in dta4CHild.Rows)
            {
                try
                {
                    CalPriceAll4BoardChild(e, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, IfReCal, drBOM, row, ref dtPrices);
                }
                catch (Exception exception)
                {
                    // The first child that fails stops the loop. Its item name is put in front of
                    // the original message so the caller can see which child failed.
                    throw new Exception(string.Format("子物料[{0}] {1}", DRRead(row, "ItemNCodeName").ToString().Trim(), exception.Message));
                }
            }
		}

		#endregion
	}
}
