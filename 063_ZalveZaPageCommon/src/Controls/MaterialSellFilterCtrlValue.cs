/*
 * Holds the search criteria for a list of material-sale bills and turns them into a text filter of
 * conditions joined by " and ", built by the strFilter getter. The constructor fills defaults,
 * including a date window that ends now. SearchAllActionInitializationClass resets the same fields
 * but clears both dates so that no date bound applies. Each read of strFilter rebuilds the text
 * from the current field values and the MaterialSellType field. Shared customer, region, invoice
 * and preference conditions come first, then the status and date conditions that the selected type
 * defines.
 */
using System;

namespace ZalveZa.PageCommon.Controls
{
    public class MaterialSellFilterCtrlValue
    {
        /// <summary>
        /// A public field, not a property, read only when strFilter is evaluated, so setting it
        /// after construction changes which switch case builds the filter.
        /// </summary>
        public MaterialSellType MaterialSellType; 
        private string _CustomerNCodeID;
        private string _CustomerRegionNCodeID;
        private string _InvoiceName;
        private string _PreferenceBillMaterial;
        private DateTime _BillDateFrom;
        private DateTime _BillDateTo;
        /// <summary>
        /// The bool flags each matter only under some types: _BillVersionDone under AddBill,
        /// _ApproveStatus under InStock, OutStock and BillVersionDone, _GatheringStatus under
        /// BillGathering, _Display4AllBill under AllBill, the three *InStock flags under
        /// PlanOutStock and the three *ProduceInStock flags under PlanInStock.
        /// </summary>
        private bool _BillVersionDone;
        private bool _ApproveStatus;
        private bool _AllInStock;
        private bool _GatheringStatus;
        private bool _Display4AllBill;
        private bool _PartInStock;
        private bool _NotInStock;
        private bool _AllProduceInStock;
        private bool _PartProduceInStock;
        private bool _NotProduceInStock;
  
        public string CustomerNCodeID { get => _CustomerNCodeID; set => _CustomerNCodeID = value; }
        public string CustomerRegionNCodeID { get => _CustomerRegionNCodeID; set => _CustomerRegionNCodeID = value; }        
        public string InvoiceName { get => _InvoiceName; set => _InvoiceName = value; }
        public string PreferenceBillMaterial { get => _PreferenceBillMaterial; set => _PreferenceBillMaterial = value; }
        public DateTime BillDateFrom { get => _BillDateFrom; set => _BillDateFrom = value; }
        public DateTime BillDateTo { get => _BillDateTo; set => _BillDateTo = value; }

        public bool BillVersionDone { get => _BillVersionDone; set => _BillVersionDone = value; }
        public bool ApproveStatus { get => _ApproveStatus; set => _ApproveStatus = value; }
        public bool AllInStock { get => _AllInStock; set => _AllInStock = value; }
        public bool GatheringStatus { get => _GatheringStatus; set => _GatheringStatus = value; }
        public bool Display4AllBill { get => _Display4AllBill; set => _Display4AllBill = value; }
        public bool PartInStock { get => _PartInStock; set => _PartInStock = value; }
        public bool NotInStock { get => _NotInStock; set => _NotInStock = value; }
        public bool AllProduceInStock { get => _AllProduceInStock; set => _AllProduceInStock = value; }
        public bool PartProduceInStock { get => _PartProduceInStock; set => _PartProduceInStock = value; }
        public bool NotProduceInStock { get => _NotProduceInStock; set => _NotProduceInStock = value; }

