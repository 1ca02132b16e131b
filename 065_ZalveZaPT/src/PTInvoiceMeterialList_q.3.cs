/*
 * Allocates cutting-optimizer results to material and plate rows and prepares the optimizer's
 * settings from the form. BuildKey and ParseSegments pack and unpack five values in one
 * "**_**"-separated key string. AllocateBinQuantities reads the bins stored on a demand row and
 * fills RequireQty on the two master views in order until each bin's count is met.
 * UpdateUsedQuantities walks the source rows in order, consumes stock through a temporary UsedQty
 * column and records any shortfall in SndRealPureQtyBalContrast. BuildPopulation builds a
 * configured population from fixed rates and form inputs, and the ToInt and ToDecimal helpers turn
 * blank or bad text into zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase;

using ZalveZa.BaseType;
using ZalveZa.PageCommon;

using ZalveZa.UIControl;
using ZalveZa.PrjLib;
using ZalveZa.GA;


namespace ZalveZa.PT
{
    //Main类实现(q)
    public  partial class PTInvoiceMeterialList_q: UIQueryPerm
    {
		#region 自定义

		/// <summary>
		/// 设置存放在finder的Key中的数据
		/// </summary>
		private string BuildKey(string business, string lowerLimit, string upperLimit, string color, string additionColor)
		{
            // Joins the five values with the "**_**" separator so ParseSegments can split them
            // back; the first four are trimmed but additionColor is kept as given, so ("A ", "10",
            // "20", "Red", "") gives "A**_**10**_**20**_**Red**_**".
            return business.Trim() + "**_**" + lowerLimit.Trim() + "**_**" + upperLimit.Trim() + "**_**" + color.Trim() + "**_**" + additionColor;
		}

		/// <summary>
		/// 获得finder中Key的值
		/// </summary>
		private void ParseSegments(string keys, out string business, out string lowerLimit, out string upperLimit, out string color, out string additionColor)
		{
			// StringSplitOptions.None keeps empty segments, so an empty trailing field still
			// counts toward the five parts.
			string[] strs = keys.Split(new string[] { "**_**" }, System.StringSplitOptions.None);
			// Any other count, such as when a value itself contained the separator, sets all five
			// outputs to empty strings.
			if (strs.Length == 5)
			{
				business = strs[0];
				lowerLimit = strs[1];
				upperLimit = strs[2];
				color = strs[3];
                additionColor = strs[4];                
			}
			else
			{
				business = "";
				lowerLimit = "";
				upperLimit = "";
                color = "";
                additionColor = "";                
			}
		}

		/// <summary>
        /// 按优化结果分配需求数量
		/// </summary>
		private void AllocateBinQuantities(DataRow drIn)
		{
            DataView optimizeResult = null;  
			DataView dvSpdMtItem = null;

            // The incoming row carries the optimizer's bins in its OptimizeBin column; Layout bins
            // draw from the ma view, Both bins from the m view, and bins of any other type are
            // skipped.
            ZalveZa.GA.BinCollection binCollection = drIn["OptimizeBin"] as ZalveZa.GA.BinCollection;

            optimizeResult = (DataView)this.BindMaster_ma_Data.Data;
            dvSpdMtItem = (DataView)this.BindMaster_m_Data.Data;
            foreach (ZalveZa.GA.Bin bin in binCollection)
            {
                if (bin.binType == ZalveZa.GA.enBinType.Layout)
                {
                    int count = bin.Count;
                    string key1, key2, key3, key4,key5;
                    this.ParseSegments(bin.Key, out key1, out key2, out key3, out key4, out key5);
                    // Candidate rows must be selected, match drIn's item code, length and color,
                    // and still have balance above RequireQty, so rows that are already full are
                    // left out.
                    string filter = "isnull(Z_Select,0)>0 and ItemNCodeID=" + drIn["ItemNCodeID"].ToString() + " and isnull(ItemAttrib1,0)=" + drIn["ItemLength"].ToString() + " and isnull(ItemAttrib4,'')='" + drIn["ItemColor"].ToString() + "' and isnull(SndRealPureQtyBal,0)>isnull(RequireQty,0)";
                    //是否添加额外颜色
                    if (this.chkAdditionColor.Checked)
                    {
                        // With the addition-color box checked, rows of the chosen extra color also
                        // qualify.
                        filter = "isnull(Z_Select,0)>0 and ItemNCodeID=" + drIn["ItemNCodeID"].ToString() + " and isnull(ItemAttrib1,0)=" + drIn["ItemLength"].ToString() + " and ( isnull(ItemAttrib4,'')='" + drIn["ItemColor"].ToString() + "' or isnull(ItemAttrib4,'')='" + this.cboAdditionColor.Text + "') and isnull(SndRealPureQtyBal,0)>isnull(RequireQty,0)";
                    }
                    optimizeResult.RowFilter = filter;
                    // Greedy fill in view order, where each row takes as much of count as its free
                    // room (balance minus RequireQty) allows. For example, count 10 and a row with
                    // balance 6 and RequireQty 2 set that row to 6 and leave 6, and a next row
                    // with balance 8 and RequireQty 0 then takes all 6.
                    foreach (DataRowView dr in optimizeResult)
                    {
                        if (count == 0)
                        {
                            break;
                        }
                        int balance = this.ToInt(dr["SndRealPureQtyBal"]);
                        int canUse = this.ToInt(dr["RequireQty"]);
                        if (count <= balance - canUse)
                        {
                            dr["RequireQty"] = this.ToInt(dr["RequireQty"]) + count;
                            count = 0;
                        }
                        else
                        {
                            // Demand exceeds this row's room, so the row is filled to its full
                            // balance and only that room is subtracted from count.
                            dr["RequireQty"] = balance;
                            count -= (balance - canUse);
                        }
                    }
                }
                if (bin.binType == ZalveZa.GA.enBinType.Both)
                {
                    int count = bin.Count;
                    string key1, key2, key3, key4,key5;
                    this.ParseSegments(bin.Key, out key1, out key2, out key3, out key4, out key5);
                    // Both bins follow the same rule against the m view, measuring room with
                    // SndPutMeterialQty and applying no selection or addition-color condition.
                    string filter = "ItemNCodeID=" + drIn["ItemNCodeID"].ToString() + " and isnull(ItemAttrib1,0)=" + drIn["ItemLength"].ToString() + " and isnull(ItemAttrib4,'')" + "='" + drIn["ItemColor"].ToString() + "' and isnull(SndPutMeterialQty,0)>isnull(RequireQty,0)";
                    dvSpdMtItem.RowFilter = filter;
                    foreach (DataRowView dr in dvSpdMtItem)
                    {
                        if (count == 0)
                        {
                            break;
                        }
                        int userAbleCount = this.ToInt(dr["SndPutMeterialQty"]);
                        int userCount = this.ToInt(dr["RequireQty"]);
                        if(count <= userAbleCount - userCount)
                        {
                            dr["RequireQty"] = this.ToInt(dr["RequireQty"]) + count;
                            count = 0;
                        }
                        else
                        {
                            dr["RequireQty"] = userAbleCount;
                            count = count - (userAbleCount - userCount);
                        }                           
                    }
                }
            }
            // Filters are cleared so both bound views show all their rows again after allocation.
            dvSpdMtItem.RowFilter = "";
            optimizeResult.RowFilter = "";
		}

		/// <summary>
		/// 计算已使用数量及待用差额
		/// </summary>
		private void UpdateUsedQuantities(DataView dvSource, DataView dvMaterial)
		{
            DataView dvPlate = (DataView)this.BindPlate_Data.DataSourceView;

            // A scratch UsedQty column tracks how much of each material or plate row earlier
            // source rows have consumed; it is added here and removed at the end so it does not
            // stay in the tables.
            if (!dvMaterial.Table.Columns.Contains("UsedQty"))
            {
                dvMaterial.Table.Columns.Add("UsedQty", typeof(int));
            }
            if (!dvPlate.Table.Columns.Contains("UsedQty"))
            {
                dvPlate.Table.Columns.Add("UsedQty", typeof(int));
            }

            // Rows are processed in table order, so earlier rows claim stock first and later rows
            // see only what is left.
            int rowCount = dvSource.Table.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow drIn = dvSource.Table.Rows[i];
                string key = drIn["ItemNCodeID"].ToString();
                decimal itemSize = drIn["ItemAttrib1"] != System.DBNull.Value ? decimal.Parse(drIn["ItemAttrib1"].ToString()) : decimal.Zero;
                string itemColor = drIn["ItemAttrib4"].ToString().Trim();
                decimal totalUsePart = drIn["SndPutMeterialQty"] != System.DBNull.Value ? decimal.Parse(drIn["SndPutMeterialQty"].ToString()) : decimal.Zero;
                // The color test is left open here and closed below, with the addition color added
                // as an alternative when its box is checked.
                string sWhere = "ItemNCodeID=" + key + " and isnull(ItemAttrib1,0)=" + itemSize + " and ( isnull(ItemAttrib4,'')='" + itemColor;
                string optimizeType = drIn["OptimizeItemType"] != System.DBNull.Value ? drIn["OptimizeItemType"].ToString() : "";

                if (this.chkAdditionColor.Checked)
                {
                    sWhere = sWhere + "' or isnull(ItemAttrib4,'')='" + this.cboAdditionColor.Text + "')";
                }
                else
                {
                    sWhere = sWhere + "')";
                }

                decimal totalBalance = decimal.Zero;
                // Type "0" rows draw on selected material balances and type "1" rows on plate put
                // quantities; any other type matches nothing and keeps totalBalance at zero.
                if (optimizeType == "0")
                {
                    sWhere = sWhere + (string.IsNullOrEmpty(sWhere) ? "" : " and ") + "Z_Select > 0 and SndRealPureQtyBal > isnull(UsedQty,0)";
                    dvMaterial.RowFilter = sWhere;
                    // With no matching row the whole demand counts as a shortfall.
                    if (dvMaterial.Count == 0)
                    {
                        drIn["SndRealPureQtyBalContrast"] = -totalUsePart;
                    }
                    else
                    {
                        // Only the first matching row is used because the loop breaks after it,
                        // and totalBalance becomes that row's remaining amount. If demand is
                        // larger, the row is marked fully used; otherwise the demand is added to
                        // its used amount.
                        foreach (DataRowView dr in dvMaterial)
                        {
                            decimal balance = Convert.ToDecimal(dr["SndRealPureQtyBal"]);
                            decimal usedQty = dr["UsedQty"] != System.DBNull.Value ? Convert.ToDecimal(dr["UsedQty"]) : decimal.Zero;
                            totalBalance += balance - usedQty;
                            if (totalUsePart > balance - usedQty)
                            {
                                dr["UsedQty"] = balance;
                            }
                            else
                            {
                                dr["UsedQty"] = usedQty + totalUsePart;
                            }
                            break;
                        }
                    }
                }
                else if (optimizeType == "1")
                {
                    sWhere = sWhere + (string.IsNullOrEmpty(sWhere) ? "" : " and ") + "SndPutMeterialQty > isnull(UsedQty,0)";
                    dvPlate.RowFilter = sWhere;
                    if (dvPlate.Count == 0)
                    {
                        drIn["SndRealPureQtyBalContrast"] = -totalUsePart;
                    }
                    else
                    {
                        foreach (DataRowView dr in dvPlate)
                        {
                            decimal putQty = Convert.ToDecimal(dr["SndPutMeterialQty"]);
                            decimal usedQty = dr["UsedQty"] != System.DBNull.Value ? Convert.ToDecimal(dr["UsedQty"]) : decimal.Zero;
                            totalBalance += putQty - usedQty;
                            if (totalUsePart > putQty - usedQty)
                            {
                                dr["UsedQty"] = putQty;
                            }
                            else
                            {
                                dr["UsedQty"] = usedQty + totalUsePart;
                            }
                            break;
                        }
                    }
                }

                // A shortfall is stored as a negative amount and full cover as zero. For example,
                // demand 10 against a first row with balance 6 and 2 already used gives remaining
                // 4, sets UsedQty to 6 and stores 4 - 10 = -6.
                drIn["SndRealPureQtyBalContrast"] = totalUsePart > totalBalance ? totalBalance - totalUsePart : decimal.Zero;
            }

            // Both views get their full row sets back before the scratch columns are dropped.
            dvPlate.RowFilter = "";
            dvMaterial.RowFilter = "";
            if (dvPlate.Table.Columns.Contains("UsedQty"))
            {
                dvPlate.Table.Columns.Remove("UsedQty");
            }
            if (dvMaterial.Table.Columns.Contains("UsedQty"))
            {
                dvMaterial.Table.Columns.Remove("UsedQty");
            }
		}

		/// <summary>
		/// 根据界面设置生成优化参数
		/// </summary>
		private ZalveZa.GA.Population BuildPopulation()
		{
            // The new population's config block is cast to the bin config and filled from fixed
            // genetic rates plus the form's settings.
            ZalveZa.GA.Population population = new ZalveZa.GA.Population();
            ZalveZa.GA.BinConfigBlock config = (ZalveZa.GA.BinConfigBlock)population.ConfigBlock;
            config.OptimizeSpeed = (ZalveZa.GA.enOptimizeSpeed)this.cboOptimizeSpeed.SelectedValue;
            config.MutationRate = 0.2;
            config.SelectionRate = 0.35;
            config.CrossoverRate = 0.8;
            config.SelectionPressure = 2d;
            // This value is later replaced by the Allow Rotate checkbox.
            config.AllowRotate = true;
            // Grain is used only when its checkbox is both checked and enabled.
            config.UseGrain = this.chkUseGrain.Checked && this.chkUseGrain.Enabled;
            config.ForceGrain = false;
            // A blank limit box becomes -1 for pattern count and generations, while text that does
            // not parse becomes 0 through ToInt.
            if (this.txtMaxPatternCount.Text.Trim() != "")
            {
                config.MaxPatternCount = this.ToInt(this.txtMaxPatternCount.Text);
            }
            else
            {
                config.MaxPatternCount = -1;
            }
            config.MinPatternCount = -1;
            config.MinUtilization = decimal.Zero;
            if (this.txtMaxGenerations.Text.Trim() != "")
            {
                config.MaxGenerations = this.ToInt(this.txtMaxGenerations.Text);
            }
            else
            {
                config.MaxGenerations = -1;
            }
            // Mode 1 selects guillotine cuts and mode 2 non-guillotine cuts; any other value
            // leaves the block's current mode.
            int mode = this.ToInt(this.cboOptimizeMode.SelectedValue);
            if (mode == 1)
            {
                config.OptimizationMode = ZalveZa.GA.enOptimizationMode.Guillotine;
            }
            else if (mode == 2)
            {
                config.OptimizationMode = ZalveZa.GA.enOptimizationMode.NonGuillotine;
            }
            // Blank or non-numeric kerf, margin and offcut boxes become zero through ToDecimal.
            config.SawKerf = this.ToDecimal(this.txtSawKerf.Text);
            config.TrimMargin = this.ToDecimal(this.txtTrimMargin.Text);
            config.MinOffcut = this.ToDecimal(this.txtMinOffcut.Text);
            config.AllowRotate = this.chkAllowRotate.Checked;
            // Validate and then Initialize run only after every setting is in place.
            config.Validate();
            config.Initialize();
            return population;
		}

		private int ToInt(object value)
		{
			if (value == null)
			{
				return 0;
			}
			if (value.ToString() == "")
			{
				return 0;
			}
			decimal result;
			decimal.TryParse(value.ToString(), out result);
			// A failed parse leaves result at zero, and the "0" format rounds to a whole number
			// with midpoints away from zero, so "2.5" gives 3 and "12.4" gives 12; values outside
			// the int range make int.Parse throw.
			return int.Parse(result.ToString("0"));
		}

		private decimal ToDecimal(object value)
		{
			if (value == null)
			{
				return decimal.Zero;
			}
			decimal result;
			// Null or unparsable text yields zero, since TryParse sets its output to zero when it
			// fails.
			decimal.TryParse(value.ToString(), out result);
			return result;
		}

		private bool IsNullOrEmpty(object value)
		{
			// Returns true for null or for text that is empty after trimming whitespace.
			if (value == null)
			{
				return true;
			}
			if (value.ToString().Trim() == "")
			{
				return true;
			}
			return false;
		}

		#endregion
	}
}
