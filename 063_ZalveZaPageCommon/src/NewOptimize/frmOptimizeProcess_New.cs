/*
 * Runs a cutting-stock optimization on a worker thread and shows its progress in a text box until
 * it succeeds, aborts or fails. For each requirement group the worker tries short stock, then long
 * stock, then configured fixed lengths, each through a fresh copy of the template population.
 * After each run, ProcessOptimize turns the best chromosome into rows of dtOptimize and subtracts
 * the cut quantities from the group's requirement items, so a later stage only sees what is still
 * uncut. The worker and the UI timer share state only through fields: the latest progress event,
 * isGAFinished, isOptimizeAbort, isOptimizeSuccess and ex. The timer prints progress, marks a run
 * finished when it reports OK, and closes the form once success is set, after which callers read
 * IsOptimizeSuccess and DTOptimizeResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using ZalveZa.GA;
using ZalveZa.AppConfig;

namespace ZalveZa.PageCommon.NewOptimize
{
	public class frmOptimizeProcess_New : System.Windows.Forms.Form
	{
		/// <summary>
		/// Template population whose configuration, bins and requirements are copied into every
		/// per-stage run.
		/// </summary>
		private ZalveZa.GA.Population m_Population;
		/// <summary>
		/// Population currently running; OnClosed aborts it, and error text reads its first
		/// requirement item.
		/// </summary>
		private ZalveZa.GA.Population m_PopulationBack;
		/// <summary>
		/// Latest progress event, written by GAProcessMessage and read by timer_Tick; while it is
		/// null the timer does nothing.
		/// </summary>
		private ZalveZa.GA.GAProcessMessageEventArgs gaProcessMessage;
		/// <summary>
		/// Started in the constructor and stopped on abort, error or success; its elapsed
		/// milliseconds are printed when a run reports OK.
		/// </summary>
		private System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
		/// <summary>
		/// Exception caught by the worker or built by a validation step; once it is set, the next
		/// tick prints it and stops the timer.
		/// </summary>
		private Exception ex;
		private System.Windows.Forms.Timer timer;
        
        /// <summary>
        /// Fixed lengths that GATempPopulationForShortUnLimit turns into Bound bins when no
        /// configured stock lengths are taken.
        /// </summary>
        List<decimal> lstOptimizeRange = new List<decimal>();

        private OptimizeDataNew optimizeData = new OptimizeDataNew();
        
        /// <summary>
        /// Collects result rows across all groups and stages; the constructor rebuilds it with its
        /// column schema, and ProcessOptimize merges bins into existing rows.
        /// </summary>
        private DataTable dtOptimize = new DataTable("Optimize");
        
        /// <summary>
        /// Read from configuration in the constructor; when it is zero, configured stock lengths
        /// are used in the last stage instead of lstOptimizeRange.
        /// </summary>
        long decMax;
        /// <summary>
        /// Set to true by timer_Tick when a run reports OK; the worker's wait loops spin while it
        /// is false.
        /// </summary>
        bool isGAFinished = true;
        /// <summary>
        /// Set by CheckPopulationError or GATempPopulationForShortUnLimit when no cutting plan can
        /// be made; the worker returns and the timer stops without closing the form.
        /// </summary>
        bool isOptimizeAbort;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtProcess;
        private System.Windows.Forms.Label label1;

		#region 构造函数,计算

        /// <summary>
        /// Becomes true only when the worker gets through every group without an abort; the timer
        /// then closes the form.
        /// </summary>
        private bool isOptimizeSuccess = false;
        public bool IsOptimizeSuccess
        {
            get { return isOptimizeSuccess; }
        }
        
        /// <summary>
        /// Sorted copy of dtOptimize, rebuilt at the end of every ProcessOptimize call, so it
        /// always reflects all rows so far.
        /// </summary>
        private DataTable dtOptimizeResult;

        public DataTable DTOptimizeResult
        {
            get { return dtOptimizeResult; }
        }

        /// <summary>
        /// Stores the inputs, builds the result schema, then starts the stopwatch, the worker
        /// thread and the UI timer, in that order. The timer uses the default WinForms interval, so
        /// progress is sampled about every 100 ms.
        /// </summary>
        public frmOptimizeProcess_New(ZalveZa.GA.Population population, OptimizeDataNew optimizeData, List<decimal> lstOptimizeRange)
        {
            this.m_Population = population;
            this.optimizeData = optimizeData;
            this.lstOptimizeRange = lstOptimizeRange;


            InitializeComponent();

            // Fills decMax by reference from the "SECOptomizeSet" setting.
            ZalveZa.AppConfig.Settings.GetConfigValue("SECOptomizeSet", ref decMax);

            dtOptimize = new System.Data.DataTable("Optimize");
            dtOptimize.Columns.Add("ItemNCodeID", typeof(System.Int64));
            dtOptimize.Columns.Add("ItemColor", typeof(System.String));
            dtOptimize.Columns.Add("CuttingProgram", typeof(System.String));
            dtOptimize.Columns.Add("CuttingProgramSrc", typeof(System.String));
            dtOptimize.Columns.Add("ItemQty", typeof(System.Int32));
            dtOptimize.Columns.Add("ItemLength", typeof(System.Decimal));
            dtOptimize.Columns.Add("MeterialRemainLength", typeof(System.Decimal));
            dtOptimize.Columns.Add("RemainMeterialQty", typeof(System.Decimal));
            dtOptimize.Columns.Add("OptimizeRate", typeof(System.String));
            dtOptimize.Columns.Add("MaxLength", typeof(System.Decimal));
            dtOptimize.Columns.Add("OptimizeItemType", typeof(System.Int32));
            // Holds the bins merged into a row, so each row keeps the actual cutting patterns
            // behind its text.
            dtOptimize.Columns.Add("OptimizeBin", typeof(ZalveZa.GA.BinCollection));

            this.Icon = ZalveZa.Styles.Sheet.AppIcon;

            watch.Start();
            System.Threading.Thread td = new System.Threading.Thread(processCal);
            td.Start();

            timer = new System.Windows.Forms.Timer();
            timer.Tick += new System.EventHandler(this.timer_Tick);
            timer.Enabled = true;
        }

		/// <summary>
		/// Aborts the running population when the form closes, so a closed form does not leave a
		/// run going. Errors are passed to the shared error handler, and the finally block makes
		/// sure base.OnClosed always runs.
		/// </summary>
		protected override void OnClosed(System.EventArgs e)
		{
			try
			{
				if (this.m_PopulationBack != null)
				{
					this.m_PopulationBack.AbortRun();
				}
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
			finally
			{
				base.OnClosed(e);
			}
		}

		/// <summary>
		/// Worker loop over requirement groups. Each stage builds a population, starts
		/// GeneticAlgorithm, waits (pumping messages) until the timer sees an OK message, then
		/// takes the best chromosome. Any exception is stored in ex for the timer to show.
		/// </summary>
		private void processCal()
		{
			try
			{
				System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictLongRequire = optimizeData.DictRequireData;
				System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictLongStock = optimizeData.DictLongStockData;
				System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictShortStock = optimizeData.DictShortStockData;
                System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictCofig = optimizeData.DictConfigData;
                System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictOColor = optimizeData.DictOriginalColorData;
				// Each group key is also used to look up that group's stock in the stock
				// dictionaries.
				foreach (System.Collections.Generic.KeyValuePair<string, OptimizeDataItemCollection> kvpLongRequire in dictLongRequire)
				{
					//先用短型材库存优化
					ZalveZa.GA.Population populationShort = GATempPopulationForStock(dictShortStock, kvpLongRequire, ZalveZa.GA.enItemType.Ramainder);
					if (populationShort != null)
					{
						m_PopulationBack = populationShort;
						populationShort.GeneticAlgorithm();
						while (!isGAFinished)
						{
							System.Windows.Forms.Application.DoEvents();
							System.Threading.Thread.Sleep(10);
							if (isOptimizeAbort)
							{
								return;
							}
						}
						ZalveZa.GA.Chromosome chromosomeShort = (ZalveZa.GA.Chromosome)populationShort.GetTheBestChromosome();
						// With isCheckNull false this check never fails, so a null chromosome
						// simply falls through to the long-stock stage.
						if (CheckPopulationError(chromosomeShort, false))
						{
							return;
						}
						if (chromosomeShort != null)
						{
							ProcessOptimize(chromosomeShort, kvpLongRequire.Value);
							// No bin overflow means the stock covered the whole remaining need, so
							// the group is done; otherwise the still-uncut counts go on to the
							// next stage.
							if (!chromosomeShort.BinOverflow)
							{
								continue;
							}
						}
					}

					//再用长型材库存优化
					ZalveZa.GA.Population populationLong = GATempPopulationForStock(dictLongStock, kvpLongRequire, ZalveZa.GA.enItemType.New);
					if (populationLong != null)
					{
						m_PopulationBack = populationLong;
						isGAFinished = false;
						populationLong.GeneticAlgorithm();
						while (!isGAFinished)
						{
							System.Windows.Forms.Application.DoEvents();
							System.Threading.Thread.Sleep(10);
							if (isOptimizeAbort)
							{
								return;
							}
						}
						ZalveZa.GA.Chromosome chromosomeLong = (ZalveZa.GA.Chromosome)populationLong.GetTheBestChromosome();
						// As in stage one, a null chromosome is not treated as an error here.
						if (CheckPopulationError(chromosomeLong, false))
						{
							return;
						}
						if (chromosomeLong != null)
						{
							ProcessOptimize(chromosomeLong, kvpLongRequire.Value);
							if (!chromosomeLong.BinOverflow)
							{
								continue;
							}
						}
					}

					//最后按配置的定尺优化
					ZalveZa.GA.Population populationConfig = GATempPopulationForShortUnLimit(dictCofig, kvpLongRequire);
					if (populationConfig == null)
					{
						continue;
					}
					m_PopulationBack = populationConfig;
					populationConfig.GeneticAlgorithm();
					while (!isGAFinished)
					{
						System.Windows.Forms.Application.DoEvents();
						System.Threading.Thread.Sleep(10);
						if (isOptimizeAbort)
						{
							return;
						}
					}
					ZalveZa.GA.Chromosome chromosomeConfig = (ZalveZa.GA.Chromosome)populationConfig.GetTheBestChromosome();
					// Here a null best chromosome is an error: the check sets ex and the abort
					// flag, and the worker stops.
					if (CheckPopulationError(chromosomeConfig, true))
					{
						return;
					}
					if (chromosomeConfig == null)
					{
						continue;
					}
					ProcessOptimize(chromosomeConfig, kvpLongRequire.Value);
				}
				// Success is recorded only when no stage aborted; the timer reads this flag to
				// close the form.
				if (!this.isOptimizeAbort)
				{
					this.isOptimizeSuccess = true;
				}
			}
			catch (Exception ex)
			{
				// Stops timing and hands the exception to the timer, which prints it and stops
				// updating.
				watch.Stop();
				this.ex = ex;
			}
		}

        /// <summary>
        /// Runs on the UI thread. On an error it prints the message, group context and stack trace,
        /// then stops, leaving the form open to read. Otherwise it appends the latest progress
        /// line, for example "-- 7.50% -- 40 --" for 7.5 percent at generation 40. The same event
        /// is printed again on later ticks until a new one arrives.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
		{
            if (gaProcessMessage == null)
            {
                return;
            }

            if (ex != null)
            {
                timer.Stop();
                txtProcess.AppendText(Environment.NewLine);
                txtProcess.AppendText(ex.Message);
                txtProcess.AppendText(Environment.NewLine);
                txtProcess.AppendText(GetErrorMessage(m_PopulationBack, ex));
                txtProcess.AppendText(ex.StackTrace == null ? "" : ex.StackTrace);
                return;
            }

            txtProcess.AppendText(Environment.NewLine);
            txtProcess.AppendText(Environment.NewLine);
            txtProcess.AppendText("-- " + gaProcessMessage.ProcessPercent.ToString("0.00") + "% -- " + gaProcessMessage.CurrentGens.ToString() + " --");
            txtProcess.AppendText(Environment.NewLine);
            txtProcess.AppendText(gaProcessMessage.Message);
            // Moves the caret to the end of the text so the newest output is in view.
            txtProcess.SelectionStart = txtProcess.Text.Length - 1;

            // An OK message ends the current run and releases the worker's wait loop.
            if (gaProcessMessage.MessageType == GAProcessMessageEventArgs.enMessageType.OK)
            {
                isGAFinished = true;
                txtProcess.AppendText(Environment.NewLine);
                txtProcess.AppendText("总用时： " + watch.ElapsedMilliseconds.ToString());
            }

            // On abort, the form stays open so the user can read the error text.
            if (isOptimizeAbort)
            {
                timer.Stop();
                watch.Stop();
                System.Threading.Thread.Sleep(1000);
                isOptimizeSuccess = false;
            }
            else if (isOptimizeSuccess)
            {
                timer.Stop();
                watch.Stop();
                System.Threading.Thread.Sleep(1000);
                this.Close();
            }
		}

        /// <summary>
        /// Stores only the latest event. Events raised between two ticks replace each other, and
        /// only the one present at a tick is shown.
        /// </summary>
        private void GAProcessMessage(object sender, ZalveZa.GA.GAProcessMessageEventArgs e)
        {
            gaProcessMessage = e;
        }

		#endregion

		#region 25PopulationMethod

        /// <summary>
        /// 克隆遗传的Population
        /// </summary>
        /// <param name="population"></param>
        /// <returns></returns>
        public Population CopyPopulation(ZalveZa.GA.Population population)
        {
            ZalveZa.GA.Population populationNew = new Population();

            #region 配置参数
            PopulationConfig binNew = populationNew.Config;

            binNew.PopulationSize = population.Config.PopulationSize;
            binNew.MaxGens = population.Config.MaxGens;
            binNew.MutationProbability = population.Config.MutationProbability;
            binNew.MutationPercent = population.Config.MutationPercent;
            binNew.CrossoverProbability = population.Config.CrossoverProbability;
            binNew.FitnessKParm = population.Config.FitnessKParm;
            binNew.StockFirst = population.Config.StockFirst;
            binNew.MultiThread = false;//不使用多线程
            binNew.ChoiceLenCount = population.Config.ChoiceLenCount;
            binNew.GreatQty = population.Config.GreatQty;
            binNew.GreatQtyMaxOddments = population.Config.GreatQtyMaxOddments;

            binNew.MaxShortLenCount = population.Config.MaxShortLenCount;

            if (population.Config.OptimizationMode == ZalveZa.GA.enOptimizationMode.Deny)
            {
                binNew.OptimizationMode = ZalveZa.GA.enOptimizationMode.Deny;
            }
            else if (population.Config.OptimizationMode == ZalveZa.GA.enOptimizationMode.Nice)
            {
                binNew.OptimizationMode = ZalveZa.GA.enOptimizationMode.Nice;
            }
            else
            {
                binNew.OptimizationMode = ZalveZa.GA.enOptimizationMode.FirstMoreThan;
                binNew.OptimizationFirstMoreThanLen = population.Config.OptimizationFirstMoreThanLen;
                binNew.OptimizationFirstMoreThanPercent = population.Config.OptimizationFirstMoreThanPercent;
            }

            binNew.HeadLength = population.Config.HeadLength;
            binNew.HeadLengthScatter = population.Config.HeadLengthScatter;
            binNew.SawKerf = population.Config.SawKerf;
            binNew.WriteLog = population.Config.WriteLog;

            binNew.BinItems.AddRange(population.Config.BinItems);
            #endregion

            binNew.RequireItems.AddRange(population.Config.RequireItems);

            return populationNew;
        }

        /// <summary>
        /// Builds a stock-first run that ignores bin overflow. Requirement items with a nonzero
        /// count become GA items carrying their labels. Stock items keep their counts, so the stock
        /// is limited, and get the given item type. Returns null when the stock has no entry for
        /// the group or nothing is left to cut.
        /// </summary>
        private ZalveZa.GA.Population GATempPopulationForStock(System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictStock, 
            System.Collections.Generic.KeyValuePair<string, OptimizeDataItemCollection> kvpRequire, ZalveZa.GA.enItemType itemType)
        {
            string strKey = kvpRequire.Key;
            OptimizeDataItemCollection collRequire = kvpRequire.Value;

            ZalveZa.GA.Population populationTemp = CopyPopulation(this.m_Population);

            ZalveZa.GA.PopulationConfig binBlock = populationTemp.Config;
            ZalveZa.GA.Item item;
            ZalveZa.GA.ItemCollection collRequireItems = binBlock.RequireItems;
            ZalveZa.GA.ItemCollection collStockItems = binBlock.BinItems;


            binBlock.StockFirst = true;
            binBlock.StockIgnoreBinOverflow = true;

            // Checked after the copy is made; on a miss the copy is thrown away.
            if (!dictStock.ContainsKey(strKey))
            {
                return null;
            }
            //需求
            foreach (OptimizeDataItem odItem in collRequire)
            {
                int count = odItem.ItemCount;

                // Zero counts were fully cut by an earlier stage, so they are left out of this
                // run.
                if (count == 0)
                    continue;

                decimal len = odItem.ItemLength;
                string label = odItem.ItemLable;

                item = new ZalveZa.GA.Item(len, count, label);
                collRequireItems.Add(item);
            }

            if (collRequireItems.Count == 0)
            {
                return null;
            }

			foreach (OptimizeDataItem odItem in dictStock[strKey])
            {
                decimal len = odItem.ItemLength;
                int count = odItem.ItemCount;

                item = new ZalveZa.GA.Item(len, count, "");
                item.ItemType = itemType;
                collStockItems.Add(item);
            }

            populationTemp.GAProcessMessage += new ZalveZa.GA.GAProcessMessageEventHandler(GAProcessMessage);

            return populationTemp;
        }

        /// <summary>
        /// 按配置的定尺优化
        /// </summary>
        /// <param name="dictStock"></param>
        /// <param name="kvpRequire"></param>
        /// <returns></returns>
        private ZalveZa.GA.Population GATempPopulationForShortUnLimit(System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictStock,
            System.Collections.Generic.KeyValuePair<string, OptimizeDataItemCollection> kvpRequire)
        {
            string strKey = kvpRequire.Key;
            OptimizeDataItemCollection collRequire = kvpRequire.Value;

            ZalveZa.GA.Population populationTemp = CopyPopulation(this.m_Population);

            ZalveZa.GA.PopulationConfig binBlock = populationTemp.Config;
            ZalveZa.GA.Item item;
            ZalveZa.GA.ItemCollection collRequireItems = binBlock.RequireItems;
            ZalveZa.GA.ItemCollection collStockItems = binBlock.BinItems;

            binBlock.StockFirst = false;
            binBlock.StockIgnoreBinOverflow = false;

            bool isDicStockZero;

            //需求
            foreach (OptimizeDataItem odItem in collRequire)
            {
                int count = odItem.ItemCount;

                if (count == 0)
                    continue;

                decimal len = odItem.ItemLength;
                string label = odItem.ItemLable;

                item = new ZalveZa.GA.Item(len, count, label);
                collRequireItems.Add(item);
            }

            if (collRequireItems.Count == 0)
            {
                return null;
            }

			isDicStockZero = true;
            if (dictStock.ContainsKey(strKey))
            {
				OptimizeDataItemCollection oDataItemCollection = dictStock[strKey];

				// Configured lengths are used only when decMax is 0 or the range list is empty,
				// and the entry is not empty. For example, with decMax 5 and a range of 6000 and
				// 6500, the range is used instead.
				if ((decMax == 0 || lstOptimizeRange.Count == 0) && (oDataItemCollection.Count > 0))
				{
					isDicStockZero = false;
					foreach (OptimizeDataItem odItem in oDataItemCollection)
					{
						decimal len = odItem.ItemLength;

						item = new ZalveZa.GA.Item(len, -1, "");
						item.ItemType = ZalveZa.GA.enItemType.Bound;
						collStockItems.Add(item);
					}
				}
            }
			else//匹配颜色自定义
			{
				// Fallback key: the first separator-delimited part of the group key, followed by
				// the separator and a fixed suffix. For example, "code**_**color" becomes
				// "code**_**" plus that suffix.
				string strKey2 = strKey.Split(new string[] { "**_**" }, StringSplitOptions.None)[0] + "**_**自定义";
				if (dictStock.ContainsKey(strKey2))
				{
					OptimizeDataItemCollection oDataItemCollection2 = dictStock[strKey2];
					if (decMax == 0 || lstOptimizeRange.Count == 0)
					{
						if (oDataItemCollection2.Count > 0)
						{
							isDicStockZero = false;
							foreach (OptimizeDataItem odItem in oDataItemCollection2)
							{
								decimal len = odItem.ItemLength;

								item = new ZalveZa.GA.Item(len, -1, "");
								item.ItemType = ZalveZa.GA.enItemType.Bound;
								collStockItems.Add(item);
							}
						}
					}
				}
			}
			// Range bins are labelled with the group key. If the range list is empty, this adds
			// nothing, and the check below aborts the run.
			if (isDicStockZero)
			{
				foreach (decimal rItem in lstOptimizeRange)
				{
					item = new ZalveZa.GA.Item(rItem, -1, strKey);
					item.ItemType = ZalveZa.GA.enItemType.Bound;
					collStockItems.Add(item);
				}
			}

			if (collStockItems.Count == 0)
			{
				// Stopping here makes the worker's wait loops return; the message built below
				// reaches the user through ex and the timer.
				this.isOptimizeAbort = true;
				watch.Stop();
                string strLineName = collRequireItems[0].Label;
                string strItemCode, strColor, strCustomBrand, strAngle, strCutType;
                SplitLabel(strLineName, out strItemCode, out strColor, out strCustomBrand, out strAngle, out strCutType);

				System.Text.StringBuilder sbEx = new System.Text.StringBuilder();
				sbEx.AppendLine("库存料不足,没有满足需求的切割方案,请设置使用定尺优化");
                sbEx.AppendLine(String.Format("子物料编码流水[{0}],颜色[{1}]", strItemCode, strColor));

                ex = new Exception(sbEx.ToString());
				return null;
			}

            populationTemp.GAProcessMessage += new ZalveZa.GA.GAProcessMessageEventHandler(GAProcessMessage);

            return populationTemp;
        }
		#endregion//25PopulationMethod

		#region 61ProcessOptimize

        /// <summary>
        /// Turns the elite chromosome into result rows. For each non-empty bin it picks stock data
        /// by bin type, groups the bin's items into cutting-program text, and subtracts cut counts
        /// from origData. It also splits the bar quantity between colored stock and original-color
        /// stock, then merges the bin into dtOptimize. Finally it rebuilds the sorted
        /// dtOptimizeResult.
        /// </summary>
        private void ProcessOptimize(ZalveZa.GA.Chromosome elite, OptimizeDataItemCollection origData)
        {
            System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictStockUsed = null;
            System.Collections.Generic.Dictionary<string, OptimizeDataItemCollection> dictOColorUsed = null;
            decimal itemLength = 0;

			foreach (ZalveZa.GA.Bin bin in elite.Bins)
			{
				string itemNCodeID = "";
				string itemColor = "";
				string cuttingProgram = "";
				string cuttingProgramSrc = "";
                decimal maxLength = 0;

				if (bin.Items.Count != 0)
				{
					// Bins of type short2longOffBase use short stock data and are marked with item
					// type 1 in the result; all other bins use long stock and type 0.
					if (bin.BinType == ZalveZa.GA.enBinType.short2longOffBase)
					{
						dictStockUsed = this.optimizeData.DictShortStockData;
						dictOColorUsed = this.optimizeData.DictShortOriginalColorData;
					}
					else
					{
						dictStockUsed = this.optimizeData.DictLongStockData;
						dictOColorUsed = this.optimizeData.DictOriginalColorData;
					}

                    //按长度、品名、角度分组
                    System.Collections.Generic.Dictionary<string, ZalveZa.GA.ItemCollection> newItemCollectionSec = new Dictionary<string, ItemCollection>();

					foreach (ZalveZa.GA.Item item in bin.Items)
					{
                        string itemCode, color, customBrand, angle, cutType;
                        SplitLabel(item.Label, out itemCode, out color, out customBrand, out angle, out cutType);

                        if (!optimizeData.IsDisplayAngle)
                        {
                            angle = "";
                        }
                        if (!optimizeData.IsDisplayCustomBrand)
                        {
                            customBrand = "";
                        }

                        itemLength = item.Length;
                        // Grouping key. For example, length 1200.5 with an empty brand and angle
                        // "45-45" gives "1200.5__45-45". Hiding angle or brand merges groups that
                        // differ only in that field.
                        string strKey = itemLength.ToString() + "_" + customBrand + "_" + angle;

                        if (newItemCollectionSec.ContainsKey(strKey))
                        {
                            newItemCollectionSec[strKey].Add(item);
                        }
                        else
                        {
                            ZalveZa.GA.ItemCollection cc = new ZalveZa.GA.ItemCollection();
                            cc.Add(item);
                            newItemCollectionSec.Add(strKey, cc);
                        }

                        if (item.Length > maxLength)
                        {
                            maxLength = item.Length;
                        }

                        // Item code and color for the row are taken from the first item of the
                        // bin.
                        if (itemNCodeID == "")
                        {
                            itemNCodeID = itemCode;
                            itemColor = color;
                        }

                        //扣减已切割的需求数量
                        foreach (OptimizeDataItem odItem in origData)
                        {
                            if (odItem.ItemLable != item.Label)
                                continue;
                            if (odItem.ItemLength != item.Length)
                                continue;

                            // Subtracts pieces per pattern times the number of bars cut. For
                            // example, count 2 in a bin with Count 3 subtracts 6 from the first
                            // entry with the same label and length.
                            odItem.ItemCount -= item.Count * bin.Count;
                            break;
                        }
					}

					foreach (System.Collections.Generic.KeyValuePair<string, ZalveZa.GA.ItemCollection> kvp in newItemCollectionSec)
					{
						if (!string.IsNullOrEmpty(cuttingProgram))
						{
							cuttingProgram = cuttingProgram + "";
							cuttingProgramSrc = cuttingProgramSrc + "";
						}

						string lengthText = "";
						int itemCount = 0;
						string customBrand = "";
						string angle = "";
						string cutType = "";
						string cutMark;

						foreach (ZalveZa.GA.Item item in kvp.Value)
						{
							string itemCodeOut, colorOut;
							SplitLabel(item.Label, out itemCodeOut, out colorOut, out customBrand, out angle, out cutType);

							if (!optimizeData.IsDisplayAngle)
							{
								angle = "";
							}
							if (!optimizeData.IsDisplayCustomBrand)
							{
								customBrand = "";
							}

							itemLength = item.Length;
							// Whole lengths print with no decimals and others with one decimal, so
							// 1200 gives "1200" and 1200.5 gives "1200.5".
							if (decimal.Truncate(item.Length) == item.Length)
							{
								lengthText = itemLength.ToString("0");
							}
							else
							{
								lengthText = itemLength.ToString("0.0");
							}

							// Sums piece counts within the group for one bar, not multiplied by
							// bin.Count.
							itemCount += item.Count;
						}

						// Raw program text, for example "1200*4(90-90)" when no angle is shown.
						cuttingProgramSrc = cuttingProgramSrc + lengthText + "*" + itemCount + "(" + (angle == "" ? "90-90" : angle) + ")";
						angle = angle != "" ? "" + angle : "";
						customBrand = customBrand != "" ? "" + customBrand : "";

						// Cut type "2" and "1" add a text label; any other code, including the "0"
						// default from SplitLabel, adds nothing.
						if (cutType == "2")
						{
							cutType = " 特殊切角";
						}
						else if (cutType == "1")
						{
							cutType = " 拉弯";
						}
						else
						{
							cutType = "";
						}

						// A bracketed mark is added only when angle, brand or cut type is present.
						cutMark = (angle + customBrand + cutType) != "" ? "【" + angle + " " + customBrand + cutType + "】" : "";
						cuttingProgram = cuttingProgram + lengthText + "*" + itemCount + cutMark;
					}

					// Per-bar figures. Remain is capacity minus fill; rate is fill divided by
					// capacity times 100, so fill 5400 on capacity 6000 gives "90.00%".
					int itemQty = bin.Count;
					decimal binLength = bin.Capacity;
					decimal remainLength = bin.Capacity - bin.Fill;
					int remainQty = bin.Count;
					decimal optimizeRate = bin.Fill / bin.Capacity * 100;
					int optimizeItemType = bin.BinType == ZalveZa.GA.enBinType.short2longOffBase ? 1 : 0;
					// Keys for this code in the selected color and in the original color, used to
					// look up the two stock entries.
					string stockKey = itemNCodeID + "**_**" + itemColor;
					string oColorKey = itemNCodeID + "**_**" + optimizeData.strOriginalColor;
					OptimizeDataItemCollection collOColor = dictOColorUsed.ContainsKey(oColorKey) ? dictOColorUsed[oColorKey] : null;
					int otherQty = 0;
					decimal otherRemainLength = binLength - bin.Fill;

					//库存不足时,不足的数量用原色料
					if (dictStockUsed.ContainsKey(stockKey))
					{
						if (collOColor != null)
						{
							OptimizeDataItemCollection collStock = dictStockUsed[stockKey];
							int matchCount = 0;
							foreach (OptimizeDataItem odItem in collStock)
							{
								if (odItem.ItemLength == binLength)
								{
									matchCount++;
									if (odItem.ItemCount >= itemQty)
									{
										break;
									}

									otherQty = itemQty - odItem.ItemCount;
									itemQty = odItem.ItemCount;

									foreach (OptimizeDataItem odOColor in collOColor)
									{
										if (odOColor.ItemLength != binLength)
											continue;

										odOColor.ItemCount -= otherQty;
										break;
									}
									break;
								}
							}

							if (matchCount == 0)
							{
								itemColor = optimizeData.strOriginalColor;
								otherQty = itemQty;
								itemQty = 0;
							}
						}
					}
					else if (collOColor != null)
					{
						itemColor = optimizeData.strOriginalColor;
						otherQty = itemQty;
						itemQty = 0;
					}

					// Finds an existing row for the same code, color, program, bar length and
					// type. Single quotes are doubled so the values stay valid in the DataTable
					// filter expression.
					System.Data.DataRow[] dataRows = dtOptimize.Select("ItemNCodeID='" + itemNCodeID.Replace("'", "''") + "' and ItemColor='" + itemColor.Replace("'", "''")
						+ "' and CuttingProgram='" + cuttingProgram.Replace("'", "''") + "' and ItemLength=" + binLength + " and OptimizeItemType=" + optimizeItemType);
					if (dataRows.Length != 0)
					{
						// On a match the bin joins that row's collection and adds to its quantity;
						// the other columns keep the first bin's values.
						ZalveZa.GA.BinCollection binCollection = dataRows[0]["OptimizeBin"] as ZalveZa.GA.BinCollection;
						binCollection.Add(bin);
						dataRows[0]["ItemQty"] = (dataRows[0]["ItemQty"] == System.DBNull.Value ? 0 : Convert.ToInt32(dataRows[0]["ItemQty"])) + itemQty;
						dataRows[0]["OptimizeBin"] = binCollection;
					}
					else
					{
						ZalveZa.GA.BinCollection binCollection = new ZalveZa.GA.BinCollection();
						if (itemQty == 0)
						{
							binCollection.Add(bin);
							DataRow row = dtOptimize.NewRow();
							row["ItemNCodeID"] = itemNCodeID;
							row["ItemColor"] = itemColor;
							row["CuttingProgram"] = cuttingProgram;
							row["CuttingProgramSrc"] = cuttingProgramSrc;
							row["ItemQty"] = itemQty;
							row["ItemLength"] = binLength;
							row["MeterialRemainLength"] = remainLength;
							row["RemainMeterialQty"] = remainQty;
							row["OptimizeRate"] = optimizeRate.ToString("0.00") + "%";
							row["MaxLength"] = maxLength;
							row["OptimizeBin"] = binCollection;
							row["OptimizeItemType"] = optimizeItemType;
							dtOptimize.Rows.Add(row);
						}
						else
						{
							binCollection = new ZalveZa.GA.BinCollection();
							binCollection.Add(bin);
							DataRow row = dtOptimize.NewRow();
							row["ItemNCodeID"] = itemNCodeID;
							row["ItemColor"] = itemColor;
							row["CuttingProgram"] = cuttingProgram;
							row["CuttingProgramSrc"] = cuttingProgramSrc;
							row["ItemQty"] = itemQty;
							row["ItemLength"] = binLength;
							row["MeterialRemainLength"] = remainLength;
							row["RemainMeterialQty"] = remainQty;
							row["OptimizeRate"] = optimizeRate.ToString("0.00") + "%";
							row["MaxLength"] = maxLength;
							row["OptimizeBin"] = binCollection;
							row["OptimizeItemType"] = optimizeItemType;
							dtOptimize.Rows.Add(row);

							//不足的数量用原色料
							if (otherQty != 0)
							{
								row = dtOptimize.NewRow();
								row["ItemNCodeID"] = itemNCodeID;
								row["ItemColor"] = optimizeData.strOriginalColor;
								row["CuttingProgram"] = cuttingProgram;
								row["CuttingProgramSrc"] = cuttingProgramSrc;
								row["ItemQty"] = otherQty;
								row["ItemLength"] = binLength;
								row["MeterialRemainLength"] = otherRemainLength;
								row["RemainMeterialQty"] = remainQty;
								row["OptimizeRate"] = optimizeRate.ToString("0.00") + "%";
								row["MaxLength"] = maxLength;
								row["OptimizeBin"] = binCollection;
								row["OptimizeItemType"] = optimizeItemType;
								dtOptimize.Rows.Add(row);
							}
						}
					}
				}
			}
			// Commits the added rows, then sorts by code, color and longest piece descending into
			// a new result table.
			dtOptimize.AcceptChanges();

            System.Data.DataView dataView = dtOptimize.DefaultView;
            dataView.Sort = "ItemNCodeID asc ,ItemColor asc ,MaxLength desc";

            dtOptimizeResult = dataView.ToTable();
        }
		#endregion

        #region 98OtherFunction

        /// <summary>
        /// 组合标签
        /// </summary>
        private string CombineLabel(string itemCode, string color, string customBrand, string angle, string cutType)
        {
            return itemCode.TrimEnd() + "**_**" + color.TrimEnd() + "**_**" + customBrand.TrimEnd() + "**_**" + angle.TrimEnd() + "**_**" + cutType;
        }

        /// <summary>
        /// 获取型材编码，颜色，品名，角度，切割类型
        /// </summary>
        /// <param name="itemLabelOut"></param>
        /// <param name="itemCodeOut"></param>
        /// <param name="colorOut"></param>
        /// <param name="customBrandOut"></param>
        /// <param name="angleOut"></param>
        /// <param name="cutTypeOut"></param>
        private void SplitLabel(string itemLabelOut, out string itemCodeOut, out string colorOut, out string customBrandOut, out string angleOut, out string cutTypeOut)
        {
            itemCodeOut = "";
            colorOut = "";
            customBrandOut = "";
            angleOut = "";
            cutTypeOut = "0";

            string[] strLabItems = itemLabelOut.Split(new string[] { "**_**" }, StringSplitOptions.None);
            if (strLabItems.Length != 5)
            {
                return;
            }

            itemCodeOut = strLabItems[0];
            colorOut = strLabItems[1];
            customBrandOut = strLabItems[2];
            angleOut = strLabItems[3];
            cutTypeOut = strLabItems[4];
        }
        
        /// <summary>
        /// Builds a context line from the item code and color in the running population's first
        /// requirement label, plus the longest requirement length. For example, lengths 800, 1500
        /// and 1200 report 1500.
        /// </summary>
        private string GetErrorMessage(ZalveZa.GA.Population population, Exception e)
        {
            if (!e.Message.Contains(""))
            {
                return Environment.NewLine;
            }

            System.Text.StringBuilder sbEx = new System.Text.StringBuilder();
            string strLineName = m_PopulationBack.Config.RequireItems[0].Label;
            string strItemCode, strColor, strCustomBrand, strAngle, strCutType;
            SplitLabel(strLineName, out strItemCode, out strColor, out strCustomBrand, out strAngle, out strCutType);

            decimal lengthRequire = 0;
            foreach (ZalveZa.GA.Item item in population.Config.RequireItems)
            {
                lengthRequire = item.Length > lengthRequire ? item.Length : lengthRequire;
            }

            sbEx.AppendLine(String.Format("子物料编码流水[{0}],长度[{1}],颜色[{2}]", strItemCode, lengthRequire.ToString("0"), strColor));

            return sbEx.ToString();
        }
        
        /// <summary>
        /// Fails only when the chromosome is null and isCheckNull is true. It then sets the abort
        /// flag and stores an exception naming the first requirement's item code, length and color,
        /// which the timer shows.
        /// </summary>
        private bool CheckPopulationError(ZalveZa.GA.Chromosome chromosome, bool isCheckNull)
        {
            bool fp = false;

            if (chromosome == null & isCheckNull)
            {
                isOptimizeAbort = true;

                string strLineName = m_PopulationBack.Config.RequireItems[0].Label;
                decimal lengthRequire = m_PopulationBack.Config.RequireItems[0].Length;
                string strLength = lengthRequire.ToString();
                string strItemCode, strColor, strCustomBrand, strAngle, strCutType;
                SplitLabel(strLineName, out strItemCode, out strColor, out strCustomBrand, out strAngle, out strCutType);

                System.Text.StringBuilder sbEx = new System.Text.StringBuilder();
                sbEx.AppendLine(Environment.NewLine);
                sbEx.AppendLine(String.Format("子物料编码流水[{0}],长度[{1}],颜色[{2}]", strItemCode, strLength, strColor));
                sbEx.AppendLine(Environment.NewLine);
                sbEx.AppendLine("");

                ex = new Exception(sbEx.ToString());

                fp = true;
            }

            return fp;
        }

        #endregion

        /// <summary>
        /// Releases designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the caption label and the multiline progress text box that fills the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtProcess = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtProcess
            // 
            this.txtProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProcess.Location = new System.Drawing.Point(1, 27);
            this.txtProcess.Multiline = true;
            this.txtProcess.Name = "txtProcess";
            this.txtProcess.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProcess.Size = new System.Drawing.Size(378, 201);
            this.txtProcess.TabIndex = 35;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "";
            // 
            // frmOptimizeProcess_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 229);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProcess);
            this.Name = "frmOptimizeProcess_New";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
