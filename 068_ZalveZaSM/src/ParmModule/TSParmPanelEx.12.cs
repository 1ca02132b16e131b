/*
 * Declares four nested delegate types in this part of the panel class, each taking the sender and
 * its own event-argument type.
 */
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.Base;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;

using ZalveZa.SLDBAction.IArgs;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 参数类型为Panel的使用该容器
    /// </summary>
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Takes ParamValueChangeEventArgs, a different type from the ParamValueEventArgs taken by
        /// ParmValueChangedEventHandler.
        /// </summary>
        public delegate void ParamValueChangeEventHandler(object sender, ParamValueChangeEventArgs e);

        public delegate void ParmAddPriceValueChangedEventHandler(object sender, ParamAddPriceValueEventArgs e);

        public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e);

        /// <summary>
        /// As a nested type, it is named TSParmPanelEx.TSPanelParmHeightChangedEventHandler outside
        /// the class.
        /// </summary>
        public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e);
    }
}
