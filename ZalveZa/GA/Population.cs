// A plain stand-in for the product's cutting optimiser library ZalveZa.GA (a genetic search over bar cutting
// plans; no file of it is in the project). Written from the callers that open it (069's profile optimisation
// form frmOptimizeConfig): the run settings they fill, the bars of a plan with the pieces cut from each, and
// OptimizeJob, which lays the required pieces on the bar lengths it is given. The optimisation modes are those
// 063's and 065's optimisation code compares with.
using System.Collections.Generic;

namespace ZalveZa.GA
{
    public enum enOptimizationMode
    {
        FirstMoreThan,
        Deny,
        Nice,
        Guillotine,
        NonGuillotine
    }

    /// <summary>The settings of one optimisation run.</summary>
    public class PopulationConfig
    {
        public int PopulationSize;
        public int MaxGens;
        public double MutationProbability;
        public double MutationPercent;
        public double CrossoverProbability;
        public int FitnessKParm;
        public bool StockFirst;
        public bool WriteLog;
        public bool MultiThread;
        public int ChoiceLenCount;
        public int GreatQty;
        public decimal GreatQtyMaxOddments;
        public int MaxShortLenCount;
        public enOptimizationMode OptimizationMode;
        /// <summary>Length lost at the head of each bar.</summary>
        public decimal HeadLength;
        public decimal HeadLengthScatter;
        /// <summary>Length each cut takes.</summary>
        public decimal SawKerf;
        // 063's new optimiser window (frmOptimizeProcess_New): the first-more-than mode's limits, the bars to cut
        // from and the pieces required, and whether stock bars may be overrun
        public decimal OptimizationFirstMoreThanLen;
        public decimal OptimizationFirstMoreThanPercent;
        public bool StockIgnoreBinOverflow;
        public readonly ItemCollection BinItems = new ItemCollection();
        public readonly ItemCollection RequireItems = new ItemCollection();
    }

    public class Population
    {
        private readonly PopulationConfig config = new PopulationConfig();

        public PopulationConfig Config
        {
            get { return config; }
        }

        // 063's new optimiser window runs the search and waits for its OK message: here the required pieces are laid
        // longest first on the open bar that still holds them, else on a new bar of the shortest given length that
        // does (a bar of limited count while any is left), each bar losing the head length, each cut after the first
        // the saw kerf; equal bars are counted as one. A piece that no bar holds is left over (BinOverflow) where the
        // stock may be overrun, else there is no plan (null).
        public event GAProcessMessageEventHandler GAProcessMessage;
        private Chromosome best;

        public void GeneticAlgorithm()
        {
            best = null;
            List<Item> pieces = new List<Item>();
            foreach (Item item in config.RequireItems)
                for (int i = 0; i < item.Count; i++)
                    pieces.Add(item);
            pieces.Sort(delegate(Item a, Item b) { return b.Length.CompareTo(a.Length); });
            List<Item> stock = new List<Item>();
            foreach (Item bar in config.BinItems)
                stock.Add(new Item(bar.Length, bar.Count, bar.Label));
            stock.Sort(delegate(Item a, Item b) { return a.Length.CompareTo(b.Length); });
            List<Bin> bars = new List<Bin>();
            bool complete = true, overflow = false;
            foreach (Item piece in pieces)
            {
                Bin target = bars.Find(delegate(Bin b) { return b.Fill + (b.Items.Count == 0 ? 0 : config.SawKerf) + piece.Length <= b.Length - config.HeadLength; });
                if (target == null)
                {
                    Item bar = stock.Find(delegate(Item s) { return s.Count != 0 && s.Length - config.HeadLength >= piece.Length; });
                    if (bar == null && config.StockIgnoreBinOverflow) { overflow = true; continue; }
                    if (bar == null) { complete = false; break; }
                    if (bar.Count > 0) bar.Count--;
                    target = new Bin { Length = bar.Length, Count = 1 };
                    bars.Add(target);
                }
                target.Fill += (target.Items.Count == 0 ? 0 : config.SawKerf) + piece.Length;
                target.Items.Add(piece);
            }
            if (complete)
            {
                best = new Chromosome { BinOverflow = overflow };
                Dictionary<string, Bin> byPlan = new Dictionary<string, Bin>();
                foreach (Bin bar in bars)
                {
                    Bin grouped = new Bin { Length = bar.Length, Fill = bar.Fill, Count = 1 };
                    string plan = bar.Length.ToString();
                    foreach (Item piece in bar.Items)
                    {
                        plan += "|" + piece.Length + "/" + piece.Label;
                        Item same = grouped.Items.Find(delegate(Item i) { return i.Length == piece.Length && i.Label == piece.Label; });
                        if (same == null) grouped.Items.Add(new Item(piece.Length, 1, piece.Label));
                        else same.Count++;
                    }
                    if (byPlan.ContainsKey(plan)) byPlan[plan].Count++;
                    else { byPlan.Add(plan, grouped); best.Bins.Add(grouped); }
                }
            }
            GAProcessMessageEventHandler handler = GAProcessMessage;
            if (handler != null)
                handler(this, new GAProcessMessageEventArgs { MessageType = GAProcessMessageEventArgs.enMessageType.OK, ProcessPercent = 100, CurrentGens = config.MaxGens, Message = complete ? "" : "没有满足需求的切割方案" });
        }

        public object GetTheBestChromosome() { return best; }

        /// <summary>The search runs to its end within GeneticAlgorithm; there is nothing left to stop.</summary>
        public void AbortRun() { }
    }

    /// <summary>One piece cut from a bar.</summary>
    public class Item
    {
        public decimal Length;
        public string Label;
        public int Count;
        public enItemType ItemType;

        public Item() { }

        public Item(decimal length, int count, string label)
        {
            Length = length;
            Count = count;
            Label = label;
        }
    }

    /// <summary>One bar of a cutting plan and the pieces cut from it.</summary>
    public class Bin
    {
        private readonly List<Item> items = new List<Item>();
        public decimal Length;

        public List<Item> Items
        {
            get { return items; }
        }

        public int Count;
        public decimal Fill;
        public enBinType BinType;

        public decimal Capacity
        {
            get { return Length; }
        }
    }

    public class BinCollection : List<Bin>
    {
    }

    public class ItemCollection : List<Item>
    {
    }

    public enum enItemType
    {
        New,
        Ramainder,
        Bound
    }

    public enum enBinType
    {
        None,
        short2longOffBase
    }

    /// <summary>One cutting plan found: its bars.</summary>
    public class Chromosome
    {
        public readonly BinCollection Bins = new BinCollection();
        /// <summary>Some required pieces found no bar (left for the next run).</summary>
        public bool BinOverflow;
    }

    public class GAProcessMessageEventArgs : System.EventArgs
    {
        public enum enMessageType
        {
            OK
        }

        public enMessageType MessageType;
        public double ProcessPercent;
        public int CurrentGens;
        public string Message;
    }

    public delegate void GAProcessMessageEventHandler(object sender, GAProcessMessageEventArgs e);
}
