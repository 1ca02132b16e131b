/*
 * Builds the business object for stock bill headers. On construction it gets each collaborator it
 * needs, covering data access for headers, details, fiscal periods and outer orders, and business
 * logic for bills, coding rules and configuration, from a factory keyed by TSSPType values. It
 * also overrides a hook that turns an integer SP type code into the name of an operation. That
 * mapping is a fixed lookup with no state of its own.
 */
using DBWork.DBA;
using ZENROVIO.PUB;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALIM;
using ZENROVIO.IBLLIM;
using ZENROVIO.InstallParameter;
using CYSAREX.RMT.Base.Model;
using ZENROVIO.Base.Define;
using ZENROVIO.Base;
using ZENROVIO.Base.Model;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLBD.CodeRule;
using ZENROVIO.Profile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALPT;
using System.Collections.Concurrent;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 业务逻辑类BLLStockBillHeader 的摘要说明。
    /// </summary>
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        #region ====构造函数====
        /// <summary>
        /// Each public collaborator field is filled once by the constructor. The explicit cast
        /// means a factory result of a different type fails with InvalidCastException while the
        /// object is being built.
        /// </summary>
        public IDALStockBillHeader mIMStockBillHeader;
        public IDALStockBillDetail mStockBillDetail;
        public IBLLBDBill mBDBill;
        public IBLLBDBillCodingRule mBDBillCodingRule;
        public IBLLBDBillCoding mBDBillCoding;
        public IDALFDFiscalPeriod mIDALFDFiscalPeriod;
        IBLLStockBillDetail stockBillDetail;
        IDALPTOuterOrdeInStockDetail outerOrderInStockDetail;
        IDALPTOuterOrdeOutStockDetail outerOrderOutStockDetail;
        IDALPTOuterOrderHeader outerOrderHeader;
        public IBLLSBConfig mSBConfig;
        /// <summary>
        /// Each assignment uses a distinct TSSPType key and none reads another field, so the order
        /// of these lines carries no dependency.
        /// </summary>
        public BLLStockBillHeader()
        {
            // The cast interface and the TSSPType key must stay paired. Changing one without the
            // other either breaks the cast or binds the wrong component.
            mIMStockBillHeader = (IDALStockBillHeader)CreateInstanceBySPType(TSSPType.IDALIMStockBillHeader);
            mStockBillDetail = (IDALStockBillDetail)CreateInstanceBySPType(TSSPType.IDALIMStockBillDetail);
            mBDBill = (IBLLBDBill)CreateInstanceBySPType(TSSPType.IBLLBDBill);
            mBDBillCodingRule = (IBLLBDBillCodingRule)CreateInstanceBySPType(TSSPType.IBLLBDBillCodingRule);
            mBDBillCoding = (IBLLBDBillCoding)CreateInstanceBySPType(TSSPType.IBLLBDBillCoding);
            mIDALFDFiscalPeriod = (IDALFDFiscalPeriod)CreateInstanceBySPType(TSSPType.IDALIMFDFiscalPeriod);
            outerOrderInStockDetail = (IDALPTOuterOrdeInStockDetail)CreateInstanceBySPType(TSSPType.IDALPTOuterOrdeInStockDetail);
            outerOrderOutStockDetail = (IDALPTOuterOrdeOutStockDetail)CreateInstanceBySPType(TSSPType.IDALPTOuterOrdeOutStockDetailType);
            outerOrderHeader = (IDALPTOuterOrderHeader)CreateInstanceBySPType(TSSPType.IDALPTOuterOrderHeaderType);
            mSBConfig = (IBLLSBConfig)CreateInstanceBySPType(TSSPType.IBLLSBConfigType);
        }

        /// <summary>
        /// Resolves the operation name for an integer code through one switch. The match is exact,
        /// so a code missing from the switch gets no name.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Starts as the empty string so that any code without a matching case falls through
            // and returns "" rather than null.
            string methodName = "";
            switch (iSPType)
            {

                // For example, iSPType 1014314 sets methodName to "ClearStockZero" and leaves the
                // switch at the following break.
                case 1014314: //清库
                    methodName = "ClearStockZero";
                    break;
                #region StockBillHeader中固定的调用SP的方法名
                // The cases are not in numeric order. That has no effect because each case label
                // is a distinct constant and only the matching one runs.
                case 1014300: //"IMStockBillHeader_Insert"
                    methodName = "IMStockBillHeader_Insert";
                    break;
                case 1014301: //"Update"
                    methodName = "Update";
                    break;

                case 1014303:// "IMStockBillHeader_Approve":
                    methodName = "IMStockBillHeader_Approve";
                    break;
                case 1014304: // "IMStockBillHeader_UnApprove":
                    methodName = "IMStockBillHeader_UnApprove";
                    break;
                case 1014311:
                    methodName = "ReCalculateOutStockPrice";
                    break;
                case 1014312:
                    methodName = "SavePrice";
                    break;
                case 1014313:
                    methodName = "UnCancel";
                    break;
                case 1014302:
                    methodName = "IMStockBillHeader_Delete";
                    break;
                case 1014306:
                    methodName = "Complete";
                    break;
                case 1014307:
                    methodName = "UnComplete";
                    break;
                case 1014308:
                    methodName = "Cancel";
                    break;
                case 1014305: //"GetHeaderDetailByCriterial":
                    methodName = "GetHeaderDetailByCriterial";
                    break;
                case 1014309: //审核某出入库详单的价格
                    methodName = "ApprovePrice";
                    break;
                case 1014310: //反核某出入库详单的价格
                    methodName = "UnApprovePrice";
                    break;
                case 1014316:
                    methodName = "WifiIMStockBillHeaderDetail_Insert";
                    break;
                case 1014315:
                    methodName = "BLLStockBillHeader_CreateOuterOrderOutInStockBill";
                    break;
            }
            // Returns the chosen name, or "" when no case matched. Adding an operation means
            // adding one case here with a code not already used.
            return methodName;
#endregion
        }
        #endregion
    }
}
