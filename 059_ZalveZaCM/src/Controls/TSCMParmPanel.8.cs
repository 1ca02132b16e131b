/*
 * Declares the three delegate signatures TSCMParmPanel uses for its parameter events, each taking
 * a sender and a different event-args type.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.CM.Controls;
using ZalveZa.ReportExt.UIBase;
using ZalveZa.CM.Args;
using ZalveZa.SLDBAction;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.BaseType;
using CYSAREX.DWPAPI;
using CYSAREX.DWPAPI.Contants;

namespace ZalveZa.CM.Controls
{
    public partial class TSCMParmPanel : UserControl
    {
        /// <summary>
        /// Used for parameter value events.
        /// </summary>
        public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e);
        /// <summary>
        /// Used for added-price value events.
        /// </summary>
        public delegate void ParmAddPriceValueChangedEventHandler(object sender, ParamAddPriceValueEventArgs e);
        /// <summary>
        /// Used for value-change events.
        /// </summary>
        public delegate void ParamValueChangeEventHandler(object sender, ParamValueChangeEventArgs e);
    }
}
