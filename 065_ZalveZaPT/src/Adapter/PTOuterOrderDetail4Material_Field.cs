/*
 * Drives the header fields of a material-type outer-order detail edit page. Once the editors
 * exist, the supplier editor is hooked so that its lookup prompt only offers suppliers whose
 * SupplierStatus is not 1, and each edit that yields a numeric value is kept as the current
 * supplier ID. When a record is loaded, its IsConfirmOutStock flag is stored. When field status is
 * refreshed in edit mode, that flag decides which buttons of the page's button adapter are shown.
 * When fields are read back into a record, the bill class and a material type of 1 are written to
 * it.
 */
using System;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIBase;
using Grids.OuterOrderDetail;

namespace ZalveZa.PT.Adapter
{
	public partial class PTOuterOrderDetail4Material_Field :  ZalveZa.PageCommon.Adapter.BillCodingPage_Field
	{
        ITSEditor edtOuterOrderProType;
        TSEditor edtSupplierNCodeID;
        PTOuterOrderDetail4Material_Button mAdapter;
        OuterOrderDetailGrid mDetailGrid;
        ITSEditor edtWarehouseNCodeID;
        /// <summary>
        /// When true, OnChangeFieldsStatus makes the warehouse editor mandatory; when false, the
        /// warehouse may be left empty.
        /// </summary>
        bool isFirstIn;
        /// <summary>
        /// IsConfirmOutStock value of the loaded record, or 0 when the column is null; it is set in
        /// OnSetFieldsValue and read in OnChangeFieldsStatus.
        /// </summary>
        int mIsConfirmOutStock;
        /// <summary>
        /// Last numeric supplier ID taken from the supplier editor; it stays 0 until a value that
        /// parses as a long is entered.
        /// </summary>
        long lSupplierID = 0;

        internal int IsConfirmOutStock
        {
            get { return mIsConfirmOutStock; }
        }

        /// <summary>
        /// 外包供应商初始化
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            edtOuterOrderProType = GetEditor("OuterOrderProType") as ITSEditor;
            edtSupplierNCodeID = GetEditor("SupplierNCodeID") as TSEditor;
            edtWarehouseNCodeID = GetEditor("WarehouseNCodeID") as ITSEditor;

            if (edtSupplierNCodeID != null)
            {
                edtSupplierNCodeID.ValueChangedByEdit += new EventHandler(edtSupplierNCodeID_ValueChangedByEdit);
                edtSupplierNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(eaSupplierID_PromptParmsNeed);
                edtSupplierNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(eaSupplierID_PromptBizObjCreated);
            }
        }

        private void edtSupplierNCodeID_ValueChangedByEdit(object sender, EventArgs e)
        {
            if (mDetailGrid == null)
            {
                // The detail grid is fetched once, from the result adapter of the first child
                // presentation; the as-cast leaves it null if that adapter is another type.
                mDetailGrid = ((PresentationQuery)((PresentationEdit)Presentation).PresentationChildren[0]).AdapterResult as OuterOrderDetailGrid;
            }
            DateTime start = DateTime.Now;            
            try
            {
                // Null and blank values are skipped, so lSupplierID keeps its previous value; for
                // example, "   " trims to empty and changes nothing.
                if (edtSupplierNCodeID.Value4DB != DBNull.Value
                    && edtSupplierNCodeID.Value4DB.ToString().TrimEnd(' ') != "")
                {
                    long lIDTest = 0;
                    // Only values that parse as a long update the ID; a text code such as "A12"
                    // fails TryParse and is ignored.
                    bool bIsID = long.TryParse(edtSupplierNCodeID.Value4DB.ToString().TrimEnd(' '), out lIDTest);
                    if (bIsID == true)
                    {
                        if (lSupplierID != lIDTest)
                        {
                            lSupplierID = lIDTest;
                        }
                    }
                }                
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
            finally
            {
                double dCreateUsedTime = DateTime.Now.Subtract(start).TotalSeconds;
            }
        }


        void eaSupplierID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
       
        }

        void eaSupplierID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Filter that keeps suppliers with status 1 out of the lookup prompt.
                string strCC = "SupplierStatus <> 1";


                // 如果存在固有的条件，则用and连接
                if (e.PageParms.ContainsKey("CustomCriteria"))
                {
                    string strCustomCriteria = "";
                     strCustomCriteria= e.PageParms["CustomCriteria"].ToString().TrimEnd();

                    // For example, existing criteria "Area = 2" becomes "Area = 2 and
                    // SupplierStatus <> 1", while empty or whitespace-only criteria yield just the
                    // status filter with no leading "and".
                    if (strCustomCriteria != "")
                    {
                        strCustomCriteria = strCustomCriteria + " and ";
                    }
                     
                    strCustomCriteria = strCustomCriteria + strCC;
                    e.PageParms["CustomCriteria"] = strCustomCriteria;
                    
                }
                else
                {
                    e.PageParms.Add("CustomCriteria", strCC);
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            DataRow record = e.DataRecord;
            // Every record read from the page gets the page's bill class and material type 1,
            // whatever the editors held.
            record["BDBillClassID"] = Presentation.BDBillClassID;
            record["OuterOrderMaterialType"] = 1;
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);

            if (mAdapter == null)
            {
                mAdapter = Presentation.AdapterButton as PTOuterOrderDetail4Material_Button;
            }
            if (edtOuterOrderProType != null)
            {
                // New bills default the process type to 1, and the editor is hidden in every mode,
                // so users never set it by hand.
                if (Presentation.EditPageStatus == "_Add")
                {
                    edtOuterOrderProType.Value4DB = 1;
                }
                edtOuterOrderProType.Visible = false;
            }
            if (Presentation.EditPageStatus == "_Edit")
            {
                mAdapter.SetConfirmButtonVisible(mIsConfirmOutStock);
                // An unconfirmed bill (0) can reference sources and be deleted but cannot
                // auto-generate a stock-out; any other value reverses all three buttons.
                if (mIsConfirmOutStock == 0)
                {
                    mAdapter.SetAutoGenOutStockVisible(false);
                    mAdapter.SetRefSourceVisible(true);
                    mAdapter.SetDeleteVisible(true);
                }
                else
                {
                    mAdapter.SetAutoGenOutStockVisible(true);
                    mAdapter.SetRefSourceVisible(false);
                    mAdapter.SetDeleteVisible(false);
                }
            }

            if (edtWarehouseNCodeID != null)
            {
                edtWarehouseNCodeID.CanBeEmpty = !isFirstIn;
            }
        }

        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            base.OnSetFieldsValue(e);
            DataRow dr = (DataRow)e.DataRecord;
            // A null column counts as 0; otherwise the trimmed text is converted with
            // Convert.ToInt32.
            mIsConfirmOutStock = Convert.ToInt32(dr["IsConfirmOutStock"] == DBNull.Value ? "0" : dr["IsConfirmOutStock"].ToString().TrimEnd());
        }

	}
}
