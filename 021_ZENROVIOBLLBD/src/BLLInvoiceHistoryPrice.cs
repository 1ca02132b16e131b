/*
 * Keeps historical invoice prices, keyed by item, customer and a set of door parameter values.
 * ModifyHistoryPrice reads one invoice detail line, then either updates the history price record
 * whose parameters match or inserts a new one. HistoryPriceSubmit refuses a save that would repeat
 * another record's parameter set. GetHistoryPrice ranks records by how many requested parameter
 * pairs they hold and returns the best one's prices in args.SelectResult. Every read and write
 * goes through the DAL instance made in the constructor, and OnGetSPTypeMethod maps type codes to
 * these method names.
 */
using Enum_SMSPType = CYSAREX.DWPUB.BLL.SPType;
namespace ZENROVIO.BLLBD
{
    /// <summary>
	/// BLL：<see cref="ZENROVIO.BLLBD.BLLInvoiceHistoryPrice"/> 的摘要说明。
	/// </summary>
	public class BLLInvoiceHistoryPrice : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLBD.IBLLInvoiceHistoryPrice
	{
		#region 属性

		/// <summary>
		/// 获取数据访问的操作实例。
		/// </summary>
		public ZENROVIO.IDALBD.IDALInvoiceHistoryPrice mInvoiceHistoryPrice;

		#endregion

		#region 构造和析构

		/// <summary>
		/// 构造函数。
		/// </summary>
		public BLLInvoiceHistoryPrice()
		{
			// The DAL object comes from the factory and is cast to the interface; each method
			// below depends on it, so nothing works until the constructor has run.
			mInvoiceHistoryPrice = (ZENROVIO.IDALBD.IDALInvoiceHistoryPrice)
				ZENROVIO.DALFactoryBD.DataOpeartion.CreateInvoiceHistoryPrice();
		}

		#endregion

		#region 方法
		
		#region 重写的父类方法
		/// <summary>
		/// 获取存储过程名称。
		/// </summary>
		/// <param name="iSPType">存储过程类型。</param>
		/// <returns>存储过程名称。</returns>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			// Maps a stored-procedure type code to the name of the method below that handles it;
			// for example SPT_HistoryPriceDelete yields "HistoryPriceDelete". Any code not listed
			// falls through and returns the empty string set here.
			string methodName = "";
			switch (iSPType)
			{
																					//历史价格表行项目修改 
				case (int)Enum_SMSPType.SPT_HistoryPriceModify:		
					methodName = "ModifyHistoryPrice";		
					break;

																								//查看历史价格表明细行 
				case (int)Enum_SMSPType.SPT_HistoryPriceGet:		
					methodName = "GetHistoryPrice";		
					break;
                                                                          //按价格提价
                case (int)Enum_SMSPType.SPT_HistoryPriceSubmit:
                    methodName = "HistoryPriceSubmit";
                    break;
																					//历史价格表行项目删除 
				case (int)Enum_SMSPType.SPT_HistoryPriceDelete:
					methodName = "HistoryPriceDelete";
					break;
            }
			return methodName;
		}

		#endregion
		
