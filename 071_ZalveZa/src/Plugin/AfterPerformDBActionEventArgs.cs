/*
 * Read-only carrier pairing the clicked button's action string with a DBActionExecOutParms result.
 * Both are set once by the constructor and have no setters afterwards.
 */
using ZalveZa.BaseType;

namespace ZalveZa.Plugin
{
    public class AfterPerformDBActionEventArgs
    {
        private string fButtonAction;
        private DBActionExecOutParms fExecOutParms;

        public string ButtonAction //点击的按钮
        {
            get
            {
                return fButtonAction;
            }
        }

        public DBActionExecOutParms ExecOutParms //执行结果
        {
            get
            {
                return fExecOutParms;
            }
        }

        /// <summary>
        /// Stores both arguments exactly as given, null included.
        /// </summary>
        public AfterPerformDBActionEventArgs(string buttonAction, DBActionExecOutParms execOutParms)
        {
            fButtonAction = buttonAction;
            fExecOutParms = execOutParms;

        }
    }
}
