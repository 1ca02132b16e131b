/*
 * Collects monthly factory order statistics starting from the last month already recorded, fills
 * in each month's invoice quantity and area, and uploads every month to a SOAP web service. The
 * data-access object created in the constructor performs all reads and the final write.
 * OnGetSPTypeMethod maps a numeric type to the name of the upload method. The stored last month
 * moves forward only when no upload reports a message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENROVIO.SOLRELIARegister;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.Setting;
using ZENROVIO.BLLSBBase.AutoUpdate;
using CYSAREX.DWPUB.BLL;
using DWPUB = CYSAREX.DWPUB;

namespace ZENROVIO.BLLSBBase
{
	/// <summary>
	/// 工厂订单统计业务层实现类
	/// </summary>
	public class BLLMTSStatistics : BLLObjectBase      
	{
		/// <summary>
		/// Created by the factory in the constructor. It serves every query and the update of the
		/// last recorded month.
		/// </summary>
		public IDALSBBase.IDALMTSStatistics mDAL;
		
		#region 构造方法
		public BLLMTSStatistics() : base()
		{
			#region 反射获取对应数据操作类
			//动态创建获取数据操作对象实例
			mDAL = (IDALSBBase.IDALMTSStatistics)DataOpeartion.CreateSOLRELIAStatistics();
			#endregion
		}
		#endregion
		
		#region 模板自动生成方法，不允许删除(由模板统一在服务器端写入客户端)
		#endregion
		#region 模板自动生成方法 新工作表(模板用户请在该节点下自行添加代码)
        /// <summary>根据参数获取被调用方法名称</summary>
        protected override string OnGetSPTypeMethod(int iSPType)
		{
			#region 根据参数名称被调用方法应该为
			string strMethod="";
			
                // Only the factory order statistics type maps to a method name. Any other value
                // yields an empty string.
                switch (iSPType)
                {
                    case (int)SPType.BLLMTSStatistics_SOLRELIAOrderStatistics:
                        strMethod = "BLLMTSStatistics_SOLRELIAOrderStatistics";
                        break;
                    default: strMethod = ""; break;
                }
			#endregion
			
			return strMethod;
		}
		#endregion
		#region BBLL方法 工厂订单统计操作（工厂订单统计[该方法已经实现为静态方法,可以直接调用,建议使用该方法最为触发点]）
		public void BLLMTSStatistics_SOLRELIAOrderStatistics(DALProfile.DALExecuteArgs args)
		{
			try
			{
                // Used as the start when no last month has been stored yet.
                DateTime start = Convert.ToDateTime("2000-01");
                DataTable dt = mDAL.GetLastMonth(args);
                if(dt.Rows.Count>0)
                {
                    // Only the final row counts if the query returns several.
                    start = Convert.ToDateTime(dt.Rows[dt.Rows.Count - 1]["LastMonth"]);
                }

                DWPUB.BLL.t_DTSmall mTDT = new DWPUB.BLL.t_DTSmall (start);
                DataTable dtSOLRELIA = mDAL.GetMonthOrder(args, mTDT);

                // With no months to send, the stored last month stays as it is.
                if (dtSOLRELIA.Rows.Count == 0)
                    return;

                // These columns are added when missing so the assignments and DBNull checks below
                // work either way.
                if (!dtSOLRELIA.Columns.Contains("SumInvoiceQty"))
                    dtSOLRELIA.Columns.Add("SumInvoiceQty", typeof(decimal));
                if (!dtSOLRELIA.Columns.Contains("SumArea"))
                    dtSOLRELIA.Columns.Add("SumArea", typeof(decimal));

                string billmonth = "";
                DataRow[] rows;
                //读取药厂药品发货数量数据（月）
                DataTable dtTSDrugStorageBillQtyMonth = mDAL.GetMonthInvoiceQty(args, mTDT);
                if (dtTSDrugStorageBillQtyMonth != null)
                {
                    foreach (DataRow row in dtSOLRELIA.Rows)
                    {
                        billmonth = row["BillMonth"].ToString().Trim();
                        // Single quotes are doubled to escape them in the Select filter. Only the
                        // first match is copied. Unmatched months keep DBNull and are uploaded as
                        // zero.
                        rows = dtTSDrugStorageBillQtyMonth.Select("BillMonth='" + billmonth.Replace("'", "''") + "'");
                        if (rows.Length == 0)
                            continue;

                        row["SumInvoiceQty"] = rows[0]["SumInvoiceQty"];
                        row["SumArea"] = rows[0]["SumArea"];
                    }
                }

                AutoUpdate.IniClass ini = new AutoUpdate.IniClass(Application.StartupPath + "\\UpdateServer.ini");
                string drugstoreCode = "";
                bool drugstorecodeIsTry = true;
                // Only the code is used below. The trial flag is ignored.
                SettingHelper.GetSerial(out drugstoreCode, out drugstorecodeIsTry);

                WebRegister procWeb = new WebRegister(ini.IniReadValue("Link", "WebServiceSOLRELIARegister"));
                bool isFailWeb=false;
                // The signature comes from the same user name and password that go into the
                // header.
                string code = GetToken.CheckSignatrue("admin", "YOUR_PASSWORD");
                MySoapHeader myHeader = new MySoapHeader();
                myHeader.UserName = "admin";
                myHeader.PassWord = "YOUR_PASSWORD";
                myHeader.Signature = code;
                procWeb.MySoapHeaderValue = (MySoapHeader)myHeader;
                foreach (DataRow row in dtSOLRELIA.Rows)
                {
                    int logicnum;
                    int ydgstoragequantityline;
                    billmonth = row["BillMonth"].ToString().Trim();
                    ydgstoragequantityline = Convert.ToInt32(row["BillCount"] == DBNull.Value ? 0 : row["BillCount"]);
                    // Convert.ToInt32 rounds a decimal to the nearest even integer, so 2.5 becomes
                    // 2 and 3.5 becomes 4.
                    logicnum = Convert.ToInt32(row["SumInvoiceQty"] == DBNull.Value ? 0 : row["SumInvoiceQty"]);
                    decimal OriginalAmount = Convert.ToDecimal(row["SumArea"] == DBNull.Value ? 0M : row["SumArea"]);

                    string msg = "";
                    procWeb.SaveTSFactoryOrderStatistics(drugstoreCode, billmonth, ydgstoragequantityline, logicnum, OriginalAmount, out msg);
                    // An empty message means success. A failure is flagged, but the remaining
                    // months are still sent.
                    if (msg == "")
                        continue;
                    isFailWeb=true;
                }

                // After the loop, billmonth holds the last row's month. If any upload failed,
                // nothing is stored, and the next run resends from the previous mark.
                if (!isFailWeb)
                    mDAL.InsertUpdateLastMonth(args, new DWPUB.BLL.t_Code(billmonth));
			}
			catch (Exception ex)
			{
				// The exception is not rethrown. The message goes to the UI and the last month is
				// not updated.
				ZENROVIO.RMT.FuncCommon.SendMsgToUI("SOLRELIAStati：" + ex.Message);
            }
		}
		#endregion
	}
}
