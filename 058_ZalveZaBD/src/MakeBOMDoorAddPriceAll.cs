/*
 * Holds a string-to-string dictionary for batch door pricing plus the door parameter codes;
 * dictGenSP returns the same dictionary instance, not a copy.
 */
using System.Collections.Generic;

namespace ZalveZa.BD
{
    /// <summary>
    /// 批量生成门价格结果类
    /// </summary>
    public partial class MakeBOMDoorAddPriceAll
    {
        private string doorParmCodes;

        private Dictionary<string, string> genSP;

        public Dictionary<string, string> dictGenSP
        {
            get { return genSP; }
        }

        public MakeBOMDoorAddPriceAll(string strDoorParmCodes)
        {
            u.ba.ytt();
            genSP = new Dictionary<string, string>();
            // This runs before doorParmCodes is assigned, so the field is still null during the
            // call.
            gzf(this);
            doorParmCodes = strDoorParmCodes;
        }
    }
}
