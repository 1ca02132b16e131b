using System.Collections.Generic;

namespace CYSAREX.Data.Install
{
    /// <summary>
    /// The account databases whose life cycle (their background jobs) runs: IM's database monitor and SB's
    /// alarm switch read LstDBLife by name. No file shows what fills it, so it holds no name here.
    /// </summary>
    public static class DBLifeCycle
    {
        private static readonly List<string> s_LstDBLife = new List<string>();

        public static List<string> LstDBLife { get { return s_LstDBLife; } }
    }
}
