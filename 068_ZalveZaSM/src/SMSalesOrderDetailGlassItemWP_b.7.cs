/*
 * Returns an image of a custom window drawing as a string produced by solreLiaDrawWindowCal: WMF
 * output when IsMesh is 1 or 2, PNG output otherwise. The lock version reads the first item ID
 * from the calculator's lock list. It looks up that item's lock mark type in the database through
 * getWPLockMarkType, and that type picks one of several lock image variants. Unknown types fall
 * back to the plain drawing.
 */
using System;
using System.Drawing.Design;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.Controls;
using System.Windows.Forms;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
    {
        #region 纯订制窗
        /// <summary>
        /// 获取订制窗的图片
        /// </summary>
        /// <returns></returns>
        public string GetDrawWmfImage()
        {
            // Any IsMesh value other than 1 or 2, including 0, takes the PNG branch.
            if (solreLiaDrawWindowCal.IsMesh == 1 || solreLiaDrawWindowCal.IsMesh == 2)
            {
                return solreLiaDrawWindowCal.GetDrawWmfImage() ;
            }
            else
            {
                return solreLiaDrawWindowCal.GetDrawPngImage() ;
            }
        }
        /// <summary>
        /// 获取订制窗图片的带锁信息
        /// </summary>
        /// <returns></returns>
        public string GetDrawWmfLockImage()
        {
            DataTable dt = null;
            long itemncodeid = 0;
            int lockmarktype = 0;
            // Only the first row decides the item; an empty table or an unparsable ItemNCodeID
            // leaves itemncodeid at 0, which is still passed to the lookup.
            dt = solreLiaDrawWindowCal.DrawLockListInfo;
            if (dt.Rows.Count > 0)
            {
                Int64.TryParse(dt.Rows[0]["ItemNCodeID"].ToString(), out itemncodeid);
            }
            lockmarktype = getWPLockMarkType(itemncodeid);
            // Type 2 maps to variant 2, types 1 and 4 to the base lock image, and types 3 and 5 to
            // variant 3. Any other value, such as the 0 returned when the lookup finds nothing,
            // falls through to the plain drawing below.
            switch (lockmarktype)
            {
                case 2:
                    if (solreLiaDrawWindowCal.IsMesh == 1 || solreLiaDrawWindowCal.IsMesh == 2)
                    {
                        return solreLiaDrawWindowCal.GetDrawWmfLockImage2();
                    }
                    else
                    {
                        return solreLiaDrawWindowCal.GetDrawPngLockImage2();
                    }
                case 1:
                case 4:
                    if (solreLiaDrawWindowCal.IsMesh == 1 || solreLiaDrawWindowCal.IsMesh == 2)
                    {
                        return solreLiaDrawWindowCal.GetDrawWmfLockImage();
                    }
                    else
                    {
                        return solreLiaDrawWindowCal.GetDrawPngLockImage();
                    }
                case 3:
                case 5:
                    if (solreLiaDrawWindowCal.IsMesh == 1 || solreLiaDrawWindowCal.IsMesh == 2)
                    {
                        return solreLiaDrawWindowCal.GetDrawWmfLockImage3();
                    }
                    else
                    {
                        return solreLiaDrawWindowCal.GetDrawPngLockImage3();
                    }
                // Types 6 and 7 return one image each, without the IsMesh format check.
                case 6:
                    return solreLiaDrawWindowCal.GetDrawLockImage6();
                case 7:
                    return solreLiaDrawWindowCal.GetDrawLockImage7();
            }
            // Same result as GetDrawWmfImage for unmatched lock types.
            if (solreLiaDrawWindowCal.IsMesh == 1 || solreLiaDrawWindowCal.IsMesh == 2)
            {
                return solreLiaDrawWindowCal.GetDrawWmfImage();
            }
            else
            {
                return solreLiaDrawWindowCal.GetDrawPngImage();
            }
        }
        /// <summary>
        /// 获取物料锁头类型
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int getWPLockMarkType(long e)
        {
            int errCode = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errInfo = "";
            int queryOption = 0;
            DataView dvItemInfo;
            int lockMarkType = 0;
            // The left join still returns the item row when it has no factory series, with
            // LockMarkType null.
            dvItemInfo = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select  f.DoorStructSeriesID,f.LockMarkType
from    dbo.MMItemBase i
left join dbo.WPFactorySeries f on
    f.FactorySeriesID = i.WPFactorySeriesID
where   i.NCodeItemID = " + e, "", ref errCode, ref proxyError, ref errInfo, ref queryOption);
            // Error details are passed on before the result is checked, so a failed query still
            // ends in the empty-result return.
            ZalveZa.Data.WSSynCaller.ShowErrorMessage(errCode, proxyError, errInfo);
            if ((dvItemInfo == null) || (dvItemInfo.Count <= 0))
            {
                return lockMarkType;
            }
            // Appending "" turns a null or DBNull value into an empty string; TryParse then fails
            // and sets lockMarkType to 0.
            int.TryParse(dvItemInfo[0]["LockMarkType"] + "",out lockMarkType);
            return lockMarkType;
        }

        #endregion
    }
}
