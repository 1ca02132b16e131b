/*
 * Business logic for the serial-number (SN) quantities of one invoice detail line, kept per
 * category: frame, fan, glass, board, waist, fitting and other. Each public method reads the
 * line's stored SN record through mSMInvoiceDetailSN, decides from the stored default, fact and
 * stocked-in counts whether and how to change it, and then writes through the same data-access
 * object. The stock-in methods also call InStock on the invoice-detail business object. They then
 * re-read the detail row and report whether its stocked-in quantity has reached its SN quantity.
 * ModifyInStockSN and InStockAllSN wrap their writes in DBHelper.ExecInTrans, while
 * ModifyInStockSN_UnAffair issues its writes directly on the given args.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// Implements IBLLSMInvoiceDetailSN on top of BLLObjectBase. The constructor builds the
    /// data-access object and looks up the invoice-detail business object, so both fields are set
    /// before any method runs.
    /// </summary>
    public class BLLSMInvoiceDetailSN : BLLObjectBase, IBLLSMInvoiceDetailSN
    {
        /// <summary>
        /// Data-access object for the SN records. Every read, check, insert, update and delete in
        /// this class goes through it, and the transactional delegates below capture it as well.
        /// </summary>
        public IDALSMInvoiceDetailSN mSMInvoiceDetailSN;
        /// <summary>
        /// Invoice-detail business object used only by the two ModifyInStockSN variants. They call
        /// its InStock method to pass the total stocked-in quantity to the detail line after the SN
        /// rows change.
        /// </summary>
        public IBLLSMInvoiceDetail mBLLSMInvoiceDetail;
        public BLLSMInvoiceDetailSN()
        {
            // Built by the DataOpeartion factory and cast to the interface; the cast throws
            // InvalidCastException if the factory returns an object of another type.
            mSMInvoiceDetailSN = (IDALSMInvoiceDetailSN)DataOpeartion.CreateSMInvoiceDetailSN();
            // Resolved through BLLHelper's object-lookup event by a numeric key and cast to the
            // invoice-detail interface. A null result casts without error, but the later InStock
            // calls would then throw NullReferenceException.
            mBLLSMInvoiceDetail = (IBLLSMInvoiceDetail)BLLHelper.RaiseGetBLLObjectEvent(1000700);
        }
        #region 重写功能
        /// <summary>
        /// Overrides a BLLObjectBase hook and maps an SPType code, given as an int, to the name
        /// string of the matching public method. The three V2.0 codes and four V2.2 codes each map
        /// to their own name, and any other code yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPName = "";
            switch (iSPType)
            {                

                #region V2.0
                case (int)SPType.ModifyFactSN:
                    strSPName = "ModifyFactSN";
                    break;
                case (int)SPType.ModifyInStockSN:
                    strSPName = "ModifyInStockSN";
                    break;
                case (int)SPType.DeleteByHeaderID:
                    strSPName = "DeleteByHeaderID";
                    break;
                #endregion

                #region V2.2
                case (int)SPType.ModifyDefaultSN:
                    strSPName = "ModifyDefaultSN";
                    break;
                case (int)SPType.DeleteByDetailID:
                    strSPName = "DeleteByDetailID";
                    break;
                case (int)SPType.ModifySNDescription:
                    strSPName = "ModifySNDescription";
                    break;
                case (int)SPType.InStockAllSN:
                    strSPName = "InStockAllSN";
                    break;
                #endregion

                // Unmapped codes give an empty name instead of throwing, so an empty result is how
                // a caller tells there was no match.
                default:
                    strSPName = "";
                    break;
            }
            return strSPName;
        } 
        #endregion

        #region 本地化功能

        #region SN管理（新建单据行）

        /// <summary>
        /// 修改缺省SN信息
        /// </summary>
        /// <param name="InvoiceNo">单据头ID</param>
        /// <param name="InvoiceDetailID">单据明细ID</param>
        /// <param name="DefaultFramSNQty">缺省门框SN数量</param>
        /// <param name="DefaultFanSNQty">缺省门扇SN数量</param>
        /// <param name="DefaultGlassSNQty">缺省玻璃SN数量</param>
        /// <param name="DefaultBoardSNQty">缺省板材SN数量</param>
        /// <param name="DefaultWaistSNQty">缺省腰头SN数量</param>
        /// <param name="DefaultFittingSNQty">缺省配件SN数量</param>
        /// <param name="DefaultOtherSNQty">其他SN数量</param>
        /// <param name="FactFramSNQty">实际门框SN数量</param>
        /// <param name="FactFanSNQty">实际门扇SN数量</param>
        /// <param name="FactGlassSNQty">实际玻璃SN数量</param>
        /// <param name="FactBoardSNQty">实际板材SN数量</param>
        /// <param name="FactWaistSNQty">实际腰头SN数量</param>
        /// <param name="FactFittingSNQty">实际配件SN数量</param>
        /// <param name="FactOtherSNQty">其他SN数量</param>
        public void ModifyDefaultSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_ID DefaultFramSNQty, t_ID DefaultFanSNQty, t_ID DefaultGlassSNQty, t_ID DefaultBoardSNQty, t_ID DefaultWaistSNQty, t_ID DefaultFittingSNQty, t_ID DefaultOtherSNQty, t_ID FactFramSNQty, t_ID FactFanSNQty, t_ID FactGlassSNQty, t_ID FactBoardSNQty, t_ID FactWaistSNQty, t_ID FactFittingSNQty, t_ID FactOtherSNQty)
        {
            // Every quantity, default and fact alike, goes through IsNullToZero before use. Only
            // the seven fact quantities are summed for the check below; the default quantities are
            // just forwarded to the insert or update call.
            FactFramSNQty.IsNullToZero();
            FactFanSNQty.IsNullToZero();
            FactGlassSNQty.IsNullToZero();
            FactBoardSNQty.IsNullToZero();
            FactWaistSNQty.IsNullToZero();
            FactFittingSNQty.IsNullToZero();
            FactOtherSNQty.IsNullToZero();
            DefaultFramSNQty.IsNullToZero();
            DefaultFanSNQty.IsNullToZero();
            DefaultGlassSNQty.IsNullToZero();
            DefaultBoardSNQty.IsNullToZero();
            DefaultWaistSNQty.IsNullToZero();
            DefaultFittingSNQty.IsNullToZero();
            DefaultOtherSNQty.IsNullToZero();
            #region 验证新数据是否大于原已产生SN数
            // The row count picks the path. With at least one row, the existing record is updated,
            // but only if the checks below allow it. With no rows, a new record is inserted, and
            // that insert is the only use of InvoiceNo in this method.
            using (DataTable dtSN = mSMInvoiceDetailSN.GetDefaultByIDExist(args, InvoiceDetailID))
            {
                if (dtSN.Rows.Count > 0)
                {
                    // Any row here ends the method at once, with no write and no exception, so the
                    // caller gets no sign that the change was skipped.
                    using (DataTable dtIsExistSN = mSMInvoiceDetailSN.VerifyIsCreateSNExist(args, InvoiceDetailID))
                    {
                        if (dtIsExistSN.Rows.Count > 0)
                            return;
                    }
                    // The first row supplies the line's stocked-in total and its current SN
                    // quantity. If VerifyIsInStock returns no rows, both checks are skipped and
                    // the update runs.
                    using (DataTable dtIsInStock = mSMInvoiceDetailSN.VerifyIsInStock(args, InvoiceDetailID))
                    {
                        if (dtIsInStock.Rows.Count > 0)
                        {
                            // DBNull in either column counts as 0, so a row with no stocked-in
                            // value is treated as nothing stocked in yet.
                            int InStockSNQty = dtIsInStock.Rows[0]["InStockedQty"] == DBNull.Value ? 0 : Convert.ToInt32(dtIsInStock.Rows[0]["InStockedQty"]);
                            int OldSNQty = dtIsInStock.Rows[0]["SNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dtIsInStock.Rows[0]["SNQty"]);
                            // Once anything on the line has been stocked in, its quantities can no
                            // longer change here, and the call returns silently.
                            if (InStockSNQty > 0)
                            {
                                return;
                            }
                            // The new total is the sum of the seven fact quantities; the default
                            // quantities play no part in this comparison.
                            int? ResultSNQty = FactFramSNQty.Value + FactFanSNQty.Value + FactGlassSNQty.Value + FactBoardSNQty.Value + FactWaistSNQty.Value + FactFittingSNQty.Value + FactOtherSNQty.Value;
                            // Only a strict increase is written. With SNQty 10, a new total of 8
                            // or 10 returns without a change, while 12 goes on to UpdateDefaultSN.
                            // Because ResultSNQty is int?, a null sum would make this comparison
                            // false and let the update through.
                            if (ResultSNQty <= OldSNQty)
                            {
                                return;
                            }
                        }
                    }
                    //修改SN
                    mSMInvoiceDetailSN.UpdateDefaultSN(args, InvoiceDetailID, DefaultFramSNQty, DefaultFanSNQty, DefaultGlassSNQty, DefaultBoardSNQty, DefaultWaistSNQty, DefaultFittingSNQty, DefaultOtherSNQty, FactFramSNQty, FactFanSNQty, FactGlassSNQty, FactBoardSNQty, FactWaistSNQty, FactFittingSNQty, FactOtherSNQty);
                }
                else
                {
                    // First save for this detail line. Default and fact quantities are inserted
                    // together with the header ID, and the existence and stock checks above are
                    // not run on this path.
                    mSMInvoiceDetailSN.InsertDefaultSN(args, InvoiceNo, InvoiceDetailID, DefaultFramSNQty, DefaultFanSNQty, DefaultGlassSNQty, DefaultBoardSNQty, DefaultWaistSNQty, DefaultFittingSNQty, DefaultOtherSNQty, FactFramSNQty, FactFanSNQty, FactGlassSNQty, FactBoardSNQty, FactWaistSNQty, FactFittingSNQty, FactOtherSNQty);
                }
            } 
            #endregion
        }
        #endregion
        #region SN管理（直接定义在保存时执行）
        /// <summary>
        /// 修改实际SN信息（数量）
        /// </summary>
        public void ModifyFactSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID,  t_ID FactFramSNQty, t_ID FactFanSNQty, t_ID FactGlassSNQty, t_ID FactBoardSNQty, t_ID FactWaistSNQty, t_ID FactFittingSNQty, t_ID FactOtherSNQty)
        {
            // Same normalisation as ModifyDefaultSN, but this method takes only the seven fact
            // quantities. They are used both for the size check and for the write.
            FactFramSNQty.IsNullToZero();
            FactFanSNQty.IsNullToZero();
            FactGlassSNQty.IsNullToZero();
            FactBoardSNQty.IsNullToZero();
            FactWaistSNQty.IsNullToZero();
            FactFittingSNQty.IsNullToZero();
            FactOtherSNQty.IsNullToZero();
            #region 验证新数据是否大于原已产生SN数
            // Same decision as ModifyDefaultSN: an existing record is updated once the checks
            // pass, and a missing one is inserted together with InvoiceNo.
            using (DataTable dtSN = mSMInvoiceDetailSN.GetDefaultByIDExist(args, InvoiceDetailID))
            {
                if (dtSN.Rows.Count > 0)
                {
                    // Any row here ends the method with no write and no error.
                    using (DataTable dtIsExistSN = mSMInvoiceDetailSN.VerifyIsCreateSNExist(args, InvoiceDetailID))
                    {
                        if (dtIsExistSN.Rows.Count > 0)
                            return;
                    }
                    // Unlike ModifyDefaultSN, this calls VerifyIsInStockFew. Its first row's
                    // InStockedQty and SNQty are read the same way, and an empty result lets the
                    // update run without either check.
                    using (DataTable dtIsInStock = mSMInvoiceDetailSN.VerifyIsInStockFew(args, InvoiceDetailID))
                    {
                        if (dtIsInStock.Rows.Count > 0)
                        {
                            int InStockSNQty = dtIsInStock.Rows[0]["InStockedQty"] == DBNull.Value ? 0 : Convert.ToInt32(dtIsInStock.Rows[0]["InStockedQty"]);
                            int OldSNQty = dtIsInStock.Rows[0]["SNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dtIsInStock.Rows[0]["SNQty"]);
                            // Any stocked-in quantity on the line blocks the change silently.
                            if (InStockSNQty > 0)
                            {
                                return;
                            }
                            //获取新数量
                            int? FactQty = FactFramSNQty.Value + FactFanSNQty.Value + FactGlassSNQty.Value + FactBoardSNQty.Value + FactWaistSNQty.Value + FactFittingSNQty.Value + FactOtherSNQty.Value;
                            // Only a strict increase is written. With SNQty 6, a FactQty of 6
                            // returns here, while 7 goes on to UpdateFactSN.
                            if (FactQty <= OldSNQty)
                            {
                                return;
                            }
                        }
                    }//修改SN
                    // Only the fact quantities are passed to the update; no default quantities are
                    // sent on this path.
                    mSMInvoiceDetailSN.UpdateFactSN(args, InvoiceDetailID, FactFramSNQty, FactFanSNQty, FactGlassSNQty, FactBoardSNQty, FactWaistSNQty, FactFittingSNQty, FactOtherSNQty);
                }
                else
                {
                    // Inserts a new record that carries only fact quantities, keyed by both the
                    // header ID and the detail ID.
                    mSMInvoiceDetailSN.InsertFactSN(args, InvoiceNo, InvoiceDetailID, FactFramSNQty, FactFanSNQty, FactGlassSNQty, FactBoardSNQty, FactWaistSNQty, FactFittingSNQty, FactOtherSNQty);
                }
            } 
            #endregion

        }

        /// <summary>
        /// 修改SN的序列号描述
        /// </summary>
        /// <param name="InvoiceNo">单据头ID</param>
        /// <param name="InvoiceDetailID">单据明细ID</param>
        /// <param name="SNDescription">序列号描述</param>
        public void ModifySNDescription(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_nDesc SNDescription)
        {
            // Passes the call straight to the data layer with no checks. Both IDs are forwarded,
            // while the quantity methods key their checks on the detail ID alone.
            mSMInvoiceDetailSN.ModifySNDescription(args, InvoiceNo, InvoiceDetailID, SNDescription);
        }
        #endregion
       

        #region SN管理（入库操作）

        /// <summary>
        /// 入库操作
        /// </summary>
        /// <param name="InvoiceDetailID">单据明细ID</param>
        public void InStockAllSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_DTSmall InStockTime)
        {
            // A missing stock-in time defaults to the current local time. The value is set on
            // InStockTime before the delegate captures it, so both stock-in calls inside the
            // transaction get the same time.
            if (!InStockTime.Value.HasValue)
            {
                InStockTime.Value = DateTime.Now;
            }
            // A new BLLSMInvoiceDetail is built here instead of using mBLLSMInvoiceDetail. It
            // handles the closed check now and the auto-complete step after the transaction.
            BLLSMInvoiceDetail bllInvoiceDetail = new BLLSMInvoiceDetail();
            // The bill-modify check and the closed check run before any read or write. They run
            // even when the line turns out below to have no SN record.
            new BLLSMModifyBillHeader().VerifyBillIsModify(args, InvoiceDetailID);
            bllInvoiceDetail.VerifyBillIsClosed(args, InvoiceDetailID);
            // Looked up from BLLHelper by a numeric key. It is used only after the transaction, to
            // start a refresh for this detail line.
            IBLLAutoFlesh autoFlesh = (IBLLAutoFlesh)BLLHelper.RaiseGetBLLObjectEvent(1010050);
            // A line with no SN record returns here. Nothing is stocked in, no auto-complete runs
            // and no refresh starts.
            DataTable dtIvDef = (DataTable)mSMInvoiceDetailSN.GetDefaultByID(args, InvoiceDetailID);
            if (dtIvDef.Rows.Count == 0)
            {
                return;
            }
            // The simple-bill permission is read once, outside the transaction, and decides which
            // SN-level stock-in call the delegate makes.
            bool check = PermissionControl.App_SimpleBill;
            DataRow dr = dtIvDef.Rows[0];
            #region 更新单据明细的入库数
            int framid, fanid, glassid, boardid, waistid, fittingid, otherid, total;
            // These locals hold the stored fact quantities for each category, read from the record
            // rather than from the caller, with DBNull treated as 0.
            framid = dr["FactFramSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFramSNQty"]);
            fanid = dr["FactFanSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFanSNQty"]);
            glassid = dr["FactGlassSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactGlassSNQty"]);
            boardid = dr["FactBoardSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactBoardSNQty"]);
            waistid = dr["FactWaistSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactWaistSNQty"]);
            fittingid = dr["FactFittingSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFittingSNQty"]);
            otherid = dr["FactOtherSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactOtherSNQty"]);
            // Sum of the seven stored fact quantities. For example, 4 frame, 8 fan and 2 glass,
            // with the rest null, give 14. The total is passed to InStockAllDirect alongside the
            // per-category values.
            total = framid + fanid + glassid + boardid + waistid + fittingid + otherid;
            #endregion
            // The delegate captures the IDs, the quantities, InStockTime and check. It receives
            // its own args from ExecInTrans, so both data calls inside it use that args and not
            // the outer one.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate myDelegate = delegate(ZENROVIO.DALProfile.DALExecuteArgs myargs)
            {
                // The stored fact quantities and their total are written as stocked in first. The
                // SN-level stock-in call that follows runs after it, inside the same delegate.
                mSMInvoiceDetailSN.InStockAllDirect(myargs, InvoiceNo, InvoiceDetailID, new t_ID(framid), new t_ID(fanid), new t_ID(glassid), new t_ID(boardid), new t_ID(waistid), new t_ID(fittingid), new t_ID(otherid), new t_ID(total), InStockTime);
                //板材在简单单据模式下，可以超量入库
                if (check)
                {
                    mSMInvoiceDetailSN.IMSNAllInStock4SimpleBill(myargs, InvoiceDetailID, InStockTime);
                }
                else
                {
                    mSMInvoiceDetailSN.IMSNAllInStock(myargs, InvoiceDetailID, InStockTime);
                }
            };
            // Only the delegate runs under ExecInTrans. The auto-complete and refresh calls below
            // use the outer args and run only after ExecInTrans returns.
            DBHelper.ExecInTrans(args, myDelegate);
            // Auto-completion is checked for the whole header, through InvoiceNo, after this
            // line's stock-in has been written.
            bllInvoiceDetail.BillAutoComplete(args, InvoiceNo);
            // Starts the refresh for this detail line, passing an empty header ID and a status of
            // 0.
            autoFlesh.StartReFlesh(args, default(t_BigID), InvoiceDetailID, new t_Status((byte?)0));
        }

        /// <summary>
        /// 修改指定的实际入库数据（将所有未入库状态的SN全部入库)
        /// </summary>
        /// <param name="InvoiceDetailID">单据明细ID</param>
        public void ModifyInStockSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_ID InStockFramSNQty, t_ID InStockFanSNQty, t_ID InStockGlassSNQty, t_ID InStockBoardSNQty, t_ID InStockWaistSNQty, t_ID InStockFittingSNQty, t_ID InStockOtherSNQty, out t_Bool IsAllInStocked, t_nDesc InStockDescription)
        {
            // IsAllInStocked starts at 0 and is set to 1 only by the completion check at the end.
            // Assigning it first meets the out-parameter rule on every path, including the throws
            // below.
            IsAllInStocked = new t_Bool((byte?)0);//该单据没有入库完成
            // The seven requested amounts are copied into new t_ID objects. Only these copies are
            // normalised and reduced below; the parameter objects are not written by this method.
            t_ID FramSNQty = new t_ID(InStockFramSNQty.Value);
            t_ID FanSNQty = new t_ID(InStockFanSNQty.Value);
            t_ID GlassSNQty = new t_ID(InStockGlassSNQty.Value);
            t_ID BoardSNQty = new t_ID(InStockBoardSNQty.Value);
            t_ID WaistSNQty = new t_ID(InStockWaistSNQty.Value);
            t_ID FittingSNQty = new t_ID(InStockFittingSNQty.Value);
            t_ID OtherSNQty = new t_ID(InStockOtherSNQty.Value);
            FramSNQty.IsNullToZero();
            FanSNQty.IsNullToZero();
            GlassSNQty.IsNullToZero();
            BoardSNQty.IsNullToZero();
            WaistSNQty.IsNullToZero();
            FittingSNQty.IsNullToZero();
            OtherSNQty.IsNullToZero();
            // totalQty is fixed here from the requested amounts, before the per-category split
            // below, and it is what InStock receives on both paths. For example, requests of 3
            // frame and -1 glass give 2.
            t_Qty totalQty = new t_Qty((decimal?)(FramSNQty.Value + FanSNQty.Value + GlassSNQty.Value + BoardSNQty.Value + WaistSNQty.Value + FittingSNQty.Value + OtherSNQty.Value));//数量总和

            #region 获取单据明细缺省的SN信息
            // The stored record picks the path. With a row, each request is split against that
            // category's stored fact and stocked-in counts. Without one, a record is created from
            // the requests, and every request must then be non-negative.
            using (DataTable dtIvDef = (DataTable)mSMInvoiceDetailSN.GetDefaultByID(args, InvoiceDetailID))
            {
                if (dtIvDef.Rows.Count > 0)
                {
                    #region 存在则修改
                    DataRow dr = dtIvDef.Rows[0];
                    // The fact quantities are each category's capacity, and the InStocked columns
                    // hold what is already in. DBNull counts as 0 for both.
                    int FactFram = dr["FactFramSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFramSNQty"]);
                    int FactFan = dr["FactFanSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFanSNQty"]);
                    int FactGlass = dr["FactGlassSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactGlassSNQty"]);
                    int FactBoard = dr["FactBoardSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactBoardSNQty"]);
                    int FactWaist = dr["FactWaistSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactWaistSNQty"]);
                    int FactFitting = dr["FactFittingSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFittingSNQty"]);
                    int FactOther = dr["FactOtherSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactOtherSNQty"]);
                    int InStockedFram = dr["InStockedFramSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedFramSNQty"]);
                    int InStockedFan = dr["InStockedFanSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedFanSNQty"]);
                    int InStockedGlass = dr["InStockedGlassSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedGlassSNQty"]);
                    int InStockedWaist = dr["InStockedWaistSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedWaistSNQty"]);
                    int InStockedBoard = dr["InStockedBoardSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedBoardSNQty"]);
                    int InStockedFitting = dr["InStockedFittingSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedFittingSNQty"]);
                    int InStockedOther = dr["InStockedOhterSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedOhterSNQty"]);
                    // The In* locals collect the signed change for each category that
                    // UpdateInStockSN receives. Each starts at 0.
                    int InFram = 0, InFan = 0, InGlass = 0, InBoard = 0, InWaist = 0, InFitting = 0, InOther = 0;

                    //门框
                    if (FramSNQty.Value >= 0)
                    {
                        // A non-negative request is capped at the room left, which is fact minus
                        // stocked-in. With 10 fact and 7 in, a request of 5 gives InFram 3 and
                        // leaves 2 on the copy, while a request of 2 gives InFram 2 and leaves 0.
                        // Only InFram goes to the update.
                        if (FramSNQty.Value > FactFram - InStockedFram)
                        {
                            InFram = FactFram - InStockedFram;
                            FramSNQty.Value = FramSNQty.Value - (FactFram - InStockedFram);
                        }
                        else
                        {
                            InFram = FramSNQty.Value.Value;
                            FramSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        // A negative request is a return, capped at what is already stocked in.
                        // With 7 in, -4 gives InFram -4, while -9 gives InFram -7 and leaves -2 on
                        // the copy. The excess is dropped without an error here, whereas
                        // ModifyInStockSN_UnAffair throws in this case.
                        int ReturnFram = 0 - FramSNQty.Value.Value;
                        if (ReturnFram <= InStockedFram)
                        {
                            InFram = FramSNQty.Value.Value;
                            FramSNQty.Value = 0;
                        }
                        else
                        {
                            InFram = -InStockedFram;
                            FramSNQty.Value = -(ReturnFram - InStockedFram);
                        }
                    }
                    //门扇
                    if (FanSNQty.Value >= 0)
                    {
                        // Fan, glass, fitting, board, waist and other each apply the same two caps
                        // as the frame block above, using only their own stored fact and
                        // stocked-in counts.
                        if (FanSNQty.Value > FactFan - InStockedFan)
                        {
                            InFan = FactFan - InStockedFan;
                            FanSNQty.Value = FanSNQty.Value - (FactFan - InStockedFan);
                        }
                        else
                        {
                            InFan = FanSNQty.Value.Value;
                            FanSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        int ReturnFan = 0 - FanSNQty.Value.Value;
                        if (ReturnFan <= InStockedFan)
                        {
                            InFan = FanSNQty.Value.Value;
                            FanSNQty.Value = 0;
                        }
                        else
                        {
                            InFan = -InStockedFan;
                            FanSNQty.Value = -(ReturnFan - InStockedFan);
                        }
                    }
                    //玻璃
                    if (GlassSNQty.Value >= 0)
                    {
                        if (GlassSNQty.Value > FactGlass - InStockedGlass)
                        {
                            InGlass = FactGlass - InStockedGlass;
                            GlassSNQty.Value = GlassSNQty.Value - (FactGlass - InStockedGlass);
                        }
                        else
                        {
                            InGlass = GlassSNQty.Value.Value;
                            GlassSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        int ReturnGlass = 0 - GlassSNQty.Value.Value;
                        if (ReturnGlass <= InStockedGlass)
                        {
                            InGlass = GlassSNQty.Value.Value;
                            GlassSNQty.Value = 0;
                        }
                        else
                        {
                            InGlass = -InStockedGlass;
                            GlassSNQty.Value = -(ReturnGlass - InStockedGlass);
                        }
                    }
                    //配件
                    if (FittingSNQty.Value >= 0)
                    {
                        // Fittings come before boards here. The order does not change any result,
                        // because no category reads another category's values.
                        if (FittingSNQty.Value > FactFitting - InStockedFitting)
                        {
                            InFitting = FactFitting - InStockedFitting;
                            FittingSNQty.Value = FittingSNQty.Value - (FactFitting - InStockedFitting);
                        }
                        else
                        {
                            InFitting = FittingSNQty.Value.Value;
                            FittingSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        int ReturnFitting = 0 - FittingSNQty.Value.Value;
                        if (ReturnFitting <= InStockedFitting)
                        {
                            InFitting = FittingSNQty.Value.Value;
                            FittingSNQty.Value = 0;
                        }
                        else
                        {
                            InFitting = -InStockedFitting;
                            FittingSNQty.Value = -(ReturnFitting - InStockedFitting);
                        }
                    }
                    //板材
                    if (BoardSNQty.Value >= 0)
                    {
                        if (BoardSNQty.Value > FactBoard - InStockedBoard)
                        {
                            InBoard = FactBoard - InStockedBoard;
                            BoardSNQty.Value = BoardSNQty.Value - (FactBoard - InStockedBoard);
                        }
                        else
                        {
                            InBoard = BoardSNQty.Value.Value;
                            BoardSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        int ReturnBoard = 0 - BoardSNQty.Value.Value;
                        if (ReturnBoard <= InStockedBoard)
                        {
                            InBoard = BoardSNQty.Value.Value;
                            BoardSNQty.Value = 0;
                        }
                        else
                        {
                            InBoard = -InStockedBoard;
                            BoardSNQty.Value = -(ReturnBoard - InStockedBoard);
                        }
                    }
                    //腰头
                    if (WaistSNQty.Value >= 0)
                    {
                        if (WaistSNQty.Value > FactWaist - InStockedWaist)
                        {
                            InWaist = FactWaist - InStockedWaist;
                            WaistSNQty.Value = WaistSNQty.Value - (FactWaist - InStockedWaist);
                        }
                        else
                        {
                            InWaist = WaistSNQty.Value.Value;
                            WaistSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        int ReturnWaist = 0 - WaistSNQty.Value.Value;
                        if (ReturnWaist <= InStockedWaist)
                        {
                            InWaist = WaistSNQty.Value.Value;
                            WaistSNQty.Value = 0;
                        }
                        else
                        {
                            InWaist = -InStockedWaist;
                            WaistSNQty.Value = -(ReturnWaist - InStockedWaist);
                        }
                    }
                    //其他
                    if (OtherSNQty.Value >= 0)
                    {
                        if (OtherSNQty.Value > FactOther - InStockedOther)
                        {
                            InOther = FactOther - InStockedOther;
                            OtherSNQty.Value = OtherSNQty.Value - (FactOther - InStockedOther);
                        }
                        else
                        {
                            InOther = OtherSNQty.Value.Value;
                            OtherSNQty.Value = 0;
                        }
                    }
                    else
                    {
                        int ReturnOther = 0 - OtherSNQty.Value.Value;
                        if (ReturnOther <= InStockedOther)
                        {
                            InOther = OtherSNQty.Value.Value;
                            OtherSNQty.Value = 0;
                        }
                        else
                        {
                            InOther = -InStockedOther;
                            OtherSNQty.Value = -(ReturnOther - InStockedOther);
                        }
                    }

                    // The SN update and the detail-line InStock call share one ExecInTrans
                    // delegate, so they run on the transaction's args rather than the outer args.
                    ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate updateDelegate = delegate(ZENROVIO.DALProfile.DALExecuteArgs myargs)
                    {
                        // Writes the signed, capped change for each category together with the
                        // stock-in description.
                        mSMInvoiceDetailSN.UpdateInStockSN(myargs, InvoiceDetailID, new t_ID(InFram), new t_ID(InFan), new t_ID(InGlass), new t_ID(InBoard), new t_ID(InWaist), new t_ID(InFitting), new t_ID(InOther), InStockDescription);
                        // InStock gets an empty header ID, three flag arguments and totalQty,
                        // which was computed from the requests before capping.
                        mBLLSMInvoiceDetail.InStock(myargs, default(t_BigID), InvoiceDetailID, new t_Bool((byte?)0), default(t_Bool), new t_Bool((byte?)0), totalQty);
                    };
                    DBHelper.ExecInTrans(args, updateDelegate);
                    #endregion
                }
                else
                {
                    #region 创建SN
                    // With no stored record, there is no stocked-in count to return against. Any
                    // negative request throws here, before anything is written.
                    if (FramSNQty.Value < 0)
                        throw new Exception("门框入库数必须大于0！");
                    if (FanSNQty.Value < 0)
                        throw new Exception("门扇入库数必须大于0！");
                    if (GlassSNQty.Value < 0)
                        throw new Exception("玻璃入库数必须大于0！");
                    if (BoardSNQty.Value < 0)
                        throw new Exception("板材入库数必须大于0！");
                    if (WaistSNQty.Value < 0)
                        throw new Exception("腰头入库数必须大于0！");
                    if (FittingSNQty.Value < 0)
                        throw new Exception("配件入库数必须大于0！");
                    if (OtherSNQty.Value < 0)
                        throw new Exception("其他标签入库数必须大于0！");
                    // The insert and the InStock call again share one transactional delegate. The
                    // normalised copies are inserted as they are, with no cap against fact
                    // quantities, because none are stored yet.
                    ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate insertDelegate = delegate(ZENROVIO.DALProfile.DALExecuteArgs myargs)
                    {
                        //创建序列号
                        mSMInvoiceDetailSN.InsertInStockSN(myargs, InvoiceNo, InvoiceDetailID, FramSNQty, FanSNQty, GlassSNQty, BoardSNQty, WaistSNQty, FittingSNQty, OtherSNQty, InStockDescription);
                        mBLLSMInvoiceDetail.InStock(myargs, default(t_BigID), InvoiceDetailID, new t_Bool((byte?)0), default(t_Bool), new t_Bool((byte?)0), totalQty);
                    };
                    DBHelper.ExecInTrans(args, insertDelegate);
                    #endregion
                }
            }
            #endregion
            #region 根据单据明细的入库数判断是否是全部入库完成
            // The completion check re-reads the detail line after the writes, using the outer
            // args, outside the transaction.
            using (DataTable dtIvStock = (DataTable)mSMInvoiceDetailSN.GetSMInvoiceDetailByInvoiceDetailID(args, InvoiceDetailID))
            {
                // If the detail row is missing, IsAllInStocked stays 0.
                if (dtIvStock.Rows.Count > 0)
                {
                    DataRow drow = dtIvStock.Rows[0];
                    // Both totals treat DBNull as 0, so a line with neither value set also
                    // compares equal and is reported as complete.
                    decimal SnQty = drow["SNQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drow["SNQty"]);
                    decimal instockQty = drow["InStockedQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drow["InStockedQty"]);//该单据明细行的入库数量
                    // With SNQty 20, a line stocked in to exactly 20 is complete, while 19 or 21
                    // leaves the flag at 0.
                    if (SnQty == instockQty) //入库总数等于SN数量
                    {
                        IsAllInStocked.Value = (byte)1;//该单据已经入库完成
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 修改指定的实际入库数据（将所有未入库状态的SN全部入库)
        /// </summary>
        /// <param name="InvoiceDetailID">单据明细ID</param>
        public void ModifyInStockSN_UnAffair(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_ID InStockFrame, t_ID InStockFan, t_ID InStockGlass, t_ID InStockBoard, t_ID InStockWaist, t_ID InStockFitting, t_ID InStockOther, out t_Bool IsAllInStocked,t_nDesc InStockDescription)
        {
            ((IBLLSMModifyBillHeader)BLLHelper.RaiseGetBLLObjectEvent(1009901)).VerifyBillIsModify(args, InvoiceDetailID);
            // The bill-modify check on the line above runs before anything else. IsAllInStocked
            // then starts at 0 and changes only in the completion check at the end.
            IsAllInStocked = new t_Bool((byte?)0);//该单据没有入库完成
            // Unlike ModifyInStockSN, this method normalises the parameter objects themselves and
            // reduces them below, without taking copies first.
            InStockOther.IsNullToZero();
            InStockFrame.IsNullToZero();
            InStockFan.IsNullToZero();
            InStockGlass.IsNullToZero();
            InStockBoard.IsNullToZero();
            InStockWaist.IsNullToZero();
            InStockFitting.IsNullToZero();
            // InSNQty is the sum of the requests before the split. For example, 5 frame and -2 fan
            // give 3, and that is the value InStock receives.
            t_Qty InSNQty = new t_Qty((decimal?)(InStockFrame.Value + InStockFan.Value + InStockGlass.Value + InStockBoard.Value + InStockWaist.Value + InStockFitting.Value + InStockOther.Value));//数量总和

            #region 获取单据明细缺省的SN信息
            // With a stored record, the requests are split per category; otherwise a record is
            // created. No ExecInTrans is opened on either path, so every write uses args exactly
            // as given.
            using (DataTable dtIvDef = (DataTable)mSMInvoiceDetailSN.GetDefaultByID(args, InvoiceDetailID))
            {
                if (dtIvDef.Rows.Count > 0)
                {
                    #region 存在则修改
                    DataRow dr = dtIvDef.Rows[0];
                    // Stored capacities and stocked-in counts are read the same way as in
                    // ModifyInStockSN, with DBNull as 0.
                    int FactFramSNQty = dr["FactFramSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFramSNQty"]);
                    int FactFanSNQty = dr["FactFanSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFanSNQty"]);
                    int FactGlassSNQty = dr["FactGlassSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactGlassSNQty"]);
                    int FactBoardSNQty = dr["FactBoardSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactBoardSNQty"]);
                    int FactWaistSNQty = dr["FactWaistSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactWaistSNQty"]);
                    int FactFittingSNQty = dr["FactFittingSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactFittingSNQty"]);
                    int FactOtherSNQty = dr["FactOtherSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FactOtherSNQty"]);
                    int InStockedFram = dr["InStockedFramSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedFramSNQty"]);
                    int InStockedFan = dr["InStockedFanSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedFanSNQty"]);
                    int InStockedGlass = dr["InStockedGlassSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedGlassSNQty"]);
                    int InStockedWaist = dr["InStockedWaistSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedWaistSNQty"]);
                    int InStockedBoard = dr["InStockedBoardSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedBoardSNQty"]);
                    int InStockedFitting = dr["InStockedFittingSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedFittingSNQty"]);
                    int InStockedOther = dr["InStockedOhterSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedOhterSNQty"]);
                    int InFram = 0, InFan = 0, InGlass = 0, InBoard = 0, InWaist = 0, InFitting = 0, InOther = 0;

                    //门框
                    if (InStockFrame.Value > 0)
                    {
                        // Only a strictly positive request takes this branch. It is capped at fact
                        // minus stocked-in, so with 10 fact and 7 in, a request of 5 gives 3.
                        if (InStockFrame.Value > FactFramSNQty - InStockedFram)
                        {
                            InFram = FactFramSNQty - InStockedFram;
                            InStockFrame.Value = InStockFrame.Value - (FactFramSNQty - InStockedFram);
                        }
                        else
                        {
                            InFram = InStockFrame.Value.Value;
                            InStockFrame.Value = 0;
                        }
                    }
                    else
                    {
                        // Zero and negative requests land here. A return larger than the
                        // stocked-in count throws, with a message naming the category; for
                        // example, -9 against 7 in. Otherwise the full amount applies, so -4 gives
                        // InFram -4 and 0 gives 0.
                        if (0 - InStockFrame.Value.Value > InStockedFram)
                        {
                            throw new Exception("门框退货数超出已入库数，无法执行退货操作！");
                        }
                        InFram = InStockFrame.Value.Value;
                        InStockFrame.Value = 0;
                    }
                    //门扇
                    if (InStockFan.Value > 0)
                    {
                        // The remaining categories repeat the frame rule: a surplus stock-in is
                        // capped, and an excessive return throws. Nothing is written until all
                        // seven categories are done, so a throw from a later category discards the
                        // changes already computed for earlier ones.
                        if (InStockFan.Value > FactFanSNQty - InStockedFan)
                        {
                            InFan = FactFanSNQty - InStockedFan;
                            InStockFan.Value = InStockFan.Value - (FactFanSNQty - InStockedFan);
                        }
                        else
                        {
                            InFan = InStockFan.Value.Value;
                            InStockFan.Value = 0;
                        }
                    }
                    else
                    {
                        if (0 - InStockFan.Value.Value > InStockedFan)
                        {
                            throw new Exception("门扇退货数超出已入库数，无法执行退货操作！");
                        }
                        InFan = InStockFan.Value.Value;
                        InStockFan.Value = 0;
                    }
                    //玻璃
                    if (InStockGlass.Value > 0)
                    {
                        if (InStockGlass.Value > FactGlassSNQty - InStockedGlass)
                        {
                            InGlass = FactGlassSNQty - InStockedGlass;
                            InStockGlass.Value = InStockGlass.Value - (FactGlassSNQty - InStockedGlass);
                        }
                        else
                        {
                            InGlass = InStockGlass.Value.Value;
                            InStockGlass.Value = 0;
                        }
                    }
                    else
                    {
                        if (0 - InStockGlass.Value.Value > InStockedGlass)
                        {
                            throw new Exception("玻璃退货数超出已入库数，无法执行退货操作！");
                        }
                        InGlass = InStockGlass.Value.Value;
                        InStockGlass.Value = 0;
                    }
                    //配件
                    if (InStockFitting.Value > 0)
                    {
                        if (InStockFitting.Value > FactFittingSNQty - InStockedFitting)
                        {
                            InFitting = FactFittingSNQty - InStockedFitting;
                            InStockFitting.Value = InStockFitting.Value - (FactFittingSNQty - InStockedFitting);
                        }
                        else
                        {
                            InFitting = InStockFitting.Value.Value;
                            InStockFitting.Value = 0;
                        }
                    }
                    else
                    {
                        if (0 - InStockFitting.Value.Value > InStockedFitting)
                        {
                            throw new Exception("配件退货数超出已入库数，无法执行退货操作！");
                        }
                        InFitting = InStockFitting.Value.Value;
                        InStockFitting.Value = 0;
                    }
                    //板材
                    if (InStockBoard.Value > 0)
                    {
                        if (InStockBoard.Value > FactBoardSNQty - InStockedBoard)
                        {
                            InBoard = FactBoardSNQty - InStockedBoard;
                            InStockBoard.Value = InStockBoard.Value - (FactBoardSNQty - InStockedBoard);
                        }
                        else
                        {
                            InBoard = InStockBoard.Value.Value;
                            InStockBoard.Value = 0;
                        }
                    }
                    else
                    {
                        if (0 - InStockBoard.Value.Value > InStockedBoard)
                        {
                            throw new Exception("板材退货数超出已入库数，无法执行退货操作！");
                        }
                        InBoard = InStockBoard.Value.Value;
                        InStockBoard.Value = 0;
                    }
                    //腰头
                    if (InStockWaist.Value > 0)
                    {
                        if (InStockWaist.Value > FactWaistSNQty - InStockedWaist)
                        {
                            InWaist = FactWaistSNQty - InStockedWaist;
                            InStockWaist.Value = InStockWaist.Value - (FactWaistSNQty - InStockedWaist);
                        }
                        else
                        {
                            InWaist = InStockWaist.Value.Value;
                            InStockWaist.Value = 0;
                        }
                    }
                    else
                    {
                        if (0 - InStockWaist.Value.Value > InStockedWaist)
                        {
                            throw new Exception("腰头退货数超出已入库数，无法执行退货操作！");
                        }
                        InWaist = InStockWaist.Value.Value;
                        InStockWaist.Value = 0;
                    }
                    //其他
                    if (InStockOther.Value > 0)
                    {
                        if (InStockOther.Value > FactOtherSNQty - InStockedOther)
                        {
                            InOther = FactOtherSNQty - InStockedOther;
                            InStockOther.Value = InStockOther.Value - (FactOtherSNQty - InStockedOther);
                        }
                        else
                        {
                            InOther = InStockOther.Value.Value;
                            InStockOther.Value = 0;
                        }
                    }
                    else
                    {
                        if (0 - InStockOther.Value.Value > InStockedOther)
                        {
                            throw new Exception("其他退货数超出已入库数，无法执行退货操作！");
                        }
                        InOther = InStockOther.Value.Value;
                        InStockOther.Value = 0;
                    }

                    // Both writes happen only after all seven categories pass. A return that
                    // throws above therefore leaves the stored data unchanged.
                    mSMInvoiceDetailSN.UpdateInStockSN(args, InvoiceDetailID, new t_ID(InFram), new t_ID(InFan), new t_ID(InGlass), new t_ID(InBoard), new t_ID(InWaist), new t_ID(InFitting), new t_ID(InOther), InStockDescription);
                    mBLLSMInvoiceDetail.InStock(args, default(t_BigID), InvoiceDetailID, new t_Bool((byte?)0), default(t_Bool), new t_Bool((byte?)0), InSNQty);
                    #endregion
                }
                else
                {
                    #region 创建SN
                    // With no stored record, any negative request throws before anything is
                    // written.
                    if (InStockFrame.Value < 0)
                        throw new Exception("门框入库数必须大于0！");
                    if (InStockFan.Value < 0)
                        throw new Exception("门扇入库数必须大于0！");
                    if (InStockGlass.Value < 0)
                        throw new Exception("玻璃入库数必须大于0！");
                    if (InStockBoard.Value < 0)
                        throw new Exception("板材入库数必须大于0！");
                    if (InStockWaist.Value < 0)
                        throw new Exception("腰头入库数必须大于0！");
                    if (InStockFitting.Value < 0)
                        throw new Exception("配件入库数必须大于0！");
                    if (InStockOther.Value < 0)
                        throw new Exception("其他标签入库数必须大于0！");
                    //创建序列号
                    mSMInvoiceDetailSN.InsertInStockSN(args, InvoiceNo, InvoiceDetailID, InStockFrame, InStockFan, InStockGlass, InStockBoard, InStockWaist, InStockFitting, InStockOther, InStockDescription);
                    // InStock follows the insert with the total computed before any split, again
                    // on the outer args.
                    mBLLSMInvoiceDetail.InStock(args, default(t_BigID), InvoiceDetailID, new t_Bool((byte?)0), default(t_Bool), new t_Bool((byte?)0), InSNQty);
                    #endregion
                }
            }
            #endregion
            #region 根据单据明细的入库数判断是否是全部入库完成
            // Same completion check as ModifyInStockSN: equal SN and stocked-in totals, with
            // DBNull as 0, set IsAllInStocked to 1. For example, 20 and 20 complete the line.
            using (DataTable dtIvStock = (DataTable)mSMInvoiceDetailSN.GetSMInvoiceDetailByInvoiceDetailID(args, InvoiceDetailID))
            {
                if (dtIvStock.Rows.Count > 0)
                {
                    DataRow drow = dtIvStock.Rows[0];
                    decimal SnQty = drow["SNQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drow["SNQty"]);
                    decimal instockQty = drow["InStockedQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drow["InStockedQty"]);//该单据明细行的入库数量
                    if (SnQty == instockQty) //入库总数等于SN数量
                    {
                        IsAllInStocked.Value = (byte)1;//该单据已经入库完成
                    }
                }
            }
            #endregion
        } 
        #endregion

        #region SN管理（删除操作）

        ///<summary>
        ///通过单据明细ID删除该单据明细下产生的序列号（明细级删除)
        /// </summary>
        /// <param name="InvoiceDetailID">单据明细行ID</param>
        public void DeleteByDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Deletes one detail line's SN data in a single data-layer call, with none of the
            // bill-modify or stock checks that the stock-in methods run.
            mSMInvoiceDetailSN.DeleteByDetailID(args, InvoiceDetailID);
        } 
        #endregion

        #region SN管理（删除操作）

        /// <summary>
        /// 通过单据ID删除该单据下产生的序列号（表头级删除)     
        /// </summary>
        /// <param name="InvoiceNo">单据头ID</param>
        public void DeleteByHeaderID(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            // Header-level counterpart of DeleteByDetailID: the SN data under the given header ID
            // is deleted in one data-layer call, again without any checks.
            mSMInvoiceDetailSN.DeleteByHeaderID(args, InvoiceNo);
        } 
        #endregion

        #endregion
    }
}
