/*
 * Fills seven parameter selector controls on an edit page from parameter data, in one of two modes
 * chosen by atf. When atf is zero, each control is labelled with the name and code of the
 * parameter found for its slot. Otherwise the first row of atl also supplies the item name,
 * canning type, item code and formula, and each control also receives the value saved for its
 * parameter under the current door header. In both modes a list of the seven slot codes tracks
 * which slots got no row, and those controls are cleared and disabled afterwards. GetNCode
 * separately returns the parameter rows flagged IsDefaultParm = 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public partial class frmEditBorderItem : UIPageBase
    {
        /// <summary>
        /// Reads atf in every call, and reads atl and ath when atf is nonzero, so those must be set
        /// first. With atf nonzero and atl empty it returns before touching any control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParm()
        {
            // This branch only labels the controls. It never assigns their parm value and never
            // calls awe.
            if (atf == 0L)
            {
                #region 按参数列表赋值
                // The filter limits rows to the seven slot codes handled by the switches below, so
                // each returned row is expected to hit one case.
                DataView dvPar = (DataView)GetData(34900, "ParmCodeContent in ('3','2','1','12','17','158','159')");

                // Pending slots: each code is removed once a row for it is seen, so whatever
                // remains after the loop names the controls with no parameter. Example: if rows
                // come back only for 1, 2 and 3, the list ends as 12, 17, 158 and 159, and those
                // four controls are cleared.
                List<string> lstIndex = new List<string>();
                lstIndex.Add("1");
                lstIndex.Add("2");
                lstIndex.Add("3");
                lstIndex.Add("12");
                lstIndex.Add("17");
                lstIndex.Add("158");
                lstIndex.Add("159");

                for (int i = 0; i < dvPar.Count; i++)
                {
                    DataRow row = dvPar[i].Row;
                    string strParmCode = row["ParmCodeContent"].ToString();
                    string ParmCode = row["BOMParmCode"].ToString();
                    string ParmName = row["BOMParmName"].ToString();
                    // Remove drops only the first match and does nothing for a code that was
                    // already removed. A duplicate row therefore leaves the list unchanged, but
                    // its label overwrites the earlier row's label.
                    lstIndex.Remove(strParmCode);

                    // Example: a row in slot 12 with BOMParmName Name and BOMParmCode C sets
                    // aut.Text to Name(C) and aut.SelectedValue to C.
                    switch (strParmCode)
                    {
                        case "1":
                            aul.Text = ParmName + "(" + ParmCode + ")";
                            aul.SelectedValue = ParmCode;
                            break;
                        case "2":
                            auk.Text = ParmName + "(" + ParmCode + ")";
                            auk.SelectedValue = ParmCode;
                            break;
                        case "3":
                            auj.Text = ParmName + "(" + ParmCode + ")";
                            auj.SelectedValue = ParmCode;
                            break;
                        case "12":
                            aut.Text = ParmName + "(" + ParmCode + ")";
                            aut.SelectedValue = ParmCode;
                            break;
                        case "17":
                            auu.Text = ParmName + "(" + ParmCode + ")";
                            auu.SelectedValue = ParmCode;
                            break;
                        case "158":
                            auv.Text = ParmName + "(" + ParmCode + ")";
                            auv.SelectedValue = ParmCode;
                            break;
                        case "159":
                            auw.Text = ParmName + "(" + ParmCode + ")";
                            auw.SelectedValue = ParmCode;
                            break;
                    }
                }

                //没有参数的控件清空并禁用
                foreach (string strParmCodeC in lstIndex)
                {
                    // Nothing in this method sets Enabled back to true, so a control that is found
                    // in the data keeps whatever Enabled state it already had.
                    switch (strParmCodeC)
                    {
                        case "1":
                            aul.Text = "";
                            aul.SelectedValue = "";
                            aul.Enabled = false;
                            break;
                        case "2":
                            auk.Text = "";
                            auk.SelectedValue = "";
                            auk.Enabled = false;
                            break;
                        case "3":
                            auj.Text = "";
                            auj.SelectedValue = "";
                            auj.Enabled = false;
                            break;
                        case "12":
                            aut.Text = "";
                            aut.SelectedValue = "";
                            aut.Enabled = false;
                            break;
                        case "17":
                            auu.Text = "";
                            auu.SelectedValue = "";
                            auu.Enabled = false;
                            break;
                        case "158":
                            auv.Text = "";
                            auv.SelectedValue = "";
                            auv.Enabled = false;
                            break;
                        case "159":
                            auw.Text = "";
                            auw.SelectedValue = "";
                            auw.Enabled = false;
                            break;
                    }
                }
                #endregion
                // Returning here keeps the saved-value branch below from running in this mode.
                return;
            }

            // Without a first row in atl there is nothing to load, and all controls keep their
            // current state.
            if (atl.Count <= 0)
                return;

            // DBNull columns become empty strings through ToString rather than throwing. Only
            // CanningTypeNCodeID is checked for DBNull, so atz is left untouched when that column
            // is null.
            aua.Value = atl[0]["ItemNCodeName"].ToString().Trim();
            if (atl[0]["CanningTypeNCodeID"] != System.DBNull.Value)
            {
                atz.Value = awq(atl[0]["CanningTypeNCodeID"].ToString().Trim());
            }
            // mlItemNCodeID is kept for the awe call at the end of the method.
            mlItemNCodeID = awq(atl[0]["ItemNCodeID"].ToString().Trim());
            // The formula text is stored as it is, without trimming.
            atj = atl[0]["DoorPriceQtyFormula"].ToString();

            #region 按门头保存的参数赋值
            DataView dvNCode = (DataView)GetData(34900, "ParmCodeContent in ('3','2','1','12','17','158','159')");
            // The header rows are loaded once and then narrowed for each parameter by RowFilter,
            // instead of being queried again for each slot.
            DataView dvHeaderData = (DataView)GetData(34901, "BOMDoorHeaderID=" + ath["BOMDoorHeaderID"]);

            List<string> lstParmCodeContentIn = new List<string>();
            lstParmCodeContentIn.Add("1");
            lstParmCodeContentIn.Add("2");
            lstParmCodeContentIn.Add("3");
            lstParmCodeContentIn.Add("12");
            lstParmCodeContentIn.Add("17");
            lstParmCodeContentIn.Add("158");
            lstParmCodeContentIn.Add("159");

            foreach (DataRowView row in dvNCode)
            {
                string strParmCode = row["ParmCodeContent"].ToString();
                string ParmCode = row["BOMParmCode"].ToString();
                string ParmName = row["BOMParmName"].ToString();

                string strParmValue = "";
                // Each pass replaces the previous filter, so only the header rows for the current
                // parameter code are visible, and the first of them supplies the value.
                dvHeaderData.RowFilter = "BOMParmCode='" + ParmCode + "'";
                lstParmCodeContentIn.Remove(strParmCode);
                // With no saved row the value stays empty, and parm is overwritten with empty text
                // rather than keeping its old value.
                if (dvHeaderData.Count > 0)
                {
                    strParmValue = dvHeaderData[0]["BOMDoorParmValue"].ToString();
                }

                switch (strParmCode)
                {
                    case "1":
                        aul.parm = strParmValue;
                        aul.Text = ParmName + "(" + ParmCode + ")";
                        aul.SelectedValue = ParmCode;
                        break;
                    case "2":
                        auk.parm = strParmValue;
                        auk.Text = ParmName + "(" + ParmCode + ")";
                        auk.SelectedValue = ParmCode;
                        break;
                    case "3":
                        auj.parm = strParmValue;
                        auj.Text = ParmName + "(" + ParmCode + ")";
                        auj.SelectedValue = ParmCode;
                        break;
                    case "12":
                        aut.parm = strParmValue;
                        aut.Text = ParmName + "(" + ParmCode + ")";
                        aut.SelectedValue = ParmCode;
                        break;
                    case "17":
                        auu.parm = strParmValue;
                        auu.Text = ParmName + "(" + ParmCode + ")";
                        auu.SelectedValue = ParmCode;
                        break;
                    case "158":
                        auv.parm = strParmValue;
                        auv.Text = ParmName + "(" + ParmCode + ")";
                        auv.SelectedValue = ParmCode;
                        break;
                    case "159":
                        auw.parm = strParmValue;
                        auw.Text = ParmName + "(" + ParmCode + ")";
                        auw.SelectedValue = ParmCode;
                        break;
                }
            }

            //没有参数的控件清空并禁用
            foreach (string strParmCodeN in lstParmCodeContentIn)
            {
                switch (strParmCodeN)
                {
                    case "1":
                        aul.Text = "";
                        aul.SelectedValue = "";
                        aul.Enabled = false;
                        break;
                    case "2":
                        auk.Text = "";
                        auk.SelectedValue = "";
                        auk.Enabled = false;
                        break;
                    case "3":
                        auj.Text = "";
                        auj.SelectedValue = "";
                        auj.Enabled = false;
                        break;
                    case "12":
                        aut.Text = "";
                        aut.SelectedValue = "";
                        aut.Enabled = false;
                        break;
                    case "17":
                        auu.Text = "";
                        auu.SelectedValue = "";
                        auu.Enabled = false;
                        break;
                    case "158":
                        auv.Text = "";
                        auv.SelectedValue = "";
                        auv.Enabled = false;
                        break;
                    case "159":
                        auw.Text = "";
                        auw.SelectedValue = "";
                        auw.Enabled = false;
                        break;
                }
            }
            #endregion

            // Called last so the controls are already filled when awe runs. The zero branch and
            // the empty-atl case never reach this call.
            awe(mlItemNCodeID);
        }

        /// <summary>
        /// Returns the parameter rows flagged as defaults from the same GetData source that SetParm
        /// uses. The result is built fresh on each call and is not cached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetNCode()
        {
            return (DataView)GetData(34900, "IsDefaultParm = 1");
        }
    }
}
