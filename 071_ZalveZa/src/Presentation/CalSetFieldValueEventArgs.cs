/*
 * Carries a computed value to be written into a field, passed to a CalSetFieldValueMethod handler
 * along with the target grid and the call parameters. Unlike the get-side arguments, the value is
 * fixed at construction and has no setter, so a handler can read it but not replace it.
 */
namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void CalSetFieldValueMethod(CalSetFieldValueEventArgs e);

    public class CalSetFieldValueEventArgs
    {
        private string _strComputeFieldName;
        private object _objTargetDataGridView;
        private object _objMethodParms;
        private object _value;

        public CalSetFieldValueEventArgs(string strComputeFieldName, object value, object objTargetDataGridView, object objMethodParms)
        {
            this._strComputeFieldName = strComputeFieldName;
            this._value = value;
            this._objTargetDataGridView = objTargetDataGridView;
            this._objMethodParms = objMethodParms;
        }

        public string ComputeFieldName
        {
            get
            {
                return this._strComputeFieldName;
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
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public object Data { get { return this.ComputeFieldName; } }
        public object Data2 { get { return this.MethodParms; } }
        public object Data3 { get { return this.TargetDataGridView; } }
        /// <summary>
        /// Data, Data2, Data3 and Data4 forward to the field name, parameters, grid and value, each
        /// typed object so callers must cast; the order differs from
        /// CalGetRelateFieldValueEventArgs, where Data3 is the parameters and Data4 the grid.
        /// </summary>
        public object Data4 { get { return this.Value; } }
    }
}
