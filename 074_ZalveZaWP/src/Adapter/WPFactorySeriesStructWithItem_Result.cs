/*
 * Result-grid adapter for the series structure with items, derived from AdapterResultGrid; its one
 * handler reacts to changes in txtSeriesCode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Logic;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using ZalveZa.DWComponent;
using ZalveZa.CommonUI;
using ZalveZa.TSVisibleSurface;
using ZalveZa.TransfUtils;
using ZalveZa.TSMemCoder;
using ZalveZa.UniFormulas;
using ZalveZa.BBSubForIntf;
using ZalveZa.OPUtils;
using ZalveZa.StyleResource;
using ZalveZa.BusiForCommon;
using ZalveZa.BaseType;
using ZalveZa.CommonUI.Controls;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Imaging;
using ZalveZa.PERef;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 工艺系列
    /// </summary>
    public partial class WPFactorySeriesStructWithItem_Result : AdapterResultGrid
    {
        /// <summary>
        /// Fits the EventArgs signature of a ValueChanged event; the empty body means a change of
        /// series code leaves the grid and state untouched.
        /// </summary>
        private void txtSeriesCode_ValueChanged(object sender, EventArgs e)
        {
             

        } 
    }
}
