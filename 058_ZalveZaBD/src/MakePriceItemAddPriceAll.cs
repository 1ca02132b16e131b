/*
 * Creates an empty string-to-string dictionary and exposes that same instance through dictGenSP;
 * gzq(this) runs only after the dictionary exists.
 */
using System.Collections.Generic;

namespace ZalveZa.BD
{
    public partial class MakePriceItemAddPriceAll
    {
        private Dictionary<string, string> genSP;

        public Dictionary<string, string> dictGenSP
        {
            get { return genSP; }
        }

        public MakePriceItemAddPriceAll()
        {
            u.ba.ytt();
            genSP = new System.Collections.Generic.Dictionary<string, string>();
            gzq(this);
        }
    }
}
