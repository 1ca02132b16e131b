using System;

using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.SBBase.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.Adapter;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// PermissionData_Result
    /// <summary>
    public partial class PermissionData_Result : AdapterResultGrid
    {
        //内部变量声明
        //-----------------------------------------------------
        int _FieldLevel = 0;

        //内部属性定义
        //-----------------------------------------------------
        internal int FieldLevel { get { return _FieldLevel; } set { _FieldLevel = Convert.ToInt32(value); } }

        //内部事件实现
        //-----------------------------------------------------
        /// <summary>
        /// DataGrid绑定数据完成
        /// <summary>
        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            
        }



    }

}
