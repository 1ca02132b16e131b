/*
 * Sets up the data-access objects used by formula import and, on the client, turns a
 * stored-procedure type code into a method name. The constructor gets each data-access object from
 * one of three base factories (CreateMMDAL, CreateNDAL, CreateWPDAL) by a string key. The override
 * then gives a name only when IsClient is true.
 */
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.Contants;
using System.Data;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        #region 变量

        private IDALBDFormulaImport m_DALFormulaImport;
        private IDALBDUpdateFormulaFromServer m_DALUpdateFormulaFromServer;
        private IDALBDNCode m_DALBDNCode;
        public IDALBDNCodeClass mBDNCodeClass;
        public IDALWPFactorySeriesLevel mWPFactorySeriesLevel;        
       
        public IDALBDNCodeTreeView mBDNCodeTV;
        private DataView m_WPProductDataView;
        private DataView m_WPSpecTypeDataView;
       
        private DataView m_BDAccessoryDataView;
        private DataView m_WPSpecItemDataView;
        private DataView m_BDAccessoryItemDataView;
        //公式导入成功的BOMNCodeItemID
        private long m_lBOMNCodeItemID;
        //产品类别有被275公式应用的BOMNCodeItemID
        private string m_strBOMNCodeItemIDDS275;
        /// <summary>
        /// Format template: {0} takes the factory, {1} the original key, and {2} is added after a
        /// space so it can extend the clause, e.g. 5, 12, "and X" gives "FactoryID = 5 and
        /// OriginalKeyID= 12 and X".
        /// </summary>
        private string strFilter2 = "FactoryID = {0} and OriginalKeyID= {1} {2}";
        private Dictionary<long, long> m_BDNCodeClass_TempKeyID;
        private Dictionary<long, long> m_BDAccessory_TempKeyID;
        private Dictionary<long, long> m_BDNCodeClass_KeyID;
        private Dictionary<string, string> m_BDNCodeItemWentPierceList;
        private Dictionary<string, string> m_NCodeBomItemList;
        private Dictionary<string, string> m_BDNCodeItem_KeyID;
        private Dictionary<int, int> m_WPSpecType_SpecType;
        private Dictionary<long, long> m_BDNCodeClassParentIDList;
        private Dictionary<long, long> m_BDAccessoryParentIDList;
        #endregion

        #region 构造函数

        public BLLBDFormulaImport() 
        {
            // Each result is cast directly to its interface, so an object of another type throws
            // InvalidCastException here, while a null result stays null.
            m_DALFormulaImport = (IDALBDFormulaImport)base.CreateMMDAL("BLLBDFormulaImport");
            m_DALUpdateFormulaFromServer = (IDALBDUpdateFormulaFromServer)base.CreateMMDAL("DALBDUpdateFormulaFromServer");
            m_DALBDNCode = (IDALBDNCode)base.CreateNDAL("BLLBDNCode");
            mBDNCodeClass = (IDALBDNCodeClass)base.CreateNDAL("BLLBDNCodeClass");
            mWPFactorySeriesLevel = (IDALWPFactorySeriesLevel)base.CreateWPDAL("DALWPFactorySeriesLevel");
            mBDNCodeTV = (IDALBDNCodeTreeView)base.CreateNDAL("BLLBDNCodeTreeView");
        }

        #endregion

        #region 方法

        /// <summary>
        /// On the client, 2001300 gives the Common name, 2001301 the WP name and 2001302 the
        /// BOMDoor name.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResult;
            if (this.IsClient)
            {
                switch (iSPType)
                {
                    case 2001300:
                        strResult = "BLLBDFormulaImport_Common";
                        break;
                    case 2001301:
                        strResult = "BLLBDFormulaImport_WP";
                        break;
                    case 2001302:
                        strResult = "BLLBDFormulaImport_BOMDoor";
                        break;
                    // Unknown codes on the client give an empty string, which is distinct from the
                    // null returned when not running as a client.
                    default:
                        strResult = "";
                        break;
                }
            }
            else
            {
                strResult = null;
            }
            return strResult;
        }
        #endregion
    }
}
