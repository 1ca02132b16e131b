/*
 * Bundles what a parameter event hands its handlers: an editor control, a class id, two record ids
 * and the parameter's data row. Only the editor and class id can be reassigned; the ids and row
 * are fixed by the constructor.
 */
using System.Windows.Forms;
using System.Data;
namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 参数自定义事件
    /// </summary>
    public class ParamEventArgs
    {
        private Control _ControlParamEditor;
        private long _BOMDoorParmID;
        private long _BOMDoorHeaderID;
        /// <summary>
        /// The constructor never sets this, so it stays 0 until someone assigns NCodeClassID.
        /// </summary>
        private long _NCodeClassID;
        private DataRow _DRParam;

        public long NCodeClassID
        {
            get { return _NCodeClassID; }
            set { _NCodeClassID = value; }
        }

        public Control ParamEditor
        {
            get { return _ControlParamEditor; }
            set { _ControlParamEditor = value; }
        }
        public long BOMDoorParmID
        {
            get { return _BOMDoorParmID; }
        }
        public long BOMDoorHeaderID
        {
            get { return _BOMDoorHeaderID; }
        }

        /// <summary>
        /// DataRow is a reference type, so edits made through this property change the row inside
        /// its table.
        /// </summary>
        public DataRow DRParam
        {
            get { return _DRParam; }
        }

        /// <summary>
        /// Null controls or rows are stored without checks.
        /// </summary>
        public ParamEventArgs(Control _Control, long lBOMDoorParmID, long lBOMDoorHeaderID, DataRow drParam)
        {
            _ControlParamEditor = _Control;
            _BOMDoorParmID = lBOMDoorParmID;
            _BOMDoorHeaderID = lBOMDoorHeaderID;
            _DRParam = drParam;
        }
    }
}
