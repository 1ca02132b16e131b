namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void PlgPerformDBActionErrorMethod(PerformDBActionErrorEventArgs e);

    /// <summary>
    /// Raised when a database action fails, with the button action and the execution output
    /// parameters.
    /// </summary>
    public class PerformDBActionErrorEventArgs
    {
        private string _strButtonAction;
        private ZalveZa.BaseType.DBActionExecOutParms _execOutParms;
        /// <summary>
        /// Starts false; a handler sets Canceled to true to tell the raiser to stop.
        /// </summary>
        private bool _bCanceled;

        public PerformDBActionErrorEventArgs(string buttonAction, ZalveZa.BaseType.DBActionExecOutParms execOutParms)
        {
            this._strButtonAction = buttonAction;
            this._execOutParms = execOutParms;
        }

        public string ButtonAction
        {
            get
            {
                return this._strButtonAction;
            }
        }

        public ZalveZa.BaseType.DBActionExecOutParms ExecOutParms
        {
            get
            {
                return this._execOutParms;
            }
        }

        public bool Canceled
        {
            get
            {
                return this._bCanceled;
            }
            set
            {
                this._bCanceled = value;
            }
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public ZalveZa.BaseType.DBActionExecOutParms LpParms { get { return this.ExecOutParms; } }
        public string LpActionID { get { return this.ButtonAction; } }
    }
}
