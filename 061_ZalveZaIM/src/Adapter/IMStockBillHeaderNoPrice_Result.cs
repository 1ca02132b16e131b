/*
 * Extends the stock bill header grid result with per-row price helpers. Two handlers with grid
 * cell-event signatures mark a row as selected once its CostPrice cell changes and colour the
 * price columns. SetMateriaPrice fills a row's MateriaPrice from a database query. Before the grid
 * gets a new data source, any running PriceThread is aborted and then the base class binds the
 * data.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using System.Drawing;

using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;

using CYSAREX.Data;
using CYSAREX.Data.Contants;

using ZalveZa.Data;
using ZalveZa.Helper;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 入库单头
    /// </summary>
    public class IMStockBillHeaderNoPrice_Result : StockBillHeader_Result
    {
        public IMStockBillHeaderNoPrice_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region SubEntry

        /// <summary>
        /// When a cell in a column bound to CostPrice changes, sets that row's Z_Select cell to 1;
        /// header cells (index -1) are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 选择行
                if (e.ColumnIndex >= 0)
                {
                    // Matches on DataPropertyName, the bound field, not on the column's Name.
                    if (e.RowIndex >= 0 && grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CostPrice"))
                        grdMain["Z_Select", e.RowIndex].Value = 1;
                }


            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }





        private Thread PriceThread = null;

        /// <summary>
        /// Colours data cells by bound field: CostPrice is yellow, while LastInStockPrice and
        /// LastInStockTime are light grey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex >= 0)
                    {
                        string DataPropertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                        if (DataPropertyName.Equals("CostPrice"))
                            e.CellStyle.BackColor = Color.Yellow;
                        else if (DataPropertyName.Equals("LastInStockPrice"))
                            e.CellStyle.BackColor = Color.LightGray;
                        else if (DataPropertyName.Equals("LastInStockTime"))
                            e.CellStyle.BackColor = Color.LightGray;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount
            , List<DataColumn> lstAggregateAddColumns)
        {
            // Stops the background thread first, so it does not keep working on rows of the old
            // data source while the base class rebinds the grid.
            KillThread();
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Queries ChargeAmount for the item, ColorPrice for the name in ItemAttrib4 and the base
        /// MeterialPrice, each 0 when missing. It then sets MateriaPrice to (ChargeAmount +
        /// ColorPrice + MeterialPrice / 1000) * SndUOMRate. Only MeterialPrice is divided: with 2,
        /// 3, 5000 and rate 4 the result is (2 + 3 + 5) * 4 = 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetMateriaPrice(DataGridViewRow row)
        {
            long ItemNCodeID = Convert.ToInt64(row.Cells["ItemNCodeID"].Value);
            // TrimEnd with an empty char array removes trailing white space; single quotes are
            // doubled below, so the name stays inside its SQL string literal.
            string ItemAttrib4 = row.Cells["ItemAttrib4"].Value.ToString().TrimEnd(new char[] { });
            decimal NewPrice = 0;
            // A null rate leaves NewPrice at 0, so MateriaPrice becomes 0.
            if (row.Cells["SndUOMRate"].Value != DBNull.Value)
            {
                NewPrice = Convert.ToDecimal(row.Cells["SndUOMRate"].Value);
            }

            int errno = 0;
            enDataProxyError error = default(enDataProxyError);
            string Message = "";
            int iRecordCount = 0;
            DataView dv = WSSynCaller.DirectQuery(string.Format(@" 
declare @ChargeAmount       t_Price
declare @ColorPrice       t_Price
declare @MeterialPrice       t_Price

set @ChargeAmount = 0
set @ColorPrice = 0
set @MeterialPrice = 0

select @ChargeAmount =  isnull(ChargeAmount,0)
from dbo.MMItemBase
where NCodeItemID={0}

select @ColorPrice = isnull(ColorPrice,0)
from dbo.MMItemBaseColorPrice p
    inner join dbo.BDNCode n on
        n.NCodeItemID = p.NCodeItemID
where n.NCodeName='{1}'

select @MeterialPrice =  isnull(MeterialPrice,0)
from dbo.MMItemBaseMeterialPrice
where IsBasePrice = 1

select @ChargeAmount as ChargeAmount,@ColorPrice as ColorPrice, @MeterialPrice as MeterialPrice
", ItemNCodeID, ItemAttrib4.Replace("'", "''"))
                , "", ref errno, ref error, ref Message, ref iRecordCount);
            // Checks the returned error values before the result is read.
            WinFunction.ParseDBReturn(errno, error, Message);

            if (dv.Count > 0)
                row.Cells["MateriaPrice"].Value
                    = (Convert.ToDecimal(dv[0]["ChargeAmount"]) + Convert.ToDecimal(dv[0]["ColorPrice"]) + Convert.ToDecimal(dv[0]["MeterialPrice"]) / 1000) * NewPrice;
        }

        /// <summary>
        /// Calls Abort on any thread held in PriceThread; nothing is done when the field is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void KillThread()
        {
            if (PriceThread != null)
            {
                if (PriceThread.IsAlive
                    || PriceThread.ThreadState != System.Threading.ThreadState.Stopped
                    || PriceThread.ThreadState != System.Threading.ThreadState.Aborted)
                    PriceThread.Abort();
            }
        }

        #endregion
    }
}
