/*
 * Wraps a single window description string that the constructor sets and the property can later
 * replace.
 */
using ZalveZa.TD;
using ZalveZa.TD.Controls;
using ZalveZa.PERef.Facade;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectItemWindowArgs
    {
        /// <summary>
        /// Starts empty, but the constructor always overwrites it, so passing null leaves the
        /// property null.
        /// </summary>
        private string mstrWindowDesciption = "";

        /// <summary>
        /// 门窗功能描述
        /// </summary>
        public string WindowDesciption
        {
            get { return mstrWindowDesciption; }
            set { mstrWindowDesciption = value; }
        }

        public TSSelectItemWindowArgs(string strWindowDesciption)
        {
            this.mstrWindowDesciption = strWindowDesciption;
        }
    }
}
