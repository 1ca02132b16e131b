/*
 * Wraps a MaterialSale web-service client. The constructor chooses the endpoint, and every method
 * then calls the service through the same client. TestConnect treats a non-blank HelloWorld reply
 * as success. PushOrder2MTV gets a serial from WebServiceHelper.BDGetSerial and sends it with the
 * detail table. IfNCodeExist takes the distinct ItemNCode values, turns them into a quoted list
 * with List2Str and sends that list to GetBDNCode. It then reports the codes whose NCode the
 * service does not return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ZalveZa.PageCommon.IniFileHelp;
using ZalveZa.web_MaterialSale;

namespace ZalveZa.PageCommon.ServiceHelp
{
    /// <summary>
    /// 销售套单物料索引 接口访问类
    /// </summary>
    public class MaterialSaleHelper
    {
        /// <summary>
        /// The constructor creates this client and sets its Url once, and all later calls use that
        /// endpoint.
        /// </summary>
        MaterialSale MTVWM;

        /// <summary>
        /// 构造函数，Ini文件中配置了MaterialSaleUrl时优先使用
        /// </summary>
        /// <param name="WebURL"></param>
        public MaterialSaleHelper(string WebURL)
        {
            MTVWM = new MaterialSale();
            // A non-blank MaterialSaleUrl from the ini helper replaces the WebURL argument. A
            // blank or whitespace value keeps the argument.
            string strIniUrl = new IniFileHelp.Ini4TSTestURL().MaterialSaleUrl;
            if (!string.IsNullOrWhiteSpace(strIniUrl))
            {
                WebURL = strIniUrl;
            }
            MTVWM.Url = WebURL;
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <returns></returns>
        public bool TestConnect()
        {
            string strtest = string.Empty;
            // A null or whitespace reply returns false. Exceptions from the call are not caught
            // here and reach the caller.
            strtest = (string)MTVWM.HelloWorld();
            if (string.IsNullOrWhiteSpace(strtest))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 推送套单工程物料至物料服务，g.[ItemNCode],g.[Qty],HID,DID
        /// </summary>
        /// <param name="DTDetail"></param>
        /// <returns></returns>
        public bool PushOrder2MTV(DataTable DTDetail, out string strMsg)
        {
            //获取序号
            string strserial = (string)WebServiceHelper.BDGetSerial();
            // A serial is requested on every push and passed along with the table. strMsg is
            // whatever the service sets.
            return MTVWM.PushOrder2MTV(strserial, DTDetail, out strMsg);
        }

        /// <summary>
        /// 获取的物料NCode是否存在
        /// ItemNCodeStr 返回未找到的物料NCode，以逗号分隔
        /// </summary>
        /// <param name="dtResult"></param>
        /// <param name="strMsg"></param>
        /// <param name="ItemNCodeStr"></param>
        /// <returns></returns>
        public bool IfNCodeExist(DataTable dtResult, out string strMsg, out string ItemNCodeStr)
        {
            try
            {
                strMsg = string.Empty;
                ItemNCodeStr = string.Empty;
                // Without this column the method returns false before any service call.
                if (!dtResult.Columns.Contains("ItemNCode"))
                {
                    strMsg = "找不到物料编码字段";
                    return false;
                }

                // Grouping by the key gives distinct codes. For example, rows A, A, B and null
                // become A, B and null. Null or blank keys stay in this list and are skipped
                // later.
                var ItemNCodeGroupBy = dtResult.AsEnumerable().GroupBy(m => m.Field<string>("ItemNCode")).Select(g => g.Key).ToList();

                string strItemNCodes = this.List2Str(ItemNCodeGroupBy);

                // The parameter is reassigned to the service reply, which must have an NCode
                // column. If that column is missing, Field throws and the catch block returns
                // false.
                dtResult = (DataTable)MTVWM.GetBDNCode(strItemNCodes);
                var ExistCodeList = dtResult.AsEnumerable().GroupBy(m => m.Field<string>("NCode")).Select(g => g.Key).ToList();

                string strtemp = string.Empty;
                foreach (var ncode in ItemNCodeGroupBy)
                {
                    if (string.IsNullOrWhiteSpace(ncode))
                    {
                        continue;
                    }

                    if (ExistCodeList.Contains(ncode))
                    {
                        continue;
                    }

                    // If B and C are missing, strtemp becomes "BC" with no separator, while
                    // ItemNCodeStr becomes "B,C".
                    strtemp = strtemp + string.Format("{0}", ncode);

                    if (string.IsNullOrWhiteSpace(ItemNCodeStr))
                    {
                        ItemNCodeStr = ItemNCodeStr + ncode;
                    }
                    else
                    {
                        ItemNCodeStr = ItemNCodeStr + "," +ncode;
                    }
                }

                // The method returns true only when every non-blank code was found, and
                // ItemNCodeStr is then empty.
                if (string.IsNullOrWhiteSpace(strtemp))
                {
                    return true;
                }
                else
                {
                    strMsg = "以下工程物料编码,物料服务未找到对应质检主材料代码:" + strtemp;
                    return false;

                }
            }
            catch (Exception eee)
            {
                // Any exception, including one from the service call, gives false with its
                // message.
                strMsg = eee.Message;
                ItemNCodeStr = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// list转成字符串  带有'
        /// </summary>
        /// <param name="strList"></param>
        /// <returns></returns>
        private string List2Str(List<string> strList)
        {
            // For ["A", "", "B"] the result is "'A','B'": blank items are skipped and the trailing
            // comma is trimmed.
            StringBuilder strBd = new StringBuilder();
            foreach (string item in strList)
            {
                if (string.IsNullOrWhiteSpace(item)) continue;
                strBd.Append("'"+item + "',");
            }
            if (strBd.Length > 0) return  strBd.ToString().TrimEnd(',');
            // When no item is non-blank, "-1" is returned, so the service never receives an empty
            // list string.
            return "-1";
        }
    }
}
