/*
 * Sets up an item-editing page: when it loads it fills dropdowns from enumeration queries, copies
 * one loaded record into the editing controls, places the controls on a grid and binds the
 * parameter and formula panels. jdw decides the path. Zero marks a new record and skips loading,
 * while a nonzero value drives the query in jhe and the copy in jhf. jhf reads only row 0 of jed,
 * so jhe must fill jed before jhf runs. jhf also stores jeb, jee, jef and mlItemNCodeID, which
 * other methods read later; jhr, for example, puts jeb back into jgd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using CYSAREX.DWPUB.Contants;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Controls.NewFormulaModule;

namespace ZalveZa.SM
{
    /// <summary>
    /// 物料编辑界面
    /// </summary>
    public partial class frmEditItem : UIPageBase
    {
        #region 页面创建中重写方法====================================

        #region 【4.I】页面方法重载

        #region 【4.I.0】jhc方法 页面初始化
        /// <summary>
        /// Load handler. With jdw zero, jfj and jfa get false from jlf, jfp gets true and jgl gets
        /// false from jjq. Otherwise jme(jez) runs first and the three jlf values are reversed.
        /// </summary>
        private void jhc(object sender, EventArgs e)
        {
            // Any exception during setup goes to jla instead of leaving the event handler.
            try
            {
                if (jdw == 0)
                {
                    jlf(jfj, false);
                    jlf(jfa, false);
                    jlf(jfp, true);
                    jjq(jgl, false);
                }
                else
                {
                    jme(jez);
                    jlf(jfj, true);
                    jlf(jfa, true);
                    jlf(jfp, false);
                }
                // Without the App_AdjustPriceItem permission, jgn gets false from jlf, whichever
                // record is open.
                if (!ZalveZa.AppShop.ApplicationPermission.App_AdjustPriceItem)
                {
                    jlf(jgn, false);
                }
                // All three conditions must hold: both keys exist (checked before indexing, so a
                // missing key cannot throw) and jmf matches the flag with "1". Only then is the
                // typed text passed to jmg with the letters-digits-dots pattern and to jmh for
                // jfu.
                if (((Dictionary<string, string>)jdy).ContainsKey("_OpenFromEditorPopupAdd")
                    && ((Dictionary<string, string>)jdy).ContainsKey("_InputedText")
                    && jmf(((Dictionary<string, string>)jdy)["_OpenFromEditorPopupAdd"], "1"))
                {
                    string inputedText = ((Dictionary<string, string>)jdy)["_InputedText"];
                    jmg(new Regex("^[a-zA-Z0-9\\.]+$"), inputedText);
                    jmh(jfu, inputedText);
                }
                jmj(jex, jmi("btnClose"));
                jmj(jey, jmi("btnSave"));
                // jhh binds the data views for jfs and jgo before jhf calls jmv on them, so the
                // record's values are applied to lists that are already filled.
                jhh();
                jhf();
                jmk(jdz);
                // For a new record jfs is set to 1, replacing the 0 that jhh set.
                if (jdw == 0)
                {
                    jml(jfs, 1);
                }
                if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
                {
                    jlf(jgk, false);
                }
            }
            catch (Exception exc)
            {
                jla(exc);
            }
        }
        #endregion

        #region 【4.I.1】PreShowPage方法 页面显示前处理
        /// <summary>
        /// 页面显示前处理……
        /// </summary>
        public override void PreShowPage()
        {
            // Calls jnm on the page first, then raises the ready notification through jnn with a
            // fresh UIReadyEventArgs.
            jnm(this);
            var args = new UIReadyEventArgs();
            jnn(this, args);
        }
        #endregion

        #region 【4.I.2】jhh初始化下拉菜单方法
        /// <summary>
        /// Each dropdown's ListColumns is passed to jjo, then given one display column. jfs and jgo
        /// use ConstText, and jfq uses fTVItemName.
        /// </summary>
        private void jhh()
        {
            jjo(((TSTextBox)jfs).ListColumns);
            ((TSTextBox)jfs).ListColumns.Add("ConstText");
            jjo(((TSTextBox)jgo).ListColumns);
            ((TSTextBox)jgo).ListColumns.Add("ConstText");
            DataView forPgp = (DataView)jhk("DoorComputePriceMethod");
            jne(jfs, forPgp);
            DataView forMethod = (DataView)jhk("BOMDoorHeaderType");
            // Under App_SimpleBill, jnf is given the filter "ConstValue not in (6)" for the
            // header-type view before jgo is bound to it.
            if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
            {
                jnf(forMethod, "ConstValue not in (6)");
            }
            jne(jgo, forMethod);
            jml(jfs, 0);
            jml(jgo, 0);
            jjo(((TSTextBox)jfq).ListColumns);
            ((TSTextBox)jfq).ListColumns.Add("fTVItemName");
            // Prefills jfq only if the key exists and jng accepts the value compared with "".
            if (((Dictionary<string, string>)jdy).ContainsKey("ItemPropertyNCodeID01")
                && jng(((Dictionary<string, string>)jdy)["ItemPropertyNCodeID01"], ""))
            {
                jmu(jfq, ((Dictionary<string, string>)jdy)["ItemPropertyNCodeID01"]);
            }
            if (((Dictionary<string, string>)jdy).ContainsKey("NCodeClassID")
                && jng(((Dictionary<string, string>)jdy)["NCodeClassID"], ""))
            {
                // The class ID arrives as text, is converted by jnh and passed to jna for jfq. jhj
                // takes the same route with a prompt result.
                jna(jfq, jnh(((Dictionary<string, string>)jdy)["NCodeClassID"]));
            }
            // Hooks jhu, jht and jhj to jfq and jhi to jgp. jhh therefore should run once per
            // page, or the same handlers would be attached again.
            jni(jfq, jhu);
            jks(jfq, jht);
            jkp(jfq, jhj);
            jni(jgp, jhi);
        }
        #endregion

        #region 【4.I.3】jhk方法 查询枚举方法
        ///<summary>
        ///<para>description : 查询枚举方法</para>
        ///</summary>
        private DataView jhk(string fieldName)
        {
            // Builds the filter by concatenation, so "DoorComputePriceMethod" becomes
            // FieldName='DoorComputePriceMethod', and runs it through query 18700.
            return (DataView)(jmp(18700, (jnl("FieldName='", fieldName, "'"))));
        }
        #endregion

        #region 【4.I.4】jhe填充初始化数据区方法 填充初始化数据区
        private void jhe()
        {
            // Only an existing record is queried, with "BOMDoorHeaderID = " plus jdw. For zero,
            // jed keeps whatever it already held.
            if (jdw != 0)
            {
                jed = (System.Data.DataView)(
                    jmp(49800, jmo("BOMDoorHeaderID = ", jdw)
                )
                );
            }
        }
        #endregion

        #region 【4.I.5】jhf填充编辑区方法 填充数据区
        /// <summary>
        /// Returns without touching any control when the record is new or jmq reports no rows in
        /// jed. Otherwise every value below comes from row 0.
        /// </summary>
        private void jhf()
        {
            int itemType;
            if (jdw == 0)
            {
                return;
            }
            if (jmq(jed) <= 0)
            {
                return;
            }
            jmu(jfu, jmt(jms(jmr(jed, 0), "ItemNCodeName").ToString(), new char[0]));
            jmu(jft, jmt(jms(jmr(jed, 0), "UOM").ToString(), new char[0]));
            jmv(jfs, jms(jmr(jed, 0), "DoorComputePriceMethod"));
            jmv(jgo, jms(jmr(jed, 0), "BOMDoorHeaderType"));
            jmu(jgd, jms(jmr(jed, 0), "DoorPriceQtyFormula"));
            jmu(jfr, jms(jmr(jed, 0), "DoorComputePriceMinArea"));
            jmx(jfw, jmw(jms(jmr(jed, 0), "ApproveAutoCalculate")));
            jmu(jfx, jms(jmr(jed, 0), "DoorFanQty"));
            jmu(jfy, jms(jmr(jed, 0), "DoorWaistQty"));
            jmu(jgb, jms(jmr(jed, 0), "RouteNCodeID"));
            jmu(jgc, jms(jmr(jed, 0), "Description"));
            // jhb is passed to jmy before jga's value is set and to jkt afterwards, so the
            // assignment happens between the two calls.
            jmy(jga, jhb);
            jmx(jga, jmw(jms(jmr(jed, 0), "UnNeedArrangeFlow")));
            jkt(jga, jhb);
            // Each nullable column is checked against DBNull before its text is converted with
            // jji, so a null column leaves the control as it was.
            if (jms(jmr(jed, 0), "ItemPropertyNCodeID01") != (object)System.DBNull.Value)
            {
                jmu(jfq, jji(jmt((jms(jmr(jed, 0), "ItemPropertyNCodeID01").ToString()), new char[0])));
            }
            if (jms(jmr(jed, 0), "ItemType") != (object)System.DBNull.Value)
            {
                itemType = jmz(jms(jmr(jed, 0), "ItemType"));//获得物料类型
                // Item types 0 and 21 both pass 1009 to jna for jfq. This overrides the class set
                // in jhh, and any other type leaves it unchanged.
                if (itemType == 0 || itemType == 21)
                {
                    jna(jfq, 1009);
                }
            }

            mlItemNCodeID = jji(jmt((jms(jmr(jed, 0), "ItemNCodeID").ToString()), new char[0]));
            // The raw formula text is kept in jeb so jhr can restore it to jgd later.
            jeb = (jms(jmr(jed, 0), "DoorPriceQtyFormula").ToString());
            jmu(jgm, jms(jmr(jed, 0), "LimitTime").ToString());
            jmu(jgn, jms(jmr(jed, 0), "ProjectID").ToString());
            jmv(jgn, jms(jmr(jed, 0), "ProjectID").ToString());
            jmk(jdz);
            jir(mlItemNCodeID);
            // jee and jef fall back to 0L for DBNull. jee above zero then sends true to jjq for
            // jgl, and zero sends false.
            jee = jms(jmr(jed, 0), "BOMDoorStructHeaderID") == (object)System.DBNull.Value ? 0L : jji(jmt((jms(jmr(jed, 0), "BOMDoorStructHeaderID").ToString()), new char[0]));
            jef = jms(jmr(jed, 0), "FactorySeriesID") == (object)System.DBNull.Value ? 0L : jji(jmt((jms(jmr(jed, 0), "FactorySeriesID").ToString()), new char[0]));

            if (jee > 0)
            {
                jjq(jgl, true);
            }
            else
            {
                jjq(jgl, false);
            }
            // jnd first checks that the column exists in the view's columns, so a view without
            // BOMDoorWPPictureID or SNProgramSQLID is skipped instead of failing on the read.
            if (jnd(jnc(jnb(jed)), "BOMDoorWPPictureID")
                && jms(jmr(jed, 0), "BOMDoorWPPictureID") != (object)System.DBNull.Value)
            {
                jmu(jgp, jms(jmr(jed, 0), "BOMDoorWPPictureID"));
            }
            //拾取序列方式
            if (jnd(jnc(jnb(jed)), "SNProgramSQLID")
                && jms(jmr(jed, 0), "SNProgramSQLID") != (object)System.DBNull.Value)
            {
                jmu(jgr, jms(jmr(jed, 0), "SNProgramSQLID"));
            }
        }
        #endregion

        #region 【4.I.6】jhd布局方法
        /// <summary>
        /// Places each control on jfo through jmm with four numbers. The first number runs 0 to 4,
        /// and jmn(jfo) is called only after every control is placed.
        /// </summary>
        private void jhd()
        {
            jmm(jfo, jfq, 0, 0, 2, 1);
            jmm(jfo, jfu, 0, 2, 2, 1);
            jmm(jfo, jft, 0, 4, 1, 1);
            jmm(jfo, jfs, 1, 0, 1, 1);
            jmm(jfo, jgd, 1, 1, 1, 1);
            jmm(jfo, jgn, 1, 2, 1, 1);
            jmm(jfo, jfr, 1, 3, 1, 1);
            jmm(jfo, jfx, 1, 4, 1, 1);
            jmm(jfo, jfy, 2, 0, 1, 1);
            jmm(jfo, jgb, 2, 1, 1, 1);
            jmm(jfo, jga, 2, 2, 1, 1);
            jmm(jfo, jfw, 2, 3, 1, 1);
            jmm(jfo, jgm, 2, 4, 1, 1);
            jmm(jfo, jgo, 3, 0, 1, 1);
            jmm(jfo, jgp, 3, 1, 2, 1);
            jmm(jfo, jgr, 3, 3, 2, 1);
            jmm(jfo, jgc, 4, 0, 3, 1);
            jmm(jfo, jfp, 4, 3, 1, 1);
            jmn(jfo);
        }
        #endregion

        #region 【4.I.6.1】jhg方法 查询默认参数
        private DataView jhg()
        {
            // Runs query 34900 filtered to rows where IsDefaultParm = 1.
            return (DataView)(jmp(34900, "IsDefaultParm = 1"));
        }
        #endregion

        #region 【4.I.6.2】jhi方法
        private void jhi(object sender, PromptParmsNeedArgs e)
        {
        }
        #endregion

        #region 【4.I.6.3】jhj方法
        private void jhj(object sender, PromptReturnArgs e)
        {
            try
            {
                // Reads NCodeClassID from the prompt's returned row and passes it, via jmz, to jna
                // for jfq. Failures are sent to jla.
                jna(jfq, jmz(jnk(jnj(e), "NCodeClassID")));
            }
            catch (Exception exc)
            {
                jla(exc);
            }
        }
        #endregion

        #region 【4.I.7】jhl方法 控件绑定
        /// <summary>
        /// jem is created and wired only while it is null, so later calls reuse it. jhm runs only
        /// for an existing record.
        /// </summary>
        private void jhl()
        {
            //拾取插件绑定
            if (jem == null)
            {
                jem = new FormulaParm();
                jjv(jju(jej), jem);
                jjs(jem, System.Windows.Forms.DockStyle.Fill);
                jki(jem);
                jkj(jem, jgw);
            }
            if (jdw != 0)
            {
                jhm();
            }
            jjv(jju(jfa), jei);
            jjv(jju(jfa), jej);
            jki(jej);
            jki(jei);

            //公式数据源绑定================
            if (jdx != null)
            {
                jnp(jdx, jdw);
                jjs(jdx, System.Windows.Forms.DockStyle.Fill);
                jnq(jdx);
            }
            else
            {
                jdx = new TSTabFormula(jdw, 0, false, FormulaPageMode.FormulaMode, null, 0);
                jjs(jdx, System.Windows.Forms.DockStyle.Fill);
                jno(jdx, jec != 0);
            }
            // When jnr reports jdx for jfa's collection, jei and jej are passed to jns before jjv
            // is called for them again. jdx then goes through the same jns-then-jjv order.
            if (jnr(jju(jfa), jdx))
            {
                jns(jju(jfa), jei);
                jns(jju(jfa), jej);
            }
            jjv(jju(jfa), jei);
            jjv(jju(jfa), jej);
            jki(jej);
            jki(jei);
            //组件公式绑定
            if (jnr(jju(jfa), jdx))
            {
                jns(jju(jfa), jdx);
            }
            jjv(jju(jfa), jdx);
            jki(jdx);
            jlf(jfa, true);
        }
        #endregion

        #region 【4.I.8】jhm方法
        private void jhm()
        {
            // Passes jdw and 0 to jnt for jem, and to jnu for jen only when jen exists.
            jnt(jem, jdw, 0);
            if (jen != null)
            {
                jnu(jen, jdw, 0);
            }
        }
        #endregion

        #region 【4.I.9】jhn方法 显示大图
        private void jhn(object sender, EventArgs e)
        {
            try
            {
                // The picture value of jfm is cast to string for TSBigItemPicture, and the popup
                // is built around jfm. A bad cast or failed load reaches jla.
                TSBigItemPicture pb = new TSBigItemPicture((string)jnv(jfm));
                TSPopupContainer popup;
                popup = new TSPopupContainer((System.Windows.Forms.Control)jfm, pb);
                jnw(popup, 0, 0);
            }
            catch (Exception exc)
            {
                jla(exc);
            }
        }
        #endregion

        #region 【4.I.10】jho方法
        private void jho(object sender, EventArgs e)
        {
        }
        #endregion

        #region 【4.I.11】jhp方法
        private void jhp(object sender, PromptReturnArgs e)
        {
        }
        #endregion

        #region 【4.I.12】jhq方法
        private void jhq(object sender, EventArgs e)
        {
        }
        #endregion

        #region 【4.I.13】jhr方法
        private void jhr(object sender, EventArgs e)
        {
            try
            {
                // When jnx matches jfs's value text with "5", jgd gets back the formula jhf saved
                // in jeb, and jny gets false only when jec is 0. Any other value empties jgd and
                // sends true to jny.
                if (jnx(jld(jfs).ToString(), "5"))
                {
                    jmu(jgd, jeb);
                    if (jec == 0)
                    {
                        jny(jgd, false);
                    }

                }
                else
                {
                    jmu(jgd, "");
                    jny(jgd, true);
                }
            }
            catch (Exception exc)
            {
                jla(exc);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
