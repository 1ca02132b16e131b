/*
 * Static bridges that take every argument as object, cast it to the concrete WinForms, page or
 * report type, and forward it to a single property, event or call. Each is marked NoInlining, so
 * it stays a distinct method at run time. The context-menu helpers can be chained: raise the
 * dev-menu request with an args object, read the menu that args carries, then assign it to a
 * control. A wrong argument type fails at the cast with InvalidCastException rather than at
 * compile time.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.PERef;
using ZalveZa.PERef.UIDefinition;
using System.Data;
using ZalveZa.PERef.BusiDefinition;
using T_Control = ZalveZa.Controls;
using ZalveZa.Constants;
using System.Runtime.CompilerServices;
namespace ZalveZa.Presentation
{
    /// <summary>
    /// 表示层基类
    /// </summary>
    /// <module>表示层四级</module>
    /// <class>PresentationEdit</class>
    public partial class PresentationEdit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlContextMenu(object control)
        {
            // A null control throws NullReferenceException here; a non-Control throws
            // InvalidCastException.
            return ((Control)control).ContextMenuStrip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseRequestDevMenu(object sender, object args)
        {
            WinFunction.RaiseRequestDevMenuEvent(sender, (RequestDevMenuEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRequestedContextMenu(object args)
        {
            // Returns whatever menu the args object holds at the time of the call, so reading it
            // after RaiseRequestDevMenu with the same args shows what the handlers set.
            return ((RequestDevMenuEventArgs)args).ContextMenuStrip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlContextMenu(object control, object menu)
        {
            ((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeHelperRoutine()
        {
            WinFunction.euz();
        }

        /// <summary>
        /// Uses += so each call adds another subscription; calling twice with the same handler runs
        /// it twice per close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClosePageHandler(object pageApp, object handler)
        {
            ((IPageApp)pageApp).SWClosePage += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTemplateConfigPresentation(object templateConfig, object presentation)
        {
            ((IReportTemplateConfig)templateConfig).Presentation = presentation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyAdapterButtonTable(object button, object table)
        {
            ((ZalveZa.Adapter.AdapterButtonBase)button).RebuildReportButtons((DataTable)table);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object HasRightReportTemplates(object table, object key)
        {
            // The result comes back boxed as object, so callers must cast it to the type
            // WinFunction.HasRightReportTemplates returns.
            return WinFunction.HasRightReportTemplates((DataTable)table, (string)key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseGenReportTemplate(object args)
        {
            RequestReport.RaiseGenReportTemplateEvent((RequestReportArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseDecisionAnalysisReport(object info)
        {
            RequestReport.RaiseDecisionAnalysisReportEvent((DecisionAnalysisInfo)info);
        }
    }
}
