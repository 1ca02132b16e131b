using System.Data;
using System.Windows.Forms;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 参数拖拽事件参数
    /// </summary>
    public class EndDragDropArgs
    {
        /// <summary>
        /// These fields are public and writable, so any handler receiving the args can change the
        /// source, target or direction.
        /// </summary>
        public Control CTL_From;
        public Control CTL_To;
        public TOLeftOrRight eTOLeftOrRight;
        /// <summary>
        /// 业务逻辑模块拖拽参数
        /// </summary>
        /// <param name="ctlFrom">原控件</param>
        /// <param name="ctlTo">目标控件</param>
        /// <param name="tlr">左拖拽或右拖拽</param>
        public EndDragDropArgs(Control ctlFrom, Control ctlTo, TOLeftOrRight tlr)
        {
            CTL_From = ctlFrom;
            CTL_To = ctlTo;
            eTOLeftOrRight = tlr;
        }
    }
    /// <summary>
    /// 参数面板参数
    /// </summary>
    public class ParamEventArgs
    {
        /// <summary>
        /// 创建一个新的类模块参数参数
        /// </summary>
        /// <param name="_Control">参数控件</param>
        /// <param name="lBOMDoorParmID">门体配件实例参数ID</param>
        /// <param name="lBOMDoorHeaderID">参数所属零件实例ID</param>
        /// <param name="drParam">参数所属参数行</param>
        public ParamEventArgs(Control _Control,long lBOMDoorParmID,long lBOMDoorHeaderID,DataRow drParam)
        {
            // ParamEditor keeps a public setter, so a handler may swap the editor after
            // construction, unlike the ids and row.
            ParamEditor = _Control;
            // BOMDoorParmID and BOMDoorHeaderID have getters only, so the ids passed here are
            // fixed for the life of the args object.
            _BOMDoorParmID = lBOMDoorParmID; _BOMDoorHeaderID = lBOMDoorHeaderID;
            _DRParam = drParam;
        }
        Control _ParamEditor;
        long _BOMDoorParmID;
        long _BOMDoorHeaderID;
        /// <summary>
        /// NCodeClassID is not taken by the constructor; it stays 0 until a caller sets it through
        /// the property.
        /// </summary>
        long _NCodeClassID;
        DataRow _DRParam;

        /// <summary>
        /// 参数编辑器
        /// </summary>
        public Control ParamEditor { get { return _ParamEditor; } set { _ParamEditor = value; } }
        /// <summary>
        /// 门体配件参数实例ID
        /// </summary>
        public long BOMDoorParmID { get { return _BOMDoorParmID; } }
        /// <summary>
        /// 参数零件实例ID
        /// </summary>
        public long BOMDoorHeaderID { get { return _BOMDoorHeaderID; } }
        /// <summary>
        /// 参数类模块ID
        /// </summary>
        public long NCodeClassID { get { return _NCodeClassID; } set { _NCodeClassID = value; } }
        /// <summary>
        /// 参数所在参数表行
        /// </summary>
        public DataRow DRParam { get { return _DRParam; } }
    }
}
