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
    }

    public class Population
    {
        private readonly PopulationConfig config = new PopulationConfig();

        public PopulationConfig Config
        {
            get { return config; }
        }
    }

    /// <summary>One piece cut from a bar.</summary>
    public class Item
    {
        public decimal Length;
        public string Label;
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
    }

    public class BinCollection : List<Bin>
    {
    }
}