        /// <summary>
        /// Doubles each single quote so a text value stays inside the quoted literal it is placed
        /// in, e.g. a'b becomes a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns an empty string when no condition applies, e.g. GatheringList with all four text
        /// fields blank.
        /// </summary>
        public string strFilter
        {

            get
            {
                // Every append below uses the same pattern: " and " is inserted only once
                // strFilter already holds a condition, so the result never starts with a dangling
                // " and ".
                string strFilter = "";
                MaterialSellType mType = MaterialSellType;
                string strInStock = "";
                string strOutStock = "";
                // IsNullOrWhiteSpace means a value of only spaces adds no condition, the same as
                // empty.
                if (!string.IsNullOrWhiteSpace(_CustomerNCodeID))
                    strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" CustomerNCodeID = '{0}' ", EscapeValue(_CustomerNCodeID));
                if (!string.IsNullOrWhiteSpace(_CustomerRegionNCodeID))
                    strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" CustomerRegionNCodeID = '{0}' ", EscapeValue(_CustomerRegionNCodeID));
                if (!string.IsNullOrWhiteSpace(_InvoiceName))
                    strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" InvoiceName = '{0}' ", EscapeValue(_InvoiceName));
                // PlanInStock and InStock skip the user's preference value; PlanInStock fixes
                // PreferenceBillMaterial=4 itself further down.
                if (!string.IsNullOrWhiteSpace(_PreferenceBillMaterial) && MaterialSellType != MaterialSellType.PlanInStock && MaterialSellType != MaterialSellType.InStock)
                    strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" PreferenceBillMaterial = '{0}' ", EscapeValue(_PreferenceBillMaterial));
                // A type with no case here adds no conditions beyond the shared text ones above.
                switch (mType)
                {
                    case MaterialSellType.AddBill:
                        // When _BillVersionDone is false the row must also have ApproveStatus=0, a
                        // condition the true branch does not add.
                        if (_BillVersionDone)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " BillVersionDone = 1 and IsCompleted=0 and IsCanceled=0 ";
                        else
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " BillVersionDone = 0 and ApproveStatus=0 and IsCompleted=0 and IsCanceled=0 ";
                        // DateTime.MinValue marks an open bound. The upper bound adds one day and
                        // uses "<", so for an end day D the test is "< D+1" at midnight, and every
                        // time on D matches. The yyyy-MM-dd format drops the time of day from both
                        // bounds.
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));
     
                        break;
                    case MaterialSellType.InStock:
                        // Bill class 101 is selected; the flag picks ApproveStatus=2 or
                        // ApproveStatus=0, so no other approve value is ever listed.
                        if (_ApproveStatus)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + "BDBillClassID=101 and ApproveStatus=2 and IsCompleted=0 and IsCanceled=0 ";
                        else
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " BDBillClassID=101 and ApproveStatus=0 and IsCompleted=0 and IsCanceled=0 ";
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));

                        break;
                    case MaterialSellType.OutStock:
                        // Same shape as InStock but with bill class 122.
                        if (_ApproveStatus)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " BDBillClassID=122 and ApproveStatus=2 and IsCompleted=0 and IsCanceled=0 ";
                        else
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " BDBillClassID=122 and ApproveStatus=0 and IsCompleted=0 and IsCanceled=0 ";
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));

                        break;
                    // Date bounds for this type apply to VersionDoneTime instead of BillDate.
                    case MaterialSellType.BillVersionDone:
                        if (_ApproveStatus)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " ApproveStatus=2 and IsCompleted=0 and IsCanceled=0 ";
                        else
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " ApproveStatus=0 and IsCompleted=0 and IsCanceled=0 ";
                        strFilter = strFilter + (strFilter == "" ? "" : " and ") + " BillVersionDone = 1 ";
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" VersionDoneTime >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" VersionDoneTime < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));

                        break;
                    case MaterialSellType.PlanOutStock:
                        // The fixed conditions go in first; the stock-status choices are gathered
                        // separately in strOutStock so they can be joined with " or ".
                        strFilter = strFilter + (strFilter == "" ? "" : " and ") + " IsAllowOutStock=1 and ApproveStatus=2 and IsCompleted=0 and IsCanceled=0 ";
                        // With the constructor defaults (PartInStock and NotInStock true,
                        // AllInStock false), strOutStock becomes " OutStockStatus = 1 or
                        // OutStockStatus = 0 ", which excludes status 2.
                        if (_AllInStock)
                            strOutStock = strOutStock + (strOutStock == "" ? "" : " or ") + " OutStockStatus = 2 ";
                        if (_PartInStock)
                            strOutStock = strOutStock + (strOutStock == "" ? "" : " or ") + " OutStockStatus = 1 ";
                        if (_NotInStock)
                            strOutStock = strOutStock + (strOutStock == "" ? "" : " or ") + " OutStockStatus = 0 ";
                        // Date bounds for this type apply to AllowOutStockTime.
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" AllowOutStockTime >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" AllowOutStockTime < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));
                        // The OR group is wrapped in parentheses so its "or" cannot bind with the
                        // surrounding "and" conditions. If all three flags are false, no status
                        // condition is added, and every OutStockStatus matches.
                        if (!string.IsNullOrWhiteSpace(strOutStock))
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " (" + strOutStock + ") ";

                        break;
                    case MaterialSellType.PlanInStock:
                        // ApproveStatus<>2 here keeps every approve value except 2, unlike the
                        // other types, which test for a single value.
                        strFilter = strFilter + (strFilter == "" ? "" : " and ") + "PreferenceBillMaterial=4 and BillVersionDone=1 and ApproveStatus<>2 and IsCompleted=0 and IsCanceled=0 ";
                        // Built the same way as the PlanOutStock group but on InStockStatus, and
                        // appended after the VersionDoneTime bounds.
                        if (_AllProduceInStock)
                            strInStock = strInStock + (strInStock == "" ? "" : " or ") + " InStockStatus = 2 ";
                        if (_PartProduceInStock)
                            strInStock = strInStock + (strInStock == "" ? "" : " or ") + " InStockStatus = 1 ";
                        if (_NotProduceInStock)
                            strInStock = strInStock + (strInStock == "" ? "" : " or ") + " InStockStatus = 0 ";
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" VersionDoneTime >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" VersionDoneTime < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));
                        if (!string.IsNullOrWhiteSpace(strInStock))
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " (" + strInStock + ") ";

                        break;
                    // GatheringList adds no conditions of its own, and its date fields are
                    // ignored.
                    case MaterialSellType.GatheringList:
                        break;
                    case MaterialSellType.AllBill:
                        // With _Display4AllBill true, completed and canceled bills are both
                        // included.
                        if (!_Display4AllBill)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " IsCompleted=0 and IsCanceled=0 ";
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" BillDate < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));

                        break;
                    case MaterialSellType.BillGathering:
                        // The true branch matches rows either gathered and allowed out of stock,
                        // or with preference 21 and paid or holding an ExReceiveNo. It does not
                        // add IsCompleted=0, which the false branch does. Both branches require
                        // ApproveStatus=2.
                        if ((_GatheringStatus))
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + "( (IsAllowOutStock=1 and GatheringStatus=2) or (PreferenceBillMaterial=21 and (PaymentStatus=2 or ExReceiveNo is not null)) ) and ApproveStatus=2 and IsCanceled=0  ";
                        else
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + " ((IsAllowOutStock=0 or GatheringStatus<>2) or (PreferenceBillMaterial=21 and PaymentStatus<>2)) and ApproveStatus=2 and IsCompleted=0 and IsCanceled=0 ";
                        // Date bounds for this type apply to ApproveTime.
                        if (_BillDateFrom != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" ApproveTime >= '{0}' ", _BillDateFrom.ToString("yyyy-MM-dd"));
                        if (_BillDateTo != DateTime.MinValue)
                            strFilter = strFilter + (strFilter == "" ? "" : " and ") + string.Format(" ApproveTime < '{0}' ", _BillDateTo.AddDays(1).ToString("yyyy-MM-dd"));

                        break;
                }
                return strFilter;
            }
        }

        /// <summary>
        /// iAutoAddDay sets the width of the default window. With the default of 7, BillDateFrom is
        /// seven days before now and BillDateTo is now. Because the filter formats only the date
        /// part, the window covers whole days from the start of the first day through the end of
        /// the current day.
        /// </summary>
        public MaterialSellFilterCtrlValue(MaterialSellType mType, int iAutoAddDay = 7)
        {
            // The type is stored before any filter is read, and strFilter depends on it for every
            // case.
            this.MaterialSellType = mType;

            _CustomerNCodeID = string.Empty;
            _CustomerRegionNCodeID = string.Empty;
            
            _InvoiceName = string.Empty;
            _PreferenceBillMaterial = string.Empty;
            _BillDateFrom = DateTime.Now.AddDays(-iAutoAddDay);
            _BillDateTo = DateTime.Now;
            _BillVersionDone = false;
            _ApproveStatus = false;
            _AllInStock = false;
            _GatheringStatus = false;
            _Display4AllBill = false;
            // These defaults exclude the "all" status in both the PlanOutStock and the PlanInStock
            // groups until the caller changes them.
            _PartInStock = true;
            _NotInStock = true;
            _AllProduceInStock = false;
            _PartProduceInStock = true;
            _NotProduceInStock = true;
        }
        /// <summary>
        /// Resets the same fields to the same values as the constructor except the dates. Both
        /// dates become MinValue, so strFilter adds no date bound for any type. MaterialSellType is
        /// left unchanged.
        /// </summary>
        public void SearchAllActionInitializationClass()
        {
            _CustomerNCodeID = string.Empty;
            _CustomerRegionNCodeID = string.Empty;

            _InvoiceName = string.Empty;
            _PreferenceBillMaterial = string.Empty;
            _BillDateFrom = DateTime.MinValue;
            _BillDateTo = DateTime.MinValue;
            _BillVersionDone = false;
            _ApproveStatus = false;
            _AllInStock = false;
            _GatheringStatus = false;
            _Display4AllBill = false;
            _PartInStock = true;
            _NotInStock = true;
            _AllProduceInStock = false;
            _PartProduceInStock = true;
            _NotProduceInStock = true;
        }
    }


   
}