		#region BLL特有接口实现
																					//历史价格表行项目修改 
		public void ModifyHistoryPrice(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID)
		{
			// Only the first row of the detail lookup is used. If no row comes back, or its
			// BOMHeaderID is null, BOMHeaderID stays 0 and the method returns at the check below
			// without writing anything.
			System.Data.DataTable dtHistoryPrice = (System.Data.DataTable)this.mInvoiceHistoryPrice.GetInvoiceDetailInfo(args, InvoiceDetailID);

			long BOMHeaderID = 0;
			long ItemNCodeID = 0;
			long CustomerNCodeID = 0;
			CYSAREX.DWPUB.BLL.t_nDesc DoorPricePolicy = new CYSAREX.DWPUB.BLL.t_nDesc();
			CYSAREX.DWPUB.BLL.t_Price BasePrice = new CYSAREX.DWPUB.BLL.t_Price();

			if (dtHistoryPrice.Rows.Count > 0)
			{
				System.Data.DataRow drHistoryPrice = dtHistoryPrice.Rows[0];

				#region 初始化属性

				// Null IDs become 0; an ItemNCodeID or CustomerNCodeID of 0 is still passed on to
				// the history price lookup and to the insert.
				if (drHistoryPrice["BOMHeaderID"] != System.DBNull.Value)
					BOMHeaderID = System.Convert.ToInt64(drHistoryPrice["BOMHeaderID"]);
				else
					BOMHeaderID = 0;

				if (drHistoryPrice["ItemNCodeID"] != System.DBNull.Value)
					ItemNCodeID = System.Convert.ToInt64(drHistoryPrice["ItemNCodeID"]);
				else
					ItemNCodeID = 0;

				if (drHistoryPrice["CustomerNCodeID"] != System.DBNull.Value)
					CustomerNCodeID = System.Convert.ToInt64(drHistoryPrice["CustomerNCodeID"]);
				else
					CustomerNCodeID = 0;

				BasePrice.SetValueWithObject(drHistoryPrice["DoorPricePolicy"]);

				DoorPricePolicy.SetValueWithObject(drHistoryPrice["CustomBrand"]);

				#endregion
			}

			if (BOMHeaderID == 0)
			{
				return;
			}

			// DTParmValue holds the BOM's door parameter rows (BOMDoorParmID, BOMDoorParmValue);
			// it is both the comparison key and the parameter set stored with a new record.
			System.Data.DataTable DTParmValue = (System.Data.DataTable)this.mInvoiceHistoryPrice.GetInvoiceParmValue(args, new CYSAREX.DWPUB.BLL.t_BigID(BOMHeaderID));
			bool bExist = false;
			long ldHistoryPriceID = 0;

			#region 先取出ERP中记录了的Parm配置对应的历史价格ID

			// Scans the history prices for this item and customer. The loop breaks on the first
			// match, so after a match ldHistoryPriceID holds that record's ID.
			object obj = this.mInvoiceHistoryPrice.GetSMInvoiceHistoryPrice(args, new CYSAREX.DWPUB.BLL.t_BigID(ItemNCodeID), new CYSAREX.DWPUB.BLL.t_BigID(CustomerNCodeID));

			foreach (System.Data.DataRow dr in (System.Data.InternalDataCollectionBase)((System.Data.DataTable)obj).Rows)
			{
				ldHistoryPriceID = System.Convert.ToInt64(dr["HistoryPriceID"]);
				System.Data.DataTable dtDivParmValue = (System.Data.DataTable)this.mInvoiceHistoryPrice.GetHistoryDivParmValue(args, new CYSAREX.DWPUB.BLL.t_BigID(ldHistoryPriceID));
				bool bParmSame = false;

				//都没有门Parm配置，则表示为完全相同的历史价格记录
				if (DTParmValue.Rows.Count == 0 && dtDivParmValue.Rows.Count == 0)
				{
					bParmSame = true;
				}
				else
				{
					// A record matches only if every BOM parameter row finds a DivParmValue row
					// with the same ID and value; extra DivParmValue rows are not checked.
					// Example: BOM {5:'A', 7:'B'} matches a record with {5:'A', 7:'B', 9:'C'}, but
					// against {5:'A'} the second row fails and breaks with bParmSame false. If the
					// BOM has no parameters but the record has some, the loop never runs and
					// bParmSame stays false.
					foreach (System.Data.DataRow drParm in (System.Data.InternalDataCollectionBase)DTParmValue.Rows)
					{
						string strBOMDoorParmID = drParm["BOMDoorParmID"].ToString();
						// TrimEnd with an empty array strips trailing white space. In the filter
						// below, quotes are doubled so the value stays a valid filter literal, and
						// isnull lets a null DivParmValue match an empty value.
						string strDoorParmValue = drParm["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);

						//在历史价格对应的divparmvalue中找有没有门的Parm值与其相同。
						if (dtDivParmValue.Select("BOMDoorParmID=" + strBOMDoorParmID + " and isnull(DivParmValue,'')='" + strDoorParmValue.Replace("'", "''") + "' ").Length != 0)
						{
							bParmSame = true;
							continue;
						}

						bParmSame = false;
						break;
					}
				}

				if (bParmSame)
				{
					bExist = true;
					break;
				}
			}

			// On a match the found record gets the new prices; otherwise a new record is inserted,
			// carrying DTParmValue as its parameter set.
			if (bExist)
			{
				//有匹配的ID记录，修改该历史价格
				this.mInvoiceHistoryPrice.ModifyHistoryPrice(args, new CYSAREX.DWPUB.BLL.t_BigID(ldHistoryPriceID), BasePrice, DoorPricePolicy);
			}
			else
			{
				//没有匹配的ID记录，就添加一条新的历史价格，并赋值
				this.mInvoiceHistoryPrice.InsertHistoryPrice(args, BasePrice, DoorPricePolicy, new CYSAREX.DWPUB.BLL.t_BigID(ItemNCodeID), new CYSAREX.DWPUB.BLL.t_BigID(CustomerNCodeID), DTParmValue);
			}
			#endregion
		}

																					//查看历史价格表明细行 
		public void GetHistoryPrice(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_nDesc ParmCodeStr, CYSAREX.DWPUB.BLL.t_nDesc ParmValueStr)
		{
			// dtParm maps parameter codes to BOMDoorParmID. ParmCodeStr and ParmValueStr are
			// parallel lists split on '\r', so the k-th code pairs with the k-th value. Codes not
			// found in dtParm are skipped, and two codes with the same BOMDoorParmID make
			// Dictionary.Add throw.
			System.Data.DataTable dtParm = (System.Data.DataTable)this.mInvoiceHistoryPrice.GetConcernParm(args);
			// Trimming drops a trailing '\r', so "W\rH\r" gives ["W","H"]. The values string is
			// not trimmed: "800\r2000\r" gives three entries, and the last one is never read.
			string[] strParmCodes = ParmCodeStr.Value.ToString().TrimEnd(new char[0]).Split(new char[] { '\r' });
			string[] strParmValues = ParmValueStr.Value.ToString().Split(new char[] { '\r' });
			System.Collections.Generic.Dictionary<long, string> dicParm = new System.Collections.Generic.Dictionary<long, string>();

			System.Data.DataTable dtAllPrice;
			System.Data.DataRow[] drParm;
			int k;
			System.Data.DataRow drHistoryPrice, drPrice;

			for (k = 0; k < strParmCodes.Length; k++)
			{
				drParm = dtParm.Select("BOMParmCode='" + strParmCodes[k] + "'");
				if (drParm.Length != 0)
				{
					dicParm.Add(System.Convert.ToInt64(drParm[0]["BOMDoorParmID"]), strParmValues[k]);
				}
			}

			System.Data.DataTable dtHistoryPriceID;
			// Candidate table: one row per matching record with its hit count, its source row and
			// its DivParmValue table, so the view below can rank them.
			dtHistoryPriceID = new System.Data.DataTable();
			dtHistoryPriceID.Columns.Add("HistoryPriceID", typeof(System.Int64));
			dtHistoryPriceID.Columns.Add("CompareCount", typeof(System.Int32));
			dtHistoryPriceID.Columns.Add("DRHistoryPrice", typeof(System.Data.DataRow));
			dtHistoryPriceID.Columns.Add("DTDivParmValue", typeof(System.Data.DataTable));

			object obj = mInvoiceHistoryPrice.GetSMInvoiceHistoryPrice(args, ItemNCodeID, CustomerNCodeID);
			foreach (System.Data.DataRow dr in (System.Data.InternalDataCollectionBase)((System.Data.DataTable)obj).Rows)
			{
				long ldHistoryPriceID = System.Convert.ToInt64(dr["HistoryPriceID"]);
				System.Data.DataTable dtDivParmValue = (System.Data.DataTable)this.mInvoiceHistoryPrice.GetHistoryDivParmValue(args, new CYSAREX.DWPUB.BLL.t_BigID(ldHistoryPriceID));
				int iHistoryPriceIDCount = 0;

				//如果没有Parm，则直接把Parm为空的匹配上
				if (dicParm.Keys.Count == 0 && dtDivParmValue.Rows.Count == 0)
				{
					// With no requested parameters, the first record that has none is taken with
					// count 1 and the scan stops. Records that do have parameters never become
					// candidates then, because the counting loop below adds nothing for them.
					System.Data.DataRow drAdd = dtHistoryPriceID.NewRow();
					drAdd["HistoryPriceID"] = ldHistoryPriceID;
					drAdd["CompareCount"] = 1;
					drAdd["DRHistoryPrice"] = dr;
					dtHistoryPriceID.Rows.Add(drAdd);
					dtHistoryPriceID.AcceptChanges();
					break;
				}

				// Unlike the modify and submit paths, partial matches count here: each requested
				// ID/value pair found in the record adds one, and any record with at least one hit
				// becomes a candidate.
				foreach (long lDoorParmID in dicParm.Keys)
				{
					//在历史价格对应的divparmvalue中找有没有门的Parmid在其中。
					if (dtDivParmValue.Select("BOMDoorParmID=" + lDoorParmID + " and isnull(DivParmValue,'')='" + dicParm[lDoorParmID].Replace("'", "''") + "'").Length > 0)
					{
						iHistoryPriceIDCount++;
					}
				}

				if (iHistoryPriceIDCount > 0) //表示有门的DivParm有匹配的
				{
					System.Data.DataRow drAdd = dtHistoryPriceID.NewRow();
					drAdd["HistoryPriceID"] = ldHistoryPriceID;
					drAdd["CompareCount"] = iHistoryPriceIDCount;
					drAdd["DRHistoryPrice"] = dr;
					drAdd["DTDivParmValue"] = dtDivParmValue;
					dtHistoryPriceID.Rows.Add(drAdd);
					dtHistoryPriceID.AcceptChanges();
				}
			}

			// When there is no candidate, this empty two-column table is still what lands in
			// args.SelectResult.
			dtAllPrice = new System.Data.DataTable();
			dtAllPrice.Columns.Add("PriceName", typeof(System.String));
			dtAllPrice.Columns.Add("Price", typeof(decimal));

			System.Data.DataView dvHistoryPriceID = new System.Data.DataView(dtHistoryPriceID);
			// The record with the most matching pairs wins, and ties go to the highest
			// HistoryPriceID. Example: records 10 and 12 match 2 pairs and record 15 matches 1;
			// the view order is 12, 10, 15, so record 12 is used.
			dvHistoryPriceID.Sort = "CompareCount desc,HistoryPriceID desc";

			if (dvHistoryPriceID.Count > 0)
			{
				drHistoryPrice = dvHistoryPriceID[0]["DRHistoryPrice"] as System.Data.DataRow;

				drPrice = dtAllPrice.NewRow();
				// The base price is always the first row. Each of HistoryPrice1 to HistoryPrice5
				// that is not null then adds a row labelled by its HistoryDescription column, in
				// that order.
				drPrice["PriceName"] = "标准价";
				drPrice["Price"] = drHistoryPrice["BasePrice"];
				dtAllPrice.Rows.Add(drPrice);

				if (drHistoryPrice["HistoryPrice1"] != System.DBNull.Value)
				{
					drPrice = dtAllPrice.NewRow();
					drPrice["PriceName"] = drHistoryPrice["HistoryDescription1"];
					drPrice["Price"] = drHistoryPrice["HistoryPrice1"];
					dtAllPrice.Rows.Add(drPrice);
				}

				if (drHistoryPrice["HistoryPrice2"] != System.DBNull.Value)
				{
					drPrice = dtAllPrice.NewRow();
					drPrice["PriceName"] = drHistoryPrice["HistoryDescription2"];
					drPrice["Price"] = drHistoryPrice["HistoryPrice2"];
					dtAllPrice.Rows.Add(drPrice);
				}

				if (drHistoryPrice["HistoryPrice3"] != System.DBNull.Value)
				{
					drPrice = dtAllPrice.NewRow();
					drPrice["PriceName"] = drHistoryPrice["HistoryDescription3"];
					drPrice["Price"] = drHistoryPrice["HistoryPrice3"];
					dtAllPrice.Rows.Add(drPrice);
				}

				if (drHistoryPrice["HistoryPrice4"] != System.DBNull.Value)
				{
					drPrice = dtAllPrice.NewRow();
					drPrice["PriceName"] = drHistoryPrice["HistoryDescription4"];
					drPrice["Price"] = drHistoryPrice["HistoryPrice4"];
					dtAllPrice.Rows.Add(drPrice);
				}

				if (drHistoryPrice["HistoryPrice5"] != System.DBNull.Value)
				{
					drPrice = dtAllPrice.NewRow();
					drPrice["PriceName"] = drHistoryPrice["HistoryDescription5"];
					drPrice["Price"] = drHistoryPrice["HistoryPrice5"];
					dtAllPrice.Rows.Add(drPrice);
				}

				dtAllPrice.AcceptChanges();
			}

			args.SelectResult = dtAllPrice;
		}

		public void HistoryPriceSubmit(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID HistoryPriceID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_Price BasePrice, CYSAREX.DWPUB.BLL.t_Table DTParmValue)
		{
            // Checks for a duplicate, then saves. A duplicate is another record for the same item
            // and customer that holds every submitted parameter pair, the same rule
            // ModifyHistoryPrice uses.
            System.Data.DataTable dtParm = DTParmValue.Value;
            bool bExist = false;

            //判断是否已存在相同的记录
            object obj = this.mInvoiceHistoryPrice.GetSMInvoiceHistoryPrice(args, ItemNCodeID, CustomerNCodeID);
            foreach (System.Data.DataRow dr in (System.Data.InternalDataCollectionBase)((System.Data.DataTable)obj).Rows)
            {

                long ldHistoryPriceID1 = System.Convert.ToInt64(dr["HistoryPriceID"]);
               
                //如果HistoryPriceID有值，则跳过该记录本身
                if (!HistoryPriceID.Value.HasValue || System.Convert.ToInt64(HistoryPriceID.Value) != ldHistoryPriceID1)
                {
                    System.Data.DataTable dtPEVDivParm = (System.Data.DataTable)this.mInvoiceHistoryPrice.GetHistoryDivParmValue(args, new CYSAREX.DWPUB.BLL.t_BigID(ldHistoryPriceID1));
                    bool bParmSame = false;
                    
                    //都没有门Parm配置，则表示为完全相同的历史价格记录
                    if (dtParm.Rows.Count == 0 && dtPEVDivParm.Rows.Count == 0)
                    {
                        bParmSame = true;
                    }
                    else
                    {
                        foreach (System.Data.DataRow dr2 in (System.Data.InternalDataCollectionBase)dtParm.Rows)
                        {
                            string strBOMDoorParmID = dr2["BOMDoorParmID"].ToString();
                            string strDoorParmValue = (string)dr2["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);

                            //门的Parm值相同则继续比较，不同则不是相同的历史价格
                            if (dtPEVDivParm.Select("BOMDoorParmID=" + strBOMDoorParmID + " and isnull(DivParmValue,'')='" + strDoorParmValue.Replace("'", "''") + "' ").Length != 0)
                            {
                                bParmSame = true;
                                continue;
                            }

                            bParmSame = false;
                            break;
                        }
                    }
                    if (bParmSame)
                    {
                        bExist = true; break;
                    }
                }
            }

            //bExist 为true 则表示当前历史价格已存在
            if (bExist)
            {
                // The message depends on whether this was an edit or an add; in both cases nothing
                // is written.
                if (HistoryPriceID.Value.HasValue)
                {
                    throw new System.Exception("该记录已存在，无法修改该价格行！");
                }
                throw new System.Exception("该记录已存在，无法添加该价格行！");
            }

            // A HistoryPriceID value selects Update and no value selects Insert; both get the
            // submitted parameter table.
            if (HistoryPriceID.Value.HasValue)
            {
                this.mInvoiceHistoryPrice.Update(args, HistoryPriceID, BasePrice, ItemNCodeID, CustomerNCodeID, dtParm);
            }
            else
            {
                this.mInvoiceHistoryPrice.Insert(args, BasePrice, ItemNCodeID, CustomerNCodeID, dtParm);
            }
		}
		
																					//历史价格表行项目删除 
		public void HistoryPriceDelete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID HistoryPriceID)
		{
			// Deletion goes straight to the DAL by ID.
			this.mInvoiceHistoryPrice.Delete(args, HistoryPriceID);
		}
		
		public void VerifyHistoryPriceIsSame(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Table DTParm)
		{
		}
		#endregion
		
		#endregion
	}
}
