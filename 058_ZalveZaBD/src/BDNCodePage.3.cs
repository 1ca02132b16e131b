/*
 * Handles several event-shaped callbacks, each of which except cgf wraps its work in try/catch and
 * passes any exception to cie instead of letting it escape. cgb picks four text values from the
 * code in ccp, passes them to cif, then always calls cil on ccn. cgc and cgd both call cig on the
 * same ccn and differ only in the mode string. cge passes the result of cim("31044") to cid, and
 * cgf runs cgm and then cin on cet and ceu.
 */
namespace ZalveZa.BD
{
    using System;
    using System.Runtime.CompilerServices;
    using ZalveZa.UIBase_Perm;

    public partial class BDNCodePage : UIQueryPerm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cgb(object e, EventArgs o)
        {
            try
            {
                string code = this.ccp;
                // A code with no matching case leaves ccq through cct as they were and skips cif,
                // but cil below still runs.
                switch (code)
                {
                    case "10245":
                        // For code "10245", ccq to cct become the 包套公式 labels, and ccs joins
                        // module names with underscores ending in 刷新. The other cases follow the
                        // same pattern with their own names.
                        this.ccq = "包套公式";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_包套公式_刷新";
                        this.cct = "刷新包套公式界面";
                        // The values go to cif as arguments, and they also stay in the fields
                        // after the call.
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                    case "303":
                        this.ccq = "编码项目";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_编码项目_刷新";
                        this.cct = "刷新编码项目界面";
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                    case "10147":
                        this.ccq = "供应商";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_供应商_刷新";
                        this.cct = "刷新供应商界面";
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                    case "10016":
                        this.ccq = "产品公式";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_产品公式_刷新";
                        this.cct = "刷新产品公式界面";
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                    case "10003":
                        this.ccq = "客户资料";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_客户资料_刷新";
                        this.cct = "刷新客户资料界面";
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                    case "10013":
                        this.ccq = "结构描述";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_结构描述_刷新";
                        this.cct = "刷新结构描述界面";
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                    case "10011":
                        this.ccq = "职员资料";
                        this.ccr = "操作";
                        this.ccs = "系统管理_基础资料_职员资料_刷新";
                        this.cct = "刷新职员资料界面";
                        this.cif(this.ccq, this.ccr, this.ccs, this.cct);
                        break;
                }
                // Runs for every code, matched or not, and comes after any cif call.
                this.cil(this.ccn);
            }
            catch (System.Exception ex)
            {
                // An exception from cif or cil is sent to cie, and the handler returns normally.
                this.cie(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cgc(object e, EventArgs o)
        {
            try
            {
                // Same target as cgd; "PreviewReport" is the only difference.
                this.cig(this.ccn, "PreviewReport");
            }
            catch (System.Exception ex)
            {
                this.cie(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cgd(object e, EventArgs o)
        {
            try
            {
                // Same target as cgc, but with the "DirectPrint" mode.
                this.cig(this.ccn, "DirectPrint");
            }
            catch (System.Exception ex)
            {
                this.cie(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cge(object e, EventArgs o)
        {
            try
            {
                // The cim result goes straight to cid, with nothing stored in between.
                this.cid(this.cim("31044"));
            }
            catch (System.Exception ex)
            {
                this.cie(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cgf()
        {
            // cgm runs first, then cin on cet and ceu in that order. This method has no try/catch,
            // so exceptions reach its caller.
            this.cgm();
            this.cin(this.cet);
            this.cin(this.ceu);
        }
    }
}
