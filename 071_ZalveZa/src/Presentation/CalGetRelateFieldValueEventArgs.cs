/*
 * Carries a request to work out one field's value from a related field. It is handed to a
 * CalGetRelateFieldValueMethod handler, which reads the two field names, the target grid and the
 * call parameters. The handler then writes its answer back through Value; every other input is
 * fixed at construction.
 */
namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void CalGetRelateFieldValueMethod(CalGetRelateFieldValueEventArgs e);

    public class CalGetRelateFieldValueEventArgs
    {
        private string _strComputeFieldName;
        private string _strRelateFieldName;
        private object _objTargetDataGridView;
        private object _objMethodParms;
        private object _value;

        public CalGetRelateFieldValueEventArgs(string strComputeFieldName, string strRelateFieldName, object objTargetDataGridView, object objMethodParms)
        {
            // Value starts as boxed false, not null, so a handler that sets nothing leaves a false
            // result; readers that cast Value must allow for either a bool or whatever type the
            // handler stored.
            this._value = false;
            this._strComputeFieldName = strComputeFieldName;
            this._strRelateFieldName = strRelateFieldName;
            this._objMethodParms = objMethodParms;
            this._objTargetDataGridView = objTargetDataGridView;
        }

        public string ComputeFieldName
        {
            get
            {
                return this._strComputeFieldName;
            }
        }

        public string RelateFieldName
        {
            get
            {
                return this._strRelateFieldName;
            }
        }

        public object TargetDataGridView
        {
            get
            {
                return this._objTargetDataGridView;
            }
        }

        public object MethodParms
        {
            get
            {
                return this._objMethodParms;
            }
        }

        public object Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public object Data2 { get { return this.RelateFieldName; } }
        public object Data3 { get { return this.MethodParms; } }
        public object Data4 { get { return this.TargetDataGridView; } }
        /// <summary>
        /// CalculatedRelateValue reads and writes the same field as Value, so a result set through
        /// one name is seen through the other; Data2, Data3 and Data4 simply forward to
        /// RelateFieldName, MethodParms and TargetDataGridView.
        /// </summary>
        public object CalculatedRelateValue { get { return this.Value; } set { this.Value = value; } }
    }
}
