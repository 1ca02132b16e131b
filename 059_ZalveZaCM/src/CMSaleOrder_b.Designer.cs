namespace ZalveZa.CM {
    using System;
    using System.Data;
    using System.Windows.Forms;
    
    
    public partial class CMSaleOrder_b : ZalveZa.UIBase.UIPageBase {
        
        #region ItemInit

        internal void Items_Init() {
            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = new CYSAREX.Data.Contants.enDataProxyError();
            string ApplicationException = "";
            System.Data.DataView CalculatorDV = ZalveZa.Data.WSSynCaller.GetOnePage(false, BO.PRConstants.iCalculator, "", out TotalCount, out enDataProxyError, out ApplicationException);
            if (enDataProxyError != CYSAREX.Data.Contants.enDataProxyError.None) {
                InteractionMessageBox(TotalCount, enDataProxyError, ApplicationException);
            }else {
                this.ekr = CalculatorDV;
            }
        }
        #endregion
        
        #region 成员变量释放

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (!(this.ekx == null)){
                    this.ekx.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private DataTable CreateProductionPriceSource() {
            string name = "";
            decimal area = 0, gaugeW = 0, gaugeH = 0, totalArea = 0;  //面积，宽、高，合计面积
            int activityGlassCount = 0; //活动扇数
            int fixedFanCount = 0; //固定扇数

            DataTable ProductionPriceTable = new DataTable("Source");
            ProductionPriceTable.Columns.Add("ProductionPriceName", typeof(string));
            ProductionPriceTable.Columns.Add("ProductionPriceType", typeof(int));
            ProductionPriceTable.Columns.Add("ProductionPriceQty", typeof(decimal));

            DataRow AreaDR = ProductionPriceTable.NewRow();
            DataTable FrameTable = this.ejz.FrameTable;
            if (FrameTable.Rows.Count <= 0)
            {
                System.Collections.Generic.Dictionary<string, string> parms = SystemParmValueCollection(this.ejz.SystemParmValue);
                if (parms.ContainsKey("H"))
                {
                    gaugeH = CommFunc.StringToDecimal(parms["H"]);
                }
                if (parms.ContainsKey("W"))
                {
                    gaugeW = CommFunc.StringToDecimal(parms["W"]);
                }
                if (gaugeW * gaugeH > 0)
                {
                    area = (gaugeH * gaugeW) / 1000000;
                }
                AreaDR["ProductionPriceName"] = "整窗计价";
                AreaDR["ProductionPriceType"] = 0;
                AreaDR["ProductionPriceQty"] = area;
                ProductionPriceTable.Rows.Add(AreaDR);
                ProductionPriceTable.AcceptChanges();
                return ProductionPriceTable;
            }

            //整窗计价
            AreaDR = ProductionPriceTable.NewRow();
            totalArea = 0;
            int frameCount = FrameTable.Rows.Count;
            for (int i = 0; i < frameCount; i++)
            {
                gaugeW = CommFunc.StringToDecimal(FrameTable.Rows[i]["GaugeW"]);
                gaugeH = CommFunc.StringToDecimal(FrameTable.Rows[i]["GaugeH"]);
                area = 0;
                if (gaugeW * gaugeH > 0)
                {
                    area = (gaugeH * gaugeW) / 1000000;
                }
                totalArea += area;
            }
            AreaDR["ProductionPriceName"] = "整窗计价";
            AreaDR["ProductionPriceType"] = 0;
            AreaDR["ProductionPriceQty"] = totalArea;
            ProductionPriceTable.Rows.Add(AreaDR);

            //活动扇
            DataView dv = this.ejz.DistrictTable.DefaultView;
            dv.RowFilter = "WPDistrictName like 'A%'";
            totalArea = 0;
            foreach (DataRowView drv in dv)
            {
                AreaDR = ProductionPriceTable.NewRow();
                gaugeW = CommFunc.StringToDecimal(drv["GaugeW"]);
                gaugeH = CommFunc.StringToDecimal(drv["GaugeH"]);
                name = "扇:" + drv["WPDoorName"].ToString() + "-" + drv["WPDistrictName"].ToString() + "面积";
                area = 0;
                if (gaugeW * gaugeH > 0)
                {
                    area = (gaugeH * gaugeW) / 1000000;
                }
                AreaDR["ProductionPriceName"] = name;
                AreaDR["ProductionPriceType"] = 2;
                AreaDR["ProductionPriceQty"] = area;
                ProductionPriceTable.Rows.Add(AreaDR);
                totalArea += area;
                activityGlassCount += Convert.ToInt32(drv["ActivityGlassCount"]);
            }

            AreaDR = ProductionPriceTable.NewRow();
            AreaDR["ProductionPriceName"] = "活动扇总扇数计价";
            AreaDR["ProductionPriceType"] = 1;
            AreaDR["ProductionPriceQty"] = activityGlassCount;
            ProductionPriceTable.Rows.Add(AreaDR);

            AreaDR = ProductionPriceTable.NewRow();
            AreaDR["ProductionPriceName"] = "活动扇总面积计价";
            AreaDR["ProductionPriceType"] = 3;
            AreaDR["ProductionPriceQty"] = totalArea;
            ProductionPriceTable.Rows.Add(AreaDR);

            //固定扇
            dv.RowFilter = "WPDistrictName like 'F%'";
            totalArea = 0;
            foreach (DataRowView drv in dv)
            {
                AreaDR = ProductionPriceTable.NewRow();
                gaugeW = CommFunc.StringToDecimal(drv["GaugeW"]);
                gaugeH = CommFunc.StringToDecimal(drv["GaugeH"]);
                name = "扇:" + drv["WPDoorName"].ToString() + "-" + drv["WPDistrictName"].ToString() + "面积";
                area = 0;
                if (gaugeW * gaugeH > 0)
                {
                    area = (gaugeH * gaugeW) / 1000000;
                }
                AreaDR["ProductionPriceName"] = name;
                AreaDR["ProductionPriceType"] = 5;
                AreaDR["ProductionPriceQty"] = area;
                ProductionPriceTable.Rows.Add(AreaDR);
                totalArea += area;
                fixedFanCount++;
            }

            AreaDR = ProductionPriceTable.NewRow();
            AreaDR["ProductionPriceName"] = "固定扇总扇数计价";
            AreaDR["ProductionPriceType"] = 4;
            AreaDR["ProductionPriceQty"] = fixedFanCount;
            ProductionPriceTable.Rows.Add(AreaDR);

            AreaDR = ProductionPriceTable.NewRow();
            AreaDR["ProductionPriceName"] = "固定扇总面积计价";
            AreaDR["ProductionPriceType"] = 6;
            AreaDR["ProductionPriceQty"] = totalArea;
            ProductionPriceTable.Rows.Add(AreaDR);

            DataView sortView = ProductionPriceTable.DefaultView;
            sortView.Sort = "ProductionPriceType";
            ProductionPriceTable = sortView.ToTable();
            ProductionPriceTable.AcceptChanges();
            return ProductionPriceTable;
        }
        
        private DataTable CreateCommitDT(DataTable tableV) {
            int i = 0;

            DataTable ProductionPriceTable = new DataTable("Source");
            ProductionPriceTable.Columns.Add("ProductionPriceName", typeof(string));
            ProductionPriceTable.Columns.Add("ProductionPriceType", typeof(int));
            ProductionPriceTable.Columns.Add("ProductionPriceQty", typeof(decimal));

            decimal gauceArea = 0, gaugeH = 0, gaugeW = 0;  //规格尺寸面积，高、宽

            DataRow[] HWDateRow = tableV.Select("BOMParmCode='H' or BOMParmCode='W'");
            for (i = 0; i < HWDateRow.Length; i++)
            {
                string code = HWDateRow[i]["BOMParmCode"].ToString().Trim();
                if (code == "H")
                {
                    gaugeH = CommFunc.StringToDecimal(HWDateRow[i]["BOMParmValue"]);
                }
                else if (code == "W")
                {
                    gaugeW = CommFunc.StringToDecimal(HWDateRow[i]["BOMParmValue"]);
                }
            }

            gauceArea = (gaugeH * gaugeW) / 1000000;

            DataRow TotalAreaRow = ProductionPriceTable.NewRow();
            TotalAreaRow["ProductionPriceName"] = "总面积计价";
            TotalAreaRow["ProductionPriceType"] = 0;
            TotalAreaRow["ProductionPriceQty"] = gauceArea;
            ProductionPriceTable.Rows.Add(TotalAreaRow);
            ProductionPriceTable.AcceptChanges();

            return ProductionPriceTable;
        }

        private System.Collections.Generic.Dictionary<string, string> SystemParmValueCollection(string SystemParmValue)
        {
            System.Collections.Generic.Dictionary<string, string> DtListValue = new System.Collections.Generic.Dictionary<string, string>();
            string key = "";
            string value = "";
            string[] Parm = SystemParmValue.Split(';');
            foreach (string val in Parm)
            {
                if (val.Contains("="))
                {
                    string[] values = val.Split('=');
                    key = values[0];
                    value = values[1];
                    DtListValue.Add(key, value);
                }
            }
            return DtListValue;
        }
        
        private System.Collections.Generic.Dictionary<int, DataRow[]> CalculatePriceSource(DataTable TempTable, DataTable CalculatorTable, DataTable tableV, DataTable TempTable1, DataTable ProductionPriceMatch)
        {
            System.Collections.Generic.Dictionary<int, DataRow[]> DtListValue = new System.Collections.Generic.Dictionary<int, DataRow[]>();

            int[] ProductionPriceType = new int[] { 0, 1, 2, 3, 4, 5, 6, 99 };
            DataTable CalculatorPriceSource = new DataTable();
            CalculatorPriceSource.Columns.Add("ProductionPriceName", typeof(string));
            CalculatorPriceSource.Columns.Add("ProductionPriceType", typeof(int));
            CalculatorPriceSource.Columns.Add("ProductionPriceQty", typeof(decimal));
            CalculatorPriceSource.Columns.Add("ProductionPrice", typeof(decimal));
            CalculatorPriceSource.Columns.Add("ProductionAmount", typeof(string));

            DataRow addrow = CalculatorPriceSource.NewRow();
            foreach (int tag in ProductionPriceType)
            {
                DataRow[] rows = CalculatorPriceSource.Select("0=1");
                System.Collections.Generic.List<DataRow> CalculatorRows = new System.Collections.Generic.List<DataRow>();

                string name = "";
                decimal quantity = 0;
                if (tag != 99)
                {
                    DataRow[] AreaRows = TempTable.Select("ProductionPriceType = " + tag + "");
                    foreach (DataRow areaDR in AreaRows)
                    {
                        decimal AreaPrice = 0;
                        decimal MinValue = 0;
                        quantity = 0;
                        name = "";
                        addrow = CalculatorPriceSource.NewRow();

                        if (tag == 0)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["TotalAreaPrice"]);
                                MinValue = Convert.ToDecimal(CalculatorTable.Rows[0]["MinTotalArea"]);
                            }
                        }
                        else if (tag == 1)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["SingleFanPrice"]);
                            }
                            
                        }
                        else if (tag == 2)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["SingleActiveFanAreaPrice"]);
                                MinValue = Convert.ToDecimal(CalculatorTable.Rows[0]["MinSingleActiveFanArea"]);
                            }
                        
                        }
                        else if (tag == 3)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["TotalActiveFanAreaPrice"]);
                                MinValue = Convert.ToDecimal(CalculatorTable.Rows[0]["MinTotalActiveFanArea"]);
                            }
                        }
                        else if (tag == 4)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["SingleFixedFanPrice"]);
                            }
                        }
                        else if (tag == 5)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["SingleFixedFanAreaPrice"]);
                                MinValue = Convert.ToDecimal(CalculatorTable.Rows[0]["MinSingleFixedFanArea"]);
                            }
                        }
                        else if (tag == 6)
                        {
                            if (CalculatorTable.Rows.Count > 0) {
                                AreaPrice = Convert.ToDecimal(CalculatorTable.Rows[0]["TotalFixedFanAreaPrice"]);
                                MinValue = Convert.ToDecimal(CalculatorTable.Rows[0]["MinTotalFixedFanArea"]);
                            }
                        }
                        
                        quantity = Convert.ToDecimal(areaDR["ProductionPriceQty"]) > MinValue ? Convert.ToDecimal(areaDR["ProductionPriceQty"]) : MinValue;
                        name = areaDR["ProductionPriceName"].ToString();
                        addrow["ProductionPriceName"] = name;
                        addrow["ProductionPriceType"] = tag;
                        addrow["ProductionPriceQty"] = quantity.ToString("#0.####");
                        addrow["ProductionPrice"] = AreaPrice.ToString("#0.####");
                        addrow["ProductionAmount"] = (quantity * AreaPrice).ToString("#0.####");

                        DataRow[] rows1 = ProductionPriceMatch.Select("ProductionPriceName = '" + name.Replace("'", "''") + "'");
                        if (rows1.Length > 0)
                        {
                            addrow["ProductionPriceQty"] = rows1[0]["ProductionPriceQty"];
                            addrow["ProductionPrice"] = rows1[0]["ProductionPrice"];
                            addrow["ProductionAmount"] = rows1[0]["ProductionAmount"];
                        }
                        CalculatorRows.Add(addrow);
                    }
                }
                else
                {
                    if (ProductionPriceMatch.Rows.Count > 0)
                    {
                        DataRow[] AreaRows = ProductionPriceMatch.Select("ProductionPriceType = " + tag + "");
                        foreach (DataRow areaDR in AreaRows)
                        {
                            addrow = CalculatorPriceSource.NewRow();
                            addrow["ProductionPriceName"] = areaDR["ProductionPriceName"];
                            addrow["ProductionPriceQty"] = Convert.ToDecimal(areaDR["ProductionPriceQty"]).ToString("#0.####");
                            addrow["ProductionPrice"] = Convert.ToDecimal(areaDR["ProductionPrice"]).ToString("#0.####");
                            addrow["ProductionAmount"] = Convert.ToDecimal(areaDR["ProductionAmount"]).ToString("#0.####");
                            CalculatorRows.Add(addrow);
                        }
                    }
                    else
                    {
                        if (tableV == null) {
                            continue;
                        }
                        foreach (System.Data.DataRow TempRow in tableV.Rows) {
                            addrow = CalculatorPriceSource.NewRow();
                            addrow["ProductionPriceName"] = TempRow["ProductionAddPriceName"];
                            addrow["ProductionPriceType"] = 99;
                            addrow["ProductionPriceQty"] = System.Convert.ToDecimal(TempRow["ProductionAddPriceQty"]).ToString("#0.####");
                            addrow["ProductionPrice"] = System.Convert.ToDecimal(TempRow["ProductionAddPrice"]).ToString("#0.####");
                            addrow["ProductionAmount"] = System.Convert.ToDecimal(TempRow["ProductionAddAmount"]).ToString("#0.####");
                            CalculatorRows.Add(addrow);
                        }
                    }
                }
                rows = CalculatorRows.ToArray();
                DtListValue.Add(tag, rows);
            }
            return DtListValue;
        }
    }
}
