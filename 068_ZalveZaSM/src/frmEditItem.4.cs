/*
 * Holds the item editor's handlers for stepping to the next record, reacting to a group picked in
 * a prompt, and saving the item through numbered stored procedures, plus a few image and
 * validation helpers. Navigation and saving share the fields mlItemNCodeID and jdw, the jdy
 * dictionary and the control jdz, which is re-added to jfj once new ids are known. SaveItemInfo
 * first runs TextValidation, then builds a one-row DataTable from the form controls. It calls
 * procedure 1001801 when an item id already exists and 1001800 otherwise. A new record gets its
 * ids back from the result set, and CreateSubDoor then calls procedure 1001802.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;
using ZalveZa.Controls;

using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
	public partial class frmEditItem : UIPageBase
	{
		#region 初始化

        #region 下一张按钮事件

        /// <summary>
        /// 下一张按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnNext_Click(object sender, EventArgs e)
        {
            // Any exception, whether from the log call or the reload, goes to WriteLog and is not
            // rethrown. The page then stays on whatever state was reached.
            try
            {
                // Before moving, a record is built from two control values and three fixed strings
                // and handed to joe.
                jet = joc(jfq).ToString();
                jeu = joc(jfu).ToString();
                jep = "产品公式";
                jeq = "操作";
                jer = "系统管理_基础资料_产品公式_产品信息_下一个产品";
                jes = (string)jod("", jet, jeu);
                joe(jep, jeq, jer, jes);
                //显示下一张单
                string sIndex = null;
                int iIndex = 0;
                string sNextParm = null;
                long lNextBOMDoorHeaderID = 0;
                long lNextItemNCodeID = 0;
                // The key has the form "header+item". For example, header 12 and item 305 give
                // "12+305", and it must match an entry of jeg exactly.
                sIndex = jdw.ToString() + "+" + mlItemNCodeID.ToString();
                // If the current record is not in jeg, the method returns with no message at all.
                if (!jeg.Contains(sIndex))
                {
                    return;
                }
                iIndex = jeg.IndexOf(sIndex);
                // A following entry exists only below the last index. On the last entry the code
                // falls through to the message below.
                if (iIndex < (jeg.Count - 1))
                {
                    sNextParm = jeg[iIndex + 1];
                    // The next key is split on '+': index 0 is the header id and index 1 the item
                    // id. For example, "12+306" gives 12 and 306.
                    lNextBOMDoorHeaderID = ConvertHelper.ToInt64(sNextParm.Split('+')[0]);
                    lNextItemNCodeID = ConvertHelper.ToInt64(sNextParm.Split('+')[1]);
                    // Both fields are set before jhe and the reload calls below, so those calls
                    // work with the new record's ids.
                    mlItemNCodeID = lNextItemNCodeID;
                    jdw = lNextBOMDoorHeaderID;
                    jhe();
                    //原来加载的代码
                    jdy["_PageStatus"] = "_Edit";
                    jdy["ItemNCodeID"] = lNextItemNCodeID.ToString();
                    jdy["BOMDoorHeaderID"] = lNextBOMDoorHeaderID.ToString();

                    // The control is removed only if present and then added back, so jfj never
                    // holds it twice.
                    if (jfj.Controls.Contains(jdz))
                    {
                        jfj.Controls.Remove(jdz);
                    }
                    jdz.Dock = DockStyle.Fill;
                    jfj.Controls.Add(jdz);
                    jjw(jdz);
                    jio();
                    jhf();
                    jmk(jdz);
                    jhl();

                    return;
                }

                // Shown only when the current key is the last entry in jeg.
                ShowMessage("已经是最后一张单了！");
            }
            catch (Exception objE)
            {
                WriteLog(objE);
            }
        }


        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void F_ProcessReturnPickValues(object sender, PromptReturnArgs e)
        {
            try
            {
                // A null row from GroupRow means nothing is saved or reloaded.
                DataRow drg = GroupRow(e);
                if (null != drg)
                {
                    // jea must be set before SaveItemInfo, because that method writes it into the
                    // DoorParmGroupHeaderID column.
                    jea = ConvertHelper.ToInt64(drg["DoorParmGroupHeaderID"]);

                    SaveItemInfo();
                    RetrieveInfo(jez);
                    jlf(jfa, true);
                }
            }
            catch (Exception objE)
            {
                WriteLog(objE);
            }
        }
        #endregion

        #region 保存数据

        /// <summary>
        /// 保存产品信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveItemInfo()
        {
            string sParmCode = null;
            string sParmName = null;
            string sBOMDoorParmUnit = null;
            DataTable dtbRet = null;
            DataRow infoRow = null;
            DataView dvModel = null;
            DataSet dsRet = null;
            string sRet;
            // On failure TextValidation has already shown its message, so the save simply stops.
            if (!TextValidation(out sRet))
            {
                return;
            }
            // The three strings filled here become the BOMParmCode, BOMDoorParmValue and
            // BOMDoorParmIsVerifyStr columns.
            jdz.GetParmValuesStr(out sParmCode, out sParmName, out sBOMDoorParmUnit);//获取所有参数计算公式字符串
            #region 组织表结构
            // Columns this method never assigns, such as SessionID, LoginName, LockerID and
            // DefaultSNQty, stay DBNull in the row unless later code sets them.
            dtbRet = new DataTable();
            dtbRet.Columns.Add("SessionID", typeof(long));
            dtbRet.Columns.Add("LoginName", typeof(string));
            dtbRet.Columns.Add("LockerID", typeof(string));
            dtbRet.Columns.Add("ItemNCodeID", typeof(long));
            dtbRet.Columns.Add("ItemNCodeName", typeof(string));
            dtbRet.Columns.Add("ItemPropertyNCodeID01", typeof(long));
            dtbRet.Columns.Add("DoorComputePriceMinArea", typeof(decimal));
            dtbRet.Columns.Add("DoorComputePriceMethod", typeof(int));
            dtbRet.Columns.Add("UOM", typeof(string));
            dtbRet.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtbRet.Columns.Add("Description", typeof(string));
            dtbRet.Columns.Add("BOMParmCode", typeof(string));
            dtbRet.Columns.Add("BOMDoorParmValue", typeof(string));
            dtbRet.Columns.Add("DoorComputePriceQtyCal", typeof(decimal));
            dtbRet.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dtbRet.Columns.Add("DoorPriceQtyFormula", typeof(string));
            dtbRet.Columns.Add("ApproveAutoCalculate", typeof(bool));
            dtbRet.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            dtbRet.Columns.Add("DefaultDoorPricePolicy", typeof(decimal));
            dtbRet.Columns.Add("MeterialSeriesNCodeID", typeof(long));
            dtbRet.Columns.Add("DoorFanQty", typeof(decimal));
            dtbRet.Columns.Add("DoorWaistQty", typeof(decimal));
            dtbRet.Columns.Add("DefaultSNQty", typeof(decimal));
            dtbRet.Columns.Add("UnNeedArrangeFlow", typeof(bool));
            dtbRet.Columns.Add("RouteNCodeID", typeof(long));
            dtbRet.Columns.Add("LimitTime", typeof(decimal));
            dtbRet.Columns.Add("BOMDoorStructHeaderID", typeof(long));
            dtbRet.Columns.Add("ProjectID", typeof(long));
            dtbRet.Columns.Add("ItemType", typeof(int));
            dtbRet.Columns.Add("BOMDoorHeaderType", typeof(int));
            dtbRet.Columns.Add("StuffStyle", typeof(int));
            dtbRet.Columns.Add("BOMDoorWPPictureID", typeof(long));
            dtbRet.Columns.Add("SNProgramSQLID", typeof(long));
            #endregion

            #region 模块级基本数据
            infoRow = dtbRet.NewRow();
            infoRow["ItemNCodeName"] = joc(jfu);
            // A zero id is left as DBNull rather than sent as 0, which is the case for a record
            // not yet saved.
            if (mlItemNCodeID != 0)
            {
                infoRow["ItemNCodeID"] = mlItemNCodeID;
            }
            if (jdw != 0)
            {
                infoRow["BOMDoorHeaderID"] = jdw;
            }
            // An empty text leaves the minimum area DBNull instead of passing an empty string to a
            // decimal column.
            if (joc(jfr).ToString() != "")
            {
                infoRow["DoorComputePriceMinArea"] = joc(jfr);
            }
            if (jld(jfs) != null)
            {
                infoRow["DoorComputePriceMethod"] = jld(jfs);
            }
            infoRow["BOMDoorHeaderType"] = jld(jgo);
            infoRow["UnNeedArrangeFlow"] = jpe(jga);
            infoRow["UOM"] = joc(jft);
            infoRow["BOMParmCode"] = sParmCode;
            infoRow["BOMDoorParmValue"] = sParmName;
            infoRow["BOMDoorParmIsVerifyStr"] = sBOMDoorParmUnit;
            infoRow["ItemPropertyNCodeID01"] = joc(jfq);
            infoRow["ApproveAutoCalculate"] = jpe(jfw);
            infoRow["DoorParmGroupHeaderID"] = jea;
            infoRow["DoorFanQty"] = joc(jfx);
            infoRow["DoorWaistQty"] = joc(jfy);
            infoRow["RouteNCodeID"] = joc(jgb);
            infoRow["Description"] = joc(jgc);
            infoRow["DoorPriceQtyFormula"] = joc(jgd);
            infoRow["LimitTime"] = joc(jgm);
            infoRow["BOMDoorStructHeaderID"] = jee;
            infoRow["ProjectID"] = joc(jgn);
            infoRow["ItemType"] = 0;
            // Header type 4 sets StuffStyle to 31 and keeps ItemType 0. Type 6 sets ItemType to 21
            // and leaves StuffStyle DBNull. Every other type keeps ItemType 0.
            if (ConvertHelper.ToInt32(jld(jgo)) == 4)
            {
                infoRow["StuffStyle"] = 31;
            }
            else if (ConvertHelper.ToInt32(jld(jgo)) == 6)
            {
                infoRow["ItemType"] = 21;
            }
            infoRow["BOMDoorWPPictureID"] = joc(jgp);
            infoRow["SNProgramSQLID"] = joc(jgr);
            dtbRet.Rows.Add(infoRow);
            jor(dtbRet);
            #endregion

            // jos(jdx) runs both before the procedure call and again after the reload further
            // down.
            if (jdx != null)
            {
                jos(jdx);
            }
            // A known item id selects the update procedure 1001801. Zero selects 1001800, whose
            // output ids are read back below.
            if (mlItemNCodeID != 0)
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001801, dtbRet, ref dvModel, ref dsRet);
                jdy["BOMDoorHeaderID"] = jdw.ToString();
                jmk(jdz);
            }
            else
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001800, dtbRet, ref dvModel, ref dsRet);
                // The new ids come from the first row of the first table, in columns prefixed with
                // "@". If no row comes back, both ids stay 0 and jdz is not re-added.
                if (dsRet != null && dsRet.Tables.Count > 0 && dsRet.Tables[0].Rows.Count > 0)
                {
                    DataRow drRet = dsRet.Tables[0].Rows[0];
                    if (drRet["@ItemNCodeID"] != DBNull.Value)
                    {
                        mlItemNCodeID = ConvertHelper.ToInt64(drRet["@ItemNCodeID"]);
                        jlf(jfj, true);
                    }
                    if (drRet["@BOMDoorHeaderID"] != DBNull.Value)
                    {
                        jdw = ConvertHelper.ToInt64(drRet["@BOMDoorHeaderID"]);
                        jdy["BOMDoorHeaderID"] = jdw.ToString();
                        jmk(jdz);
                        // The structure procedure is called only once a header id has been
                        // returned.
                        CreateSubDoor(jdw);
                    }
                    // Unlike BtnNext_Click, this adds jdz without first checking whether jfj
                    // already contains it.
                    jfj.Controls.Add(jdz);
                    jjw(jdz);
                }
            }

            // After every save that reaches this point, the page is marked "_Edit", whether or not
            // the key existed before.
            if (jdy.ContainsKey("_PageStatus"))
            {
                jdy["_PageStatus"] = "_Edit";
            }
            else
            {
                jdy.Add("_PageStatus", "_Edit");
            }
            // With an id still 0, for example after an insert that returned nothing, no reload
            // happens.
            if (mlItemNCodeID != 0)
            {
                LoadbillInfo(mlItemNCodeID, (string)jnv(jfm), "1");
            }
            if (jdx != null)
            {
                jos(jdx);
            }
            jio();
        }

        //图片转为Base64字符串
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string StringByte(Image img, ImageCodecInfo ici, EncoderParameters ep)
        {
            // The image is encoded with the given codec and parameters into memory, and the whole
            // buffer is returned as a Base64 string.
            MemoryStream ms = new MemoryStream();
            img.Save(ms, ici, ep);
            string Reurn = Convert.ToBase64String(ms.ToArray());
            ms.Close();
            ms.Dispose();
            return Reurn;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetDefaultFlag()
        {
            // Always returns false, whatever the form's state.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImageCodecInfo GetImageCodecInfo(ImageFormat format)
        {
            // Each installed encoder's FormatID is compared with format.Guid. The first match is
            // returned, or null when no encoder handles the format.
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; (j < encoders.Length); j++)
            {
                if ((encoders[j].FormatID == format.Guid))
                {
                    return encoders[j];
                }

            }

            return null;
        }
        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSubDoor(long lBOMDoorHeaderID)
        {
            #region 上层结构
            // A one-row table with the header id and IsGenByBOMDoor goes to procedure 1001802.
            // dvModel and dsRet are not read afterwards.
            DataView dvModel = null;
            DataSet dsRet = null;
            DataTable dtbRet = new DataTable();
            DataRow drNew = null;

            {
                dtbRet.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtbRet.Columns.Add("IsGenByBOMDoor", typeof(bool));//是否生成结构图
          
                    drNew = dtbRet.NewRow();
                    drNew["BOMDoorHeaderID"] = lBOMDoorHeaderID;
                    drNew["IsGenByBOMDoor"] = 1;//强制重新生成
                    dtbRet.Rows.Add(drNew);
                    jor(dtbRet);
            }

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001802, dtbRet, ref dvModel, ref dsRet);
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TextValidation(out string sRet)
        {
            // Four boxes are checked in the order jfq, jfu, jfs, jft. The first failure shows its
            // message and returns false, so later boxes are not checked. Each control must be a
            // TSTextBox, or the cast throws InvalidCastException.
            bool brt = false;
            sRet = "";
            brt = true;
            brt = ((TSTextBox)jfq).Validation(out sRet);
            if (!brt)
            {
                ShowMessage(sRet);
                return brt;
            }
            brt = ((TSTextBox)jfu).Validation(out sRet);
            if (!brt)
            {
                ShowMessage(sRet);
                return brt;
            }
            brt = ((TSTextBox)jfs).Validation(out sRet);
            if (!brt)
            {
                ShowMessage(sRet);
                return brt;
            }
            brt = ((TSTextBox)jft).Validation(out sRet);
            if (!brt)
            {
                ShowMessage(sRet);
                return brt;
            }
            return brt;
        }

    }
}
