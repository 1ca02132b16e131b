/*
 * Computes trial quotation subject rows for an invoice detail line by calling this class's
 * CalPriceAll with different status flags for each scenario. CalPriceAll4BoardChild prices one
 * child item. It finds the item's pricing program, builds door parameters from the item's
 * attributes, runs CalPriceAll into an empty copy of the caller's table, scales the results by the
 * child quantity and appends them to dtResultAll. GetInvoiceDetailWPSubject4SN only computes and
 * returns its rows. GetInvoiceDetailWPSubject4MT either reuses or recomputes the rows and always
 * persists them through SaveInvoiceDetailWPSubject, keeping manually edited rows when it
 * recalculates.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BO:BLLSMInvoiceDetailWPSubject
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {

        #region " 公共方法区 "
        #region 试算样板门子目报价信息
        /// <summary>
        /// 试算样板门子目报价信息
        /// </summary>
        /// <param name="args">数据库操作参数</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="LoginName">登录名称</param>
        /// <param name="InvoiceDetailID">订单行ID</param>
        /// <param name="BOMHeaderID">BOMID</param>
        /// <param name="IfReCal">是否重新计算</param>
        /// <param name="drParmValue">BOM参数行值</param>
        /// <param name="drChildItem">子目物料行</param>
        /// <param name="dtResultAll">结果</param>
        public void CalPriceAll4BoardChild(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_Status IfReCal, DataRow drParmValue, DataRow drChildItem, 
            ref DataTable dtResultAll)
        {
            // If either input row is missing, the method returns silently and dtResultAll is left
            // unchanged.
            if (drParmValue == null)
            {
                return;
            }
            if (drChildItem == null)
            {
                return;
            }
            //获得门参数属性
            t_BigID _DoorAttr = new t_BigID();
            // CalPriceAll receives this -1 header ID rather than the BOMHeaderID argument.
            t_BigID _CalBOMHeaderID = new t_BigID(-1L);
            Dictionary<string, string> _DoorString;
            _DoorString = new Dictionary<string, string>(0);
            long _ChildItemNCodeID = Convert.ToInt64(drChildItem["ChildItemNCodeID"]);
            t_BigID _WPProgramID=new t_BigID(); 
            // The pricing program is looked up from the child item's code ID, not from the invoice
            // line.
            dey.WPProgram_GetByItem(args, new t_BigID(_ChildItemNCodeID), ref _WPProgramID);
            // If the item has no pricing program, nothing is priced and no rows are added.
            if (_WPProgramID.Value == null)
            {
                return;
            }
            bool _HasBOMDoorAttr = false;//是否已有门信息参数
            DataTable _DTBOMParmDoor = GetBOMHeaderParm(args, new t_BigID(_ChildItemNCodeID));
            // Only the first parameter row is checked; if its BOMDoorHeaderID is DBNull, the door
            // dictionary stays empty.
            if (_DTBOMParmDoor != null && _DTBOMParmDoor.Rows.Count > 0 && _DTBOMParmDoor.Rows[0]["BOMDoorHeaderID"] != DBNull.Value)
            {
                _DoorAttr.SetValueWithObject(_DTBOMParmDoor.Rows[0]["BOMDoorHeaderID"]);
                _HasBOMDoorAttr = true;
            }
            decimal _Qty;
            // Quantity is taken from SndChildItemQty first, then from ChildItemQty, and is 0 when
            // both are DBNull.
            if (drChildItem["SndChildItemQty"] != DBNull.Value)
            {
                _Qty = Convert.ToDecimal(drChildItem["SndChildItemQty"]);
            }
            else if (drChildItem["ChildItemQty"] != DBNull.Value)
            {
                _Qty = Convert.ToDecimal(drChildItem["ChildItemQty"]);
            }
            else
            {
                _Qty = 0;
            }
            // A zero quantity becomes 1, so the scaling below keeps the calculated figures instead
            // of wiping them; for example, both quantity columns null gives _Qty = 1.
            if (_Qty == 0)
            {
                _Qty = 1;
            }
            if (_HasBOMDoorAttr)
            {
                string _DoorParmCode;
                string _DoorParmValue;
                int _ItemAttribRefType;
                foreach (DataRow r in GetBOMDoorParm(args, _DoorAttr).Rows)
                {
                    // The column name is built from the parameter ID, so BOMDoorParmID 7 reads
                    // "DoorParm_7". drParmValue must hold that column for every door parameter
                    // row, because DataRow's string indexer throws on an unknown column.
                    string _DoorParmColumn = string.Format("DoorParm_{0}", r["BOMDoorParmID"]);
                    if (r["ItemAttribRefType"] != DBNull.Value)
                    {
                        _ItemAttribRefType = Convert.ToInt32(r["ItemAttribRefType"]);
                    }
                    else
                    {
                        _ItemAttribRefType = 0;
                    }
                    _DoorParmCode = r["BOMParmCode"].ToString().Trim();
                    _DoorParmValue = drParmValue[_DoorParmColumn].ToString().Trim();
                    // Reference types 1 to 6 replace the value with the matching ItemAttrib column
                    // of the child row. Any other type, including a null type mapped to 0, skips
                    // the parameter entirely.
                    switch (_ItemAttribRefType)
                    {
                        case 1:
                            _DoorParmValue = drChildItem["ItemAttrib1"].ToString().Trim();//字段表达式接收
                            break;
                        case 2:
                            _DoorParmValue = drChildItem["ItemAttrib2"].ToString().Trim();
                            break;
                        case 3:
                            _DoorParmValue = drChildItem["ItemAttrib3"].ToString().Trim();
                            break;
                        case 4:
                            _DoorParmValue = drChildItem["ItemAttrib4"].ToString().Trim();
                            break;
                        case 5:
                            _DoorParmValue = drChildItem["ItemAttrib5"].ToString().Trim();
                            break;
                        case 6:
                            _DoorParmValue = drChildItem["ItemAttrib6"].ToString().Trim();
                            break;
                        default:
                            continue;
                    }
                    // Dictionary.Add throws ArgumentException if two door parameter rows share the
                    // same BOMParmCode.
                    _DoorString.Add(_DoorParmCode, _DoorParmValue);
                }
            }
            BLLSMInvoiceDetailWPSubject _BLLSMInvoiceDetailWPSubject=new BLLSMInvoiceDetailWPSubject();
            // A separate instance merges drParmValue into the door dictionary before pricing;
            // CalPriceAll below is also called on that instance.
            _BLLSMInvoiceDetailWPSubject.AddEntParm2CKind(_DoorString, drParmValue);
            // Clone copies only the schema, so the calculation fills a fresh empty table and
            // leaves the rows already in dtResultAll untouched.
            DataTable _InputData4M = dtResultAll.Clone();
            // Flags 9 and 0 with an empty text differ from the 0/1 and 1/0 pairs used by the other
            // two methods here.
            _BLLSMInvoiceDetailWPSubject.CalPriceAll(args, SessionID, LoginName, InvoiceDetailID, _CalBOMHeaderID, _WPProgramID, 
                _InputData4M, new t_Status(9), new t_Status(0), new t_nText());
            if (_InputData4M == null)
            {
                return;
            }
            // The column is added so each result row can record which child line produced it.
            if (!_InputData4M.Columns.Contains("InvoiceDetailChildItemID"))
            {
                _InputData4M.Columns.Add("InvoiceDetailChildItemID", typeof(long));
            }
            //按子目数量换算
            decimal _Value;
            // Each result row is tagged with the child line and invoice line IDs, scaled by _Qty
            // and then imported.
            foreach (DataRow r in _InputData4M.Rows)
            {
                r["InvoiceDetailChildItemID"] = drChildItem["InvoiceDetailChildItemID"];
                r["InvoiceDetailID"] = InvoiceDetailID.Value;
                if (r["SubjectFactQty"] != DBNull.Value)
                {
                    _Value = Convert.ToDecimal(r["SubjectFactQty"]);
                }
                else
                {
                    _Value = 0;
                }
                // Null values count as 0; for example, SubjectFactQty 2.5 with _Qty 4 is stored as
                // 10.
                r["SubjectFactQty"] = _Value * _Qty;
                if (r["SubjectPriceQty"] != DBNull.Value)
                {
                    _Value = Convert.ToDecimal(r["SubjectPriceQty"]);
                }
                else
                {
                    _Value = 0;
                }
                // SubjectPriceQty is scaled the same way; for example, 3 × 4 gives 12.
                r["SubjectPriceQty"] = _Value * _Qty;
                if (r["SubjectAmount"] != DBNull.Value)
                {
                    _Value = Convert.ToDecimal(r["SubjectAmount"]);
                }
                else
                {
                    _Value = 0;
                }
                // The amount is scaled too; for example, 12.5 × 4 gives 50.
                r["SubjectAmount"] = _Value * _Qty;
                // ImportRow copies the row into the caller's table, so _InputData4M is left
                // unchanged.
                dtResultAll.ImportRow(r);
            }
        }
        #endregion

        #region 试算其他子目的报价信息
        /// <summary>
        /// 试算其他子目的报价信息
        /// </summary>
        /// <param name="args">数据库操作参数</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="LoginName">登录名称</param>
        /// <param name="InvoiceDetailID">订单行ID</param>
        /// <param name="BOMHeaderID">BOMID</param>
        /// <param name="ProgramID">程序ID</param>
        /// <param name="TempMMBOMDetailSQL">临时SQL</param>
        /// <param name="DTSNResult">返回结果</param>
        public void GetInvoiceDetailWPSubject4SN(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_BigID ProgramID, t_nText TempMMBOMDetailSQL, out t_Table DTSNResult)
        {
            DTSNResult = new t_Table();
            // Both IDs must be set, otherwise an exception carrying the shown message is thrown.
            if (InvoiceDetailID.Value == null)
            {
                throw (new Exception("订单行无流水号！"));
            }
            if (BOMHeaderID.Value == null)
            {
                throw (new Exception("订单行无结果BOM号！"));
            }
            // dew supplies an empty table with the subject row layout for CalPriceAll to fill.
            DataTable _SNResult = dew.GetEmptyTable(args);
            // The caller's TempMMBOMDetailSQL is passed through with flags 0 and 1. Nothing is
            // saved here; the rows are only returned.
            CalPriceAll(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, ProgramID, _SNResult, new t_Status(0), new t_Status(1), TempMMBOMDetailSQL);
            DTSNResult.Value = _SNResult;
        }

        /// <summary>
        /// 试算其他手动子目的报价信息
        /// </summary>
        /// <param name="args">数据库操作参数</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="LoginName">登录名称</param>
        /// <param name="InvoiceDetailID">订单行ID</param>
        /// <param name="BOMHeaderID">BOMID</param>
        /// <param name="ProgramID">程序ID</param>
        /// <param name="IfReCal">是否重新计算</param>
        public void GetInvoiceDetailWPSubject4MT(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_BigID ProgramID, t_Status IfReCal)
        {
            #region 先计算机压板单价
            // A null IfReCal is treated as 0, which selects the path that reuses saved rows.
            IfReCal.IsNullToZero();
            if (InvoiceDetailID.Value == null)
            {
                throw (new Exception("订单行无流水号！"));
            }
            if (BOMHeaderID.Value == null)
            {
                throw (new Exception("订单行无结果BOM号！"));
            }
            // A ProgramID of zero is rejected just like a null one.
            if (ProgramID.Value == null || ProgramID.Value == 0)
            {
                throw (new Exception("订单行物料无关联计价项目！"));
            }
            t_Bool _ComputePriceHasSave=new t_Bool(0);
            // The saved rows are loaded before any branch because both the reuse path and the
            // manual-row merge need them.
            DataTable _DTSaved = dew.GetInvoiceDetailWPSubject(args, InvoiceDetailID);
            DataTable _DT = dew.GetInvoiceDetailInfo(args, InvoiceDetailID);
            // If the invoice line has no info row, the flag stays 0, so the line counts as unsaved
            // and gets computed.
            if (_DT.Rows.Count > 0)
            {
                DataRow _DR = _DT.Rows[0];
                _ComputePriceHasSave.SetValueWithObject(_DR["ComputePriceHasSave"]);
            }
            if (IfReCal.Value == 0)//不重新计算
            {
                if (_ComputePriceHasSave.Value == 0)
                {
                    //重新获得计算后压板项目数据
                    DataTable _SNResult = dew.GetEmptyTable(args);
                    // This branch recomputes only when nothing has been saved yet, using flags 1
                    // and 0 with an empty text.
                    CalPriceAll(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, ProgramID, _SNResult, new t_Status(1), new t_Status(0), new t_nText());
                    foreach (DataRow r in _SNResult.Rows)
                    {
                        // Freshly computed rows are marked as not manual.
                        r["IsManual"] = 0;
                    }
                    // The freshly computed rows are then persisted.
                    SaveInvoiceDetailWPSubject(args, _SNResult);
                }
                else
                {
                    //如果已保存则直接使用保存好的信息
                    SaveInvoiceDetailWPSubject(args, _DTSaved);
                }
                // The no-recalculation path ends here, so the merge below runs only when IfReCal
                // is non-zero.
                return;
            }
            DataTable _ResultAll = dew.GetEmptyTable(args);
            // Recalculation always recomputes, whatever the ComputePriceHasSave flag says.
            CalPriceAll(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, ProgramID, _ResultAll, new t_Status(1), new t_Status(0), new t_nText());
            foreach (DataRow r in _ResultAll.Rows)
            {
                r["IsManual"] = 0;
            }
            // On recalculation every calculated row is replaced, and only rows marked IsManual = 1
            // are copied from the saved set and appended; a null IsManual counts as 0.
            foreach (DataRow r in _DTSaved.Rows)
            {
                if (r["IsManual"] != DBNull.Value && Convert.ToInt32(r["IsManual"]) == 1)//为手动修改过子项则需要保留
                {
                    DataRow _DRCnd = _ResultAll.NewRow();
                    // Copying by _ResultAll's column names requires each saved manual row to have
                    // every one of those columns; any extra saved columns are dropped.
                    foreach (DataColumn c in _ResultAll.Columns)
                    {
                        _DRCnd[c.ColumnName] = r[c.ColumnName];
                    }
                    _ResultAll.Rows.Add(_DRCnd);
                }
            }
            // The merged set is passed to SaveInvoiceDetailWPSubject in a single call.
            SaveInvoiceDetailWPSubject(args, _ResultAll);
            #endregion
        }
        #endregion
        #endregion

    }
}
