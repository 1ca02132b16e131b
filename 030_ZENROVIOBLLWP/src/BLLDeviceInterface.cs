/*
 * Answers cutting-machine and client requests: it reads request XML, looks up cutting and
 * production data through mDeviceInterface, writes cut and status results back, and returns XML
 * replies. Cut-list requests go through the private TSGetCutInfoFromServer overload, which fills a
 * two-column table (XMLName, XMLText) with either one TSOptimize document or one JOB document per
 * material group, depending on the send type. Barcode requests resolve to
 * GetProcedureInfoBySNCode, and the two status reports look up a barcode, then call an update on
 * the data interface. GetProIndex reads the "P:" segment of a ProduceInfo string, and
 * GetProduceInfo reads its "M:" and "K:" segments. mDeviceInterface is the only state the methods
 * share, and the constructor sets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 设备层
    /// </summary>
    public class BLLDeviceInterface : BLLObjectBase
    {
        /// <summary>
        ///  数据接口
        /// </summary>
        public IDALDeviceInterface mDeviceInterface;

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLDeviceInterface()
        {
            ReflectionObject(this);
            // Every query and update below goes through this data interface, so it must be
            // assigned before any public method runs.
            mDeviceInterface = (IDALDeviceInterface)DataOpeartion.CreateDeviceInterface();
        }

        /// <summary>
        /// 获取 调用SP方法
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps an SPType value to a method name; each name returned matches a public method of
            // this class, so renaming one of those methods means changing its string here too. Any
            // value without a case yields an empty string.
            string spType = "";
            switch (iSPType)
            {
                case (int)SPType.TestConnection:
                    spType = "TestConnection";
                    break;
                case (int)SPType.TSGetCutInfoFromServer:
                    spType = "TSGetCutInfoFromServer";
                    break;
                case (int)SPType.TSGetProcedureInfoFromServer:
                    spType = "TSGetProcedureInfoFromServer";
                    break;
                case (int)SPType.TSSendCutInfoToServer:
                    spType = "TSSendCutInfoToServer";
                    break;
                case (int)SPType.TSSendProcedureInfoToServer:
                    spType = "TSSendProcedureInfoToServer";
                    break;
                case (int)SPType.ClientGetCutInfoFromServer:
                    spType = "ClientGetCutInfoFromServer";
                    break;
                case (int)SPType.ClientGetProcedureInfoFromServer:
                    spType = "ClientGetProcedureInfoFromServer";
                    break;
                default:
                    spType = "";
                    break;
            }
            return spType;
        }

        #region public 方法

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <param name="args"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TestConnection(DALExecuteArgs args)
        {
            // 清体->调用SP
        }

        /// <summary>
        /// 切割机-获取切割机单体信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="RequestXML"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TSGetCutInfoFromServer(DALExecuteArgs args, t_nDesc RequestXML, out t_nLongDesc ReturnXML)
        {
            // A blank or whitespace-only request returns this default without any query, so
            // callers get no XML at all rather than an error reply.
            ReturnXML = default(t_nLongDesc);
            if (RequestXML.Value.TrimEnd() != "")
            {
                List<long> oOrderIDs = new List<long>();
                t_Status cutType = new t_Status((byte?)0);

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // request refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(RequestXML.Value);

                // The request is expected as <TSOptimizeRequest DeviceCutType="n"><OrderIDs><item
                // orderid="123"/>...</OrderIDs></TSOptimizeRequest>; a missing root or OrderIDs
                // element throws before any query.
                XmlNode TSOptXML = xmlDoc.SelectSingleNode("TSOptimizeRequest");

                if (TSOptXML == null)
                {
                    throw new Exception("导入XML格式不正确！");
                }

                XmlNode xnOrderIDs = TSOptXML.SelectSingleNode("OrderIDs");
                if (xnOrderIDs == null)
                {
                    throw new Exception("导入XML格式不正确！");
                }

                // Items with an empty orderid are skipped, while a value that fails to parse or
                // parses to zero throws, e.g. "abc" gives 0 and raises the error. Duplicates are
                // kept here, so a repeated ID produces a repeated TSOptSet.
                foreach (XmlNode ordernode in xnOrderIDs.SelectNodes("item"))
                {
                    XmlAttribute ordernode1 = (XmlAttribute)ordernode.Attributes["orderid"];
                    if (ordernode1.Value != "")
                    {
                        long objOrderId = 0;
                        long.TryParse(ordernode1.Value.ToString(), out objOrderId);
                        if (objOrderId == 0)
                        {
                            throw new Exception("值【" + ordernode1.Value.ToString() + "】不是有效的优化单号！");
                        }
                        oOrderIDs.Add(objOrderId);
                    }
                }

                // DeviceCutType is optional; when it is absent or empty, cutType stays 0, and a
                // non-numeric value also parses to 0. Only cut type 0 makes GetAngle rewrite the
                // angles.
                XmlAttribute DeviceCutType = TSOptXML.Attributes["DeviceCutType"];
                if (DeviceCutType != null && DeviceCutType.Value != "")
                {
                    int deviceCutType;

                    int.TryParse((string)DeviceCutType.Value, out deviceCutType);
                    cutType.SetValueWithObject((object)deviceCutType);
                }

                t_Table DTReturnXML;
                // Send type 0 and bill type 0 are fixed here, so this path always builds the
                // single TSOptimize document and reads bill-type-0 details.
                this.TSGetCutInfoFromServer(args, oOrderIDs, cutType.Value.Value, 0, 0, out DTReturnXML);
                // With send type 0 the overload always adds exactly one row, so the first row's
                // XMLText is the whole reply.
                if (DTReturnXML.Value.Rows.Count > 0)
                {
                    ReturnXML.Value = DTReturnXML.Value.Rows[0]["XMLText"].ToString();
                }
            }
        }
        /// <summary>
        /// Builds result documents for a list of header IDs. Send type 0 adds one row with an empty
        /// XMLName holding a TSOptimize document, send type 1 adds one row per material group per
        /// header, and any other send type leaves the table empty. The bill type filters the detail
        /// query and, for send type 1, picks which table the CUT entries come from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSGetCutInfoFromServer(DALExecuteArgs args, List<long> PutMeterialHeaderIDList, int deviceCutType, int iSendType, int putMeterialBillType, out t_Table DTReturnXML)
        {
            DTReturnXML = default(t_Table);
            DataTable dt = new DataTable("XML");
            dt.Columns.Add("XMLName", typeof(string));
            dt.Columns.Add("XMLText", typeof(string));

            // The table is assigned to the out value before it is filled, so callers see whatever
            // rows were added even for an unknown send type.
            DTReturnXML.Value = dt;

            if (iSendType == 0)
            {
                XmlDocument doc = new XmlDocument();
                // The declaration is created here but inserted only after the tree is built;
                // InnerXml is a string, so "gb2312" is a label in the text, not an encoding
                // applied to it.
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "gb2312", null);

                XmlElement xeparent = doc.CreateElement("TSOptimize");
                doc.AppendChild(xeparent);

                XmlElement xeheader = doc.CreateElement("Header");
                xeparent.AppendChild(xeheader);
                XmlElement xeerrorflag = doc.CreateElement("ErrorFlag");
                // The header always reports success ("0"), even when no header or detail rows are
                // found for the IDs.
                xeerrorflag.InnerText = "0";
                xeheader.AppendChild(xeerrorflag);
                XmlElement xemessage = doc.CreateElement("ReturnMessage");
                xemessage.InnerText = "查询成功";
                xeheader.AppendChild(xemessage);

                var xnoptsets = doc.CreateElement("TSOptSets");
                xeparent.AppendChild(xnoptsets);

                // One TSOptSet is written per ID in list order; if the header lookup returns
                // nothing, that set simply has no TSOptDate.
                foreach (long opthead in PutMeterialHeaderIDList)
                {
                    var xnoptset = doc.CreateElement("TSOptSet");
                    xnoptsets.AppendChild(xnoptset);

                    var xnorderid = doc.CreateElement("TSOptOrderID");
                    xnorderid.InnerText = opthead.ToString();
                    xnoptset.AppendChild(xnorderid);

                    // Only the first header row is read, and only for its BillDate.
                    using (DataTable dtOptHead = mDeviceInterface.PTPutMeterialHeader_Get(args, new t_BigID() { Value = opthead }))
                    {
                        if (dtOptHead.Rows.Count > 0)
                        {
                            DataRow drOption = dtOptHead.Rows[0];
                            var xnbilldate = doc.CreateElement("TSOptDate");
                            xnbilldate.InnerText = drOption["BillDate"].ToString().TrimEnd();
                            xnoptset.AppendChild(xnbilldate);
                        }
                    }

                    #region PTPutMeterialHeader PTPutMeterialDetail
                    // TSOptNum is the number of detail rows returned for this header and bill
                    // type, written before the details themselves.
                    using (DataTable dtOption = mDeviceInterface.PTPutMeterialDetail_Get(args, new t_BigID() { Value = opthead }, new t_Status((object)putMeterialBillType)))
                    {
                        var xnNum = doc.CreateElement("TSOptNum");
                        xnNum.InnerText = dtOption.Rows.Count.ToString();
                        xnoptset.AppendChild(xnNum);

                        XmlNode xndetails = doc.CreateElement("TSOptDetails");
                        xnoptset.AppendChild(xndetails);
                        // Details are emitted ordered by material name, then by ItemAttrib4
                        // (written below as TSColor), so the device sees same-profile, same-colour
                        // bars together.
                        dtOption.DefaultView.Sort = "ItemNCodeName asc,ItemAttrib4 asc";
                        foreach (DataRowView view in dtOption.DefaultView)
                        {
                            DataRow dr = view.Row;
                            XmlNode xndetail = doc.CreateElement("TSOptDetail");
                            xndetails.AppendChild(xndetail);

                            var xnoptindex = doc.CreateElement("TSOptIndex");
                            xnoptindex.InnerText = dr["DetailIndex"].ToString().TrimEnd();
                            xndetail.AppendChild(xnoptindex);
                            var xnMCode = doc.CreateElement("TSMCode");
                            xnMCode.InnerText = dr["ItemNCode"].ToString().TrimEnd();
                            xndetail.AppendChild(xnMCode);
                            var xnMName = doc.CreateElement("TSMName");
                            xnMName.InnerText = dr["ItemNCodeName"].ToString().TrimEnd();
                            xndetail.AppendChild(xnMName);

                            // A value that fails to parse becomes 0 and is written "0.0"; the
                            // "0.0" format rounds to one decimal, e.g. 1234.56 gives "1234.6", and
                            // both parse and format follow the current culture.
                            decimal ItemAttrib1;
                            decimal.TryParse(dr["ItemAttrib1"].ToString(), out ItemAttrib1);
                            var xnLength = doc.CreateElement("TSLength");
                            xnLength.InnerText = ItemAttrib1.ToString("0.0").TrimEnd();
                            xndetail.AppendChild(xnLength);

                            var xnColor = doc.CreateElement("TSColor");
                            xnColor.InnerText = dr["ItemAttrib4"].ToString().TrimEnd();
                            xndetail.AppendChild(xnColor);

                            decimal MeterialWidth;
                            decimal.TryParse(dr["MeterialWidth"].ToString(), out MeterialWidth);
                            // The material width is written under the TSHeight element name.
                            var xnHeigth = doc.CreateElement("TSHeight");
                            xnHeigth.InnerText = MeterialWidth.ToString("0.0");
                            xndetail.AppendChild(xnHeigth);

                            decimal MeterialLeftLength;
                            decimal.TryParse(dr["MeterialLeftLength"].ToString(), out MeterialLeftLength);
                            var xnLeftLength = doc.CreateElement("TSLeftLength");
                            xnLeftLength.InnerText = MeterialLeftLength.ToString("0.0").TrimEnd();
                            xndetail.AppendChild(xnLeftLength);

                            #region GetProduceSN 获取明细下切割详细

                            // Each detail's production serial rows are fetched by the detail ID
                            // and emitted in ProduceIndex order as TSCutInfo entries.
                            t_BigID PutMeterialDetailID = new t_BigID(dr["PutMeterialDetailID"]);
                            using (DataTable dtProduce = mDeviceInterface.ProduceSN_GetByID(args, PutMeterialDetailID))
                            {
                                DataView dv = new DataView(dtProduce);
                                dv.Sort = "ProduceIndex asc";
                                var xncutinfos = doc.CreateElement("TSCutInfos");
                                xndetail.AppendChild(xncutinfos);

                                foreach (DataRowView dvrow in dv)
                                {
                                    XmlNode xncutinfo = doc.CreateElement("TSCutInfo");
                                    xncutinfos.AppendChild(xncutinfo);

                                    var xnputitemid = doc.CreateElement("TSPutItemID");
                                    xnputitemid.InnerText = dvrow["PutMeterialDetailProduceID"].ToString().TrimEnd();
                                    xncutinfo.AppendChild(xnputitemid);


                                    // A DataRowView returns DBNull.Value, not null, for missing
                                    // values, so a DBNull here is treated as false.
                                    bool IsNeedProduce = dvrow["IsNeedProduce"] == DBNull.Value ? false : Convert.ToBoolean(dvrow["IsNeedProduce"]);
                                    // A DBNull here turns into an empty string through ToString,
                                    // so the description below then has no sequence part.
                                    string ProductionSeqPre = dvrow["ProductionSeqPre"].ToString();
                                    // Missing produced, cut and finished-quantity values are
                                    // reported as "0", while missing times are reported as empty
                                    // text.
                                    string IsMeterialProduced = dvrow["IsMeterialProduced"] == DBNull.Value ? "0" : dvrow["IsMeterialProduced"].ToString().TrimEnd();
                                    string IsMeterialCutted = dvrow["IsMeterialCutted"] == DBNull.Value ? "0" : dvrow["IsMeterialCutted"].ToString().TrimEnd();
                                    string CuttedTime = dvrow["CuttedTime"].ToString().TrimEnd();
                                    string ProducedTime = dvrow["ProducedTime"].ToString().TrimEnd();
                                    string strProduceInfo = dvrow["ProduceInfo"].ToString().TrimEnd();

                                    string strCutFinishQty = dvrow["CutFinishQty"] == DBNull.Value ? "0" : dvrow["CutFinishQty"].ToString().TrimEnd();

                                    string plen, langle, rangle, DoorIncisionValue, IL;
                                    // Length and both angles come from the "P:" segment of
                                    // ProduceInfo; the door-incision and IL outputs are not used
                                    // on this path.
                                    GetProIndex(strProduceInfo, out plen, out langle, out rangle, out DoorIncisionValue, out IL);

                                    var xnlen = doc.CreateElement("TSLength");
                                    xnlen.InnerText = plen.TrimEnd();
                                    xncutinfo.AppendChild(xnlen);

                                    var xnlangle = doc.CreateElement("TSLeftAngle");
                                    // With cut type 0, GetAngle maps acute angles onto the
                                    // device's range; for example a left angle of "45.0" is
                                    // written as "135.0".
                                    xnlangle.InnerText = GetAngle(langle.TrimEnd(), deviceCutType);
                                    xncutinfo.AppendChild(xnlangle);

                                    var xnrangle = doc.CreateElement("TSRightAngle");
                                    xnrangle.InnerText = GetAngle(rangle.TrimEnd(), deviceCutType);
                                    xncutinfo.AppendChild(xnrangle);

                                    var xnsncode = doc.CreateElement("TSSNCode");
                                    xnsncode.InnerText = dvrow["ProduceSNCode"].ToString().TrimEnd();
                                    xncutinfo.AppendChild(xnsncode);

                                    // Maximum and minimum length both carry the same parsed
                                    // length, so the device gets no tolerance band.
                                    var xnmaxlength = doc.CreateElement("TSMaxLength");
                                    xnmaxlength.InnerText = plen.TrimEnd();
                                    xncutinfo.AppendChild(xnmaxlength);

                                    var xnminlength = doc.CreateElement("TSMinLength");
                                    xnminlength.InnerText = plen.TrimEnd();
                                    xncutinfo.AppendChild(xnminlength);

                                    // SingleCut and MaterialRequest are constant "1" for every cut
                                    // entry.
                                    var xnsinglecut = doc.CreateElement("SingleCut");
                                    xnsinglecut.InnerText = "1";
                                    xncutinfo.AppendChild(xnsinglecut);

                                    var xnmaterialrequest = doc.CreateElement("MaterialRequest");
                                    xnmaterialrequest.InnerText = "1";
                                    xncutinfo.AppendChild(xnmaterialrequest);

                                    var xncutstatus = doc.CreateElement("CutStatus");
                                    xncutstatus.InnerText = IsMeterialCutted;
                                    xncutinfo.AppendChild(xncutstatus);

                                    var xnprostatus = doc.CreateElement("ProStatus");
                                    xnprostatus.InnerText = IsMeterialProduced;
                                    xncutinfo.AppendChild(xnprostatus);
                                    var xncuttime = doc.CreateElement("CutTime");
                                    xncuttime.InnerText = CuttedTime;
                                    xncutinfo.AppendChild(xncuttime);

                                    var xnprotime = doc.CreateElement("ProTime");
                                    xnprotime.InnerText = ProducedTime;
                                    xncutinfo.AppendChild(xnprotime);

                                    var xncutfinishqty = doc.CreateElement("CutFinishQty");
                                    xncutfinishqty.InnerText = strCutFinishQty;
                                    xncutinfo.AppendChild(xncutfinishqty);

                                    // For example, IsNeedProduce true and ProductionSeqPre "A-B"
                                    // give "机加工√；A-B"; with IsNeedProduce false the description is
                                    // just the sequence text.
                                    string TSDescTemp = "";
                                    if (IsNeedProduce)
                                    {
                                        TSDescTemp += "机加工√；";
                                    }

                                    TSDescTemp += ProductionSeqPre;

                                    var xnDesc = doc.CreateElement("TSDesc");
                                    xnDesc.InnerText = TSDescTemp;//反馈给机床报工精简后的顺序
                                    xncutinfo.AppendChild(xnDesc);
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion
                }

                // Placing the declaration before the root makes it the first node in InnerXml.
                doc.InsertBefore(dec, doc.DocumentElement);

                // The single TSOptimize document is stored with an empty name; the public caller
                // reads it back as row 0.
                dt.Rows.Add("", doc.InnerXml);
            }
            else if (iSendType == 1)
            {
                // Each header ID is handled separately, so its groups produce their own rows, and
                // the same group key under two headers yields two rows with equal XMLName.
                foreach (long opthead in PutMeterialHeaderIDList)
                {
                    #region PTPutMeterialHeader PTPutMeterialDetail
                    using (DataTable dtDetail = mDeviceInterface.PTPutMeterialDetail_Get(args, new t_BigID() { Value = opthead }, new t_Status((object)putMeterialBillType)))
                    {
                        // Rows are grouped by name and ItemAttrib4, e.g. name "Frame" and value
                        // "White" give key "Frame(White)", and that key becomes the row's XMLName.
                        Dictionary<string, List<DataRow>> dicData = new Dictionary<string, List<DataRow>>();
                        foreach (DataRow dr in dtDetail.Rows)
                        {
                            string MCode = dr["ItemNCodeName"].ToString().TrimEnd();
                            string MName = dr["ItemAttrib4"].ToString().TrimEnd();
                            string key = MCode + "(" + MName + ")";
                            if (dicData.ContainsKey(key))
                            {
                                dicData[key].Add(dr);
                            }
                            else
                            {
                                List<DataRow> ltdr = new List<DataRow>();
                                ltdr.Add(dr);
                                dicData.Add(key, ltdr);
                            }
                        }
                        foreach (KeyValuePair<string, List<DataRow>> kvp in dicData)
                        {
                            XmlDocument doc = new XmlDocument();
                            // Unlike send type 0, the declaration is appended before the root
                            // here; the empty standalone argument leaves the standalone attribute
                            // out.
                            XmlNode dec = doc.CreateXmlDeclaration("1.0", "utf-16", "");
                            doc.AppendChild(dec);
                            XmlNode xeroot = doc.CreateElement("JOB");
                            doc.AppendChild(xeroot);
                            XmlNode xinfo = doc.CreateElement("JINF");
                            xeroot.AppendChild(xinfo);
                            // The JINF and VER values are fixed and written as-is for every group
                            // document.
                            this.AppendNode(doc, xinfo, "NUM", "22");
                            XmlNode xver = doc.CreateElement("VER");
                            xeroot.AppendChild(xver);
                            this.AppendNode(doc, xver, "MJ", "1");
                            this.AppendNode(doc, xver, "MN", "0");

                            XmlNode xnheader = doc.CreateElement("HEAD");
                            xeroot.AppendChild(xnheader);
                            List<DataRow> ltdetail = kvp.Value;
                            // HEAD gets one PDAT per detail row in the group, with the material
                            // name repeated in DESC, DICL and DOCL and a fixed quantity of 1.
                            foreach (DataRow dr in ltdetail)
                            {
                                XmlNode itemHead = doc.CreateElement("PDAT");
                                xnheader.AppendChild(itemHead);

                                this.AppendNode(doc, itemHead, "CODE", dr["ItemNCode"].ToString().TrimEnd());
                                this.AppendNode(doc, itemHead, "DESC", dr["ItemNCodeName"].ToString().TrimEnd());
                                this.AppendNode(doc, itemHead, "DICL", dr["ItemNCodeName"].ToString().TrimEnd());
                                this.AppendNode(doc, itemHead, "DOCL", dr["ItemNCodeName"].ToString().TrimEnd());
                                this.AppendNode(doc, itemHead, "BQTY", "1");

                            }

                            // BODY gets one BAR per detail row, in the same order as the HEAD
                            // entries.
                            XmlNode xnprintlist = doc.CreateElement("BODY");
                            xeroot.AppendChild(xnprintlist);
                            foreach (DataRow drDetail in ltdetail)
                            {
                                string strItemCode = drDetail["ItemNCode"].ToString().TrimEnd();
                                string strItemName = drDetail["ItemNCodeName"].ToString().TrimEnd();
                                // Width tolerates bad input (0 on parse failure), but
                                // Convert.ToDecimal on the next lines throws for DBNull or
                                // non-numeric length values, which aborts the whole table.
                                decimal meterialWidth; decimal.TryParse(drDetail["MeterialWidth"].ToString(), out meterialWidth);//单元条宽度
                                decimal len; len = Convert.ToDecimal(drDetail["ItemAttrib1"]);
                                // The "0" format rounds to a whole number, e.g. 1234.6 becomes
                                // "1235".
                                string strItemLength = len.ToString("0");
                                decimal leftLength; leftLength = Convert.ToDecimal(drDetail["MeterialLeftLength"]);
                                string strItemLeftLength = leftLength.ToString("0");

                                XmlNode itemResult = doc.CreateElement("BAR");
                                xnprintlist.AppendChild(itemResult);

                                this.AppendNode(doc, itemResult, "BRAN", "AlteFen");
                                this.AppendNode(doc, itemResult, "SYST", "AlteFen");
                                this.AppendNode(doc, itemResult, "CODE", strItemCode);
                                this.AppendNode(doc, itemResult, "DESC", strItemName);
                                this.AppendNode(doc, itemResult, "DICL", strItemName);
                                this.AppendNode(doc, itemResult, "DOCL", strItemName);
                                this.AppendNode(doc, itemResult, "LEN", strItemLength);
                                this.AppendNode(doc, itemResult, "POS", "0");
                                this.AppendNode(doc, itemResult, "LENR", strItemLeftLength);
                                // Width is written with no format string, so a value such as 60.00
                                // keeps its trailing zeros.
                                this.AppendNode(doc, itemResult, "H", meterialWidth.ToString());
                                this.AppendNode(doc, itemResult, "MLT", "1");



                                t_BigID PutMeterialDetailID = new t_BigID(drDetail["PutMeterialDetailID"]);
                                // Bill type 0 takes cut entries from the production serial rows
                                // and their ProduceInfo text; any other bill type takes them from
                                // the put-item rows and their DoorIncisionValue.
                                if (putMeterialBillType == 0)
                                {
                                    using (DataTable dtProduce = mDeviceInterface.ProduceSN_GetByID(args, PutMeterialDetailID))
                                    {
                                        DataView dv = new DataView(dtProduce);
                                        dv.Sort = "ProduceIndex asc";
                                        foreach (DataRowView dvrow in dv)
                                        {
                                            string strProduceInfo = dvrow["ProduceInfo"].ToString().TrimEnd();
                                            string plen, langle, rangle, DoorIncisionValue, IL;
                                            // Only the "P:" segment matters here; the same parsed
                                            // length fills both IL and OL below.
                                            GetProIndex(strProduceInfo, out plen, out langle, out rangle, out DoorIncisionValue, out IL);

                                            XmlNode cutItem = doc.CreateElement("CUT");
                                            itemResult.AppendChild(cutItem);

                                            // Angles are written as parsed, without the GetAngle
                                            // mapping used for send type 0.
                                            this.AppendNode(doc, cutItem, "ANGL", langle);
                                            this.AppendNode(doc, cutItem, "ANGR", rangle);
                                            this.AppendNode(doc, cutItem, "IL", IL);
                                            this.AppendNode(doc, cutItem, "OL", plen);
                                            this.AppendNode(doc, cutItem, "BCOD", dvrow["ProduceSNCode"].ToString().TrimEnd());
                                            this.AppendNode(doc, cutItem, "CSNA", "标准");
                                            this.AppendNode(doc, cutItem, "CSNU", "0");
                                            this.AppendNode(doc, cutItem, "TINA", "Norvik");
                                            this.AppendNode(doc, cutItem, "DESC", strItemName);
                                            this.AppendNode(doc, cutItem, "CID", strItemName);
                                            this.AppendNode(doc, cutItem, "STAT", "0");

                                            // Every CUT carries ten LBL entries in fixed order:
                                            // item code, item name, two constant labels, then six
                                            // empty ones.
                                            this.AppendNode(doc, cutItem, "LBL", strItemCode);
                                            this.AppendNode(doc, cutItem, "LBL", strItemName);
                                            this.AppendNode(doc, cutItem, "LBL", "NORVIK");
                                            this.AppendNode(doc, cutItem, "LBL", "NORVIK");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");

                                        }
                                    }
                                }
                                else
                                {
                                    using (DataTable dtProducePutItem = mDeviceInterface.ProducePutItem_GetByID(args, PutMeterialDetailID))
                                    {
                                        DataView dv = new DataView(dtProducePutItem);
                                        dv.Sort = "ProduceIndex asc";
                                        foreach (DataRowView dvrow in dv)
                                        {
                                            // DoorIncisionValue gives the angles: "45-90" yields
                                            // left 45 and right 90, a single "45" yields 45 for
                                            // both, and three parts such as "1-2-3" leave both 0.
                                            // A leading minus also counts as a separator, so "-45"
                                            // splits into "" and "45" and gives left 0, right 45.
                                            string siDoorIncisionValue = dvrow["DoorIncisionValue"].ToString().TrimEnd();
                                            string itemAttrib1 = dvrow["ItemAttrib1"].ToString().TrimEnd();

                                            // IL and OL both take ItemAttrib1 text unchanged,
                                            // without the rounding used for LEN.
                                            string strIndex = itemAttrib1;
                                            string strLen = itemAttrib1;

                                            int langle = 0;
                                            int rangle = 0;

                                            if (siDoorIncisionValue.Contains("-"))
                                            {
                                                string[] siDoorIncisionValues = siDoorIncisionValue.Split('-');
                                                if (siDoorIncisionValues.Length == 2)
                                                {
                                                    decimal dec1 = 0; decimal dec2 = 0;
                                                    decimal.TryParse(siDoorIncisionValues[0], out dec1);
                                                    decimal.TryParse(siDoorIncisionValues[1], out dec2);
                                                    langle = (int)dec1;
                                                    // The casts truncate toward zero, so "44.9" becomes
                                                    // 44 and is written "44".
                                                    rangle = (int)dec2;
                                                }
                                            }
                                            else
                                            {
                                                decimal dec1 = 0;
                                                decimal.TryParse(siDoorIncisionValue, out dec1);
                                                langle = rangle = (int)dec1;
                                            }

                                            string slangle = langle.ToString();
                                            string srangle = rangle.ToString();

                                            XmlNode cutItem = doc.CreateElement("CUT");
                                            itemResult.AppendChild(cutItem);

                                            this.AppendNode(doc, cutItem, "ANGL", slangle);
                                            this.AppendNode(doc, cutItem, "ANGR", srangle);
                                            this.AppendNode(doc, cutItem, "IL", strLen);
                                            this.AppendNode(doc, cutItem, "OL", strIndex);
                                            // Put-item rows have no barcode, so BCOD is left empty
                                            // on this path.
                                            this.AppendNode(doc, cutItem, "BCOD", "");
                                            this.AppendNode(doc, cutItem, "CSNA", "标准");
                                            this.AppendNode(doc, cutItem, "CSNU", "0");
                                            this.AppendNode(doc, cutItem, "TINA", "Norvik");
                                            this.AppendNode(doc, cutItem, "DESC", strItemName);
                                            this.AppendNode(doc, cutItem, "CID", strItemName);
                                            this.AppendNode(doc, cutItem, "STAT", "0");

                                            this.AppendNode(doc, cutItem, "LBL", strItemCode);
                                            this.AppendNode(doc, cutItem, "LBL", strItemName);
                                            this.AppendNode(doc, cutItem, "LBL", "NORVIK");
                                            this.AppendNode(doc, cutItem, "LBL", "NORVIK");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                            this.AppendNode(doc, cutItem, "LBL", "");
                                        }
                                    }
                                }
                            }
                            // One row per group is added after all its BAR and CUT nodes, named by
                            // the group key.
                            dt.Rows.Add(kvp.Key, doc.InnerXml);
                        }
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// Creates an element with no namespace, sets its text (InnerText escapes markup
        /// characters) and appends it last, so repeated calls with the same name, as with LBL,
        /// produce sibling elements in call order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendNode(XmlDocument doc, XmlNode parentNode, string NodeName, string Value)
        {
            XmlNode newnode = null;

            newnode = (XmlNode)doc.CreateNode(XmlNodeType.Element, NodeName, null);
            newnode.InnerText = Value;
            parentNode.AppendChild(newnode);
        }
        /// <summary>
        /// A value that parses to 0 (including non-numeric text), a value of 180, or any non-zero
        /// cut type returns the input text unchanged. Otherwise, angles above 0 and below 90 get 90
        /// added ("45.0" gives "135.0"), angles between -90 and 0 lose their sign ("-30.0" gives
        /// "30.0"), and everything else, e.g. 90 or -120, is only reformatted as "0.0".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetAngle(string Angle, int deviceCutType)
        {
            decimal dlAngle = 0;

            decimal.TryParse(Angle, out dlAngle);
            if (dlAngle == 0 || dlAngle == 180 || deviceCutType != 0)
            {
                return Angle;
            }
            if (dlAngle > 0 && dlAngle < 90)
            {
                dlAngle = dlAngle + 90;
            }
            if (dlAngle < 0 && dlAngle > -90)
            {
                dlAngle = Math.Abs(dlAngle);
            }
            return dlAngle.ToString("0.0");
        }
        /// <summary>
        /// ProduceInfo is a ';'-separated list, and only the first segment starting "P:" is read,
        /// as left angle, right angle and length, needing at least four comma parts. For example
        /// "P:45,-30,1200.5,x;K:..." gives length "1200.5", left "45.0" and right "-30.0". A
        /// missing or too-short P segment leaves all three at "0.0", and strOL and strIL always
        /// equal the length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetProIndex(string strIndex, out string plen, out string langle, out string rangle, out string strOL, out string strIL)
        {
            decimal dlangle = 0;
            decimal drangle = 0;
            decimal dlen = 0;
            string[] aIndex = strIndex.Split(';');
            for (int i = 0; i < aIndex.Length; i++)
            {
                string emd = aIndex[i];
                if (emd.StartsWith("P:"))
                {
                    string[] avalue = emd.Replace("P:", "").Split(',');
                    if (avalue.Length > 3)
                    {
                        decimal.TryParse(avalue[0], out dlangle);
                        decimal.TryParse(avalue[1], out drangle);
                        decimal.TryParse(avalue[2], out dlen);
                    }
                    // The loop stops at the first "P:" segment even when it has too few parts, so
                    // a later valid one is never used.
                    break;
                }
            }
            plen = strOL = strIL = dlen.ToString("0.0");
            langle = dlangle.ToString("0.0");
            rangle = drangle.ToString("0.0");
        }

        /// <summary>
        /// 按条码查询工序
        /// </summary>
        /// <param name="args"></param>
        /// <param name="RequestXML"></param>
        /// <param name="ReturnXML"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TSGetProcedureInfoFromServer(DALExecuteArgs args, t_nDesc RequestXML, out t_nLongDesc ReturnXML)
        {
            // Expects <ProcedureInfo><TSSNCode>code</TSSNCode></ProcedureInfo>; a missing element
            // throws, and a blank request returns the default with no reply.
            ReturnXML = default(t_nLongDesc);

            string TSSNCode = "";
            if (RequestXML.Value.TrimEnd() != "")
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(RequestXML.Value);

                XmlNode TSOptXML = xmlDoc.SelectSingleNode("ProcedureInfo");

                if (TSOptXML == null)
                {
                    throw new Exception("导入XML格式不正确！");

                }

                XmlNode xnTSSNCode = TSOptXML.SelectSingleNode("TSSNCode");
                if (xnTSSNCode == null)
                {
                    throw new Exception("导入XML格式不正确！");
                }

                // Only trailing whitespace is removed; the code then goes through
                // ClientGetProcedureInfoFromServer to the barcode lookup.
                TSSNCode = xnTSSNCode.InnerText.TrimEnd();
                this.ClientGetProcedureInfoFromServer(args, new t_nDesc(TSSNCode), out ReturnXML);

            }
        }

        /// <summary>
        /// 按条码查询工序
        /// </summary>
        /// <param name="args"></param>
        /// <param name="TSSNCode">条码</param>
        /// <param name="ReturnXML"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetProcedureInfoBySNCode(DALExecuteArgs args, t_nDesc TSSNCode, out t_nLongDesc ReturnXML)
        {
            // Builds a ReturnInfo reply whose Header holds ErrorFlag and ReturnMessage, plus a
            // TSProductMeterial section when the barcode exists. iErrorStep records how far the
            // build got, so a failure message names the last step reached.
            ReturnXML = default(t_nLongDesc);
            int iErrorStep = 0;
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration dec1 = doc.CreateXmlDeclaration("1.0", "gb2312", null);

                XmlElement xeroot = doc.CreateElement("ReturnInfo");
                doc.AppendChild(xeroot);
                XmlElement xeheader = doc.CreateElement("Header");
                xeroot.AppendChild(xeheader);
                iErrorStep = 1;

                // An empty barcode skips every query and replies with ErrorFlag 1 and no material
                // section.
                if (TSSNCode.Value != "")
                {
                    DataTable dtResult = null;
                    try
                    {
                        // Only the first matching serial row is used for the reply.
                        dtResult = mDeviceInterface.ProduceSN_Get(args, TSSNCode);
                        if (dtResult.Rows.Count > 0)
                        {
                            DataRow drresult = dtResult.Rows[0];
                            string ProduceInfo = drresult["ProduceInfo"].ToString().TrimEnd();
                            string productname = drresult["ItemNCodeName"].ToString().TrimEnd();
                            string productcode = drresult["ItemNCode"].ToString().TrimEnd();
                            string TaskName = drresult["ProductionTaskName"].ToString().TrimEnd();
                            List<KeyValue> ltstrIndex = new List<KeyValue>();
                            // GetProduceInfo reads the "M:" and "K:" segments of the same
                            // ProduceInfo text; "P:" is read separately below for the length.
                            GetProduceInfo(ProduceInfo, out ltstrIndex);
                            iErrorStep = 2;

                            // An empty operation list sets ErrorFlag 1, but the material section
                            // is still built, so the reply carries both the error and the barcode
                            // data.
                            if (ltstrIndex.Count == 0)
                            {
                                XmlElement xeerrorflag = doc.CreateElement("ErrorFlag");
                                xeerrorflag.InnerText = "1";
                                xeheader.AppendChild(xeerrorflag);
                                XmlElement xemessage = doc.CreateElement("ReturnMessage");
                                xemessage.InnerText = "没有查询到加工信息";
                                xeheader.AppendChild(xemessage);
                            }
                            else
                            {
                                XmlElement xeerrorflag = doc.CreateElement("ErrorFlag");
                                xeerrorflag.InnerText = "0";
                                xeheader.AppendChild(xeerrorflag);
                                XmlElement xemessage = doc.CreateElement("ReturnMessage");
                                xemessage.InnerText = "成功";
                                xeheader.AppendChild(xemessage);
                            }


                            XmlElement xeparent = doc.CreateElement("TSProductMeterial");
                            xeroot.AppendChild(xeparent);

                            string splen, splangle, sprangle, sol, sil;
                            // Of the parsed values only the length is used, for TSLength.
                            GetProIndex(ProduceInfo, out splen, out splangle, out sprangle, out sol, out sil);
                            iErrorStep = 3;

                            var xemeterialinfo = doc.CreateElement("TSMeterialInfo");
                            xeparent.AppendChild(xemeterialinfo);
                            XmlNode xnsncode = doc.CreateElement("TSSNCode");
                            xnsncode.InnerText = TSSNCode.Value;
                            xemeterialinfo.AppendChild(xnsncode);
                            XmlNode xnmcode = doc.CreateElement("TSMCode");
                            xnmcode.InnerText = productcode;
                            xemeterialinfo.AppendChild(xnmcode);
                            XmlNode xnmname = doc.CreateElement("TSMName");
                            xnmname.InnerText = productname;
                            xemeterialinfo.AppendChild(xnmname);

                            XmlNode xnlen = doc.CreateElement("TSLength");
                            xnlen.InnerText = splen;
                            xemeterialinfo.AppendChild(xnlen);

                            XmlNode xnordercode = doc.CreateElement("TSOrderID");
                            xnordercode.InnerText = TaskName;
                            xemeterialinfo.AppendChild(xnordercode);

                            var xnproinfos = doc.CreateElement("TSProduceInfos");
                            xeparent.AppendChild(xnproinfos);
                            iErrorStep = 4;

                            foreach (KeyValue kv in ltstrIndex)
                            {
                                // Entries without a positive detail ID and operation type are
                                // skipped, as are those whose code lookup returns no row or a
                                // blank code, so ErrorFlag 0 can come with an empty
                                // TSProduceInfos.
                                if (kv.PutMeterialDetailID > 0 && kv.ProduceTypeId > 0)
                                {
                                    using (DataTable dtincode = mDeviceInterface.ProduceCode_Get(args, new t_BigID(kv.PutMeterialDetailID), new t_ID(kv.ProduceTypeId), new t_Status((object)kv.AutoProduceOptionType)))
                                    {
                                        if (dtincode.Rows.Count > 0)
                                        {
                                            String proCode2 = dtincode.Rows[0]["ProduceCode"].ToString().TrimEnd();
                                            if (proCode2 != "")
                                            {
                                                var xnproinfo = doc.CreateElement("TSProduceInfo");
                                                xnproinfos.AppendChild(xnproinfo);
                                                iErrorStep = 5;

                                                var xnindex = doc.CreateElement("TSProIndex");
                                                xnindex.InnerText = kv.KIndex.ToString();
                                                xnproinfo.AppendChild(xnindex);
                                                iErrorStep = 6;

                                                var xndesc = doc.CreateElement("TSProDesc");
                                                xndesc.InnerText = kv.ProduceTypeName.TrimEnd();
                                                xnproinfo.AppendChild(xndesc);
                                                iErrorStep = 7;

                                                var xnX = doc.CreateElement("TSX");
                                                // The position is written with one decimal, e.g.
                                                // 12.25 becomes "12.3" (decimal formatting rounds
                                                // half away from zero).
                                                xnX.InnerText = kv.X.ToString("0.0").TrimEnd();
                                                xnproinfo.AppendChild(xnX);
                                                iErrorStep = 8;

                                                var xnproordercode = doc.CreateElement("TSOrderCode");
                                                xnproordercode.InnerText = proCode2;
                                                xnproinfo.AppendChild(xnproordercode);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Header
                            XmlElement xeErrorFlag = doc.CreateElement("ErrorFlag");
                            // Barcode not found: error flag 1 and a message naming the code, with
                            // no material section.
                            xeErrorFlag.InnerText = "1";
                            xeheader.AppendChild(xeErrorFlag);
                            XmlElement xeReturnMessage = doc.CreateElement("ReturnMessage");
                            xeReturnMessage.InnerText = "条码【" + TSSNCode.Value + "】不存在";
                            xeheader.AppendChild(xeReturnMessage);
                        }
                    }
                    finally
                    {
                        // Releases the lookup table whether the build succeeded or threw.
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                    }
                }
                else
                {
                    XmlElement xeErrorFlag = doc.CreateElement("ErrorFlag");
                    xeErrorFlag.InnerText = "1";
                    xeheader.AppendChild(xeErrorFlag);
                    XmlElement xeReturnMessage = doc.CreateElement("ReturnMessage");
                    xeReturnMessage.InnerText = "条码不能为空！";
                    xeheader.AppendChild(xeReturnMessage);
                }

                // The declaration is put ahead of the root only at the end, after every branch has
                // filled the header.
                doc.InsertBefore(dec1, doc.DocumentElement);

                ReturnXML.Value = doc.InnerXml;
            }
            catch (Exception ex)
            {
                // Only the message and step number are kept; the original exception is not
                // attached, so its type and stack are lost to the caller.
                throw new Exception(ex.Message + " 错误位置:" + iErrorStep.ToString());
            }
        }
        /// <summary>
        /// Walks the segments in order, and each "M:" segment sets the operation type from its
        /// fourth field for the "K:" segments after it, until the next "M:". For example
        /// "M:a,b,c,7;K:1,x,12.5,900,2,Drill" gives one entry with type 7, index 1, X 12.5, detail
        /// 900, option 2, name "Drill". A K before any M gets type 0, and the caller later skips
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetProduceInfo(string strIndex, out List<KeyValue> ltReturn)
        {
            ltReturn = new List<KeyValue>();
            int ProduceTypeId = 0;
            string[] aIndex = strIndex.Split(';');
            for (int i = 0; i < aIndex.Length; i++)
            {
                string emd = aIndex[i];
                if (emd.StartsWith("M:"))
                {
                    string[] avalue1 = emd.Replace("M:", "").Split(',');
                    if (avalue1.Length >= 4)
                    {
                        // Convert.ToInt32 throws on non-numeric, non-empty text, unlike the
                        // TryParse calls for K fields, which fall back to 0.
                        ProduceTypeId = avalue1[3] == "" ? 0 : Convert.ToInt32(avalue1[3]);
                    }
                }
                else if (emd.StartsWith("K:"))
                {
                    string[] avalue = emd.Replace("K:", "").Split(',');
                    // K segments need at least six fields; the second field is not read, and
                    // shorter segments are dropped silently.
                    if (avalue.Length >= 6)
                    {
                        int KIndex;
                        decimal LocationX;
                        long PutMeterialDetailID;
                        int AutoProduceOptionType;
                        int.TryParse(avalue[0], out KIndex);
                        decimal.TryParse(avalue[2], out LocationX);
                        long.TryParse(avalue[3], out PutMeterialDetailID);
                        int.TryParse(avalue[4], out AutoProduceOptionType);
                        string ProduceTypeName = avalue[5];
                        KeyValue kv1 = new KeyValue(ProduceTypeId, KIndex, LocationX, PutMeterialDetailID, AutoProduceOptionType, ProduceTypeName);
                        ltReturn.Add(kv1);
                    }
                }
            }
        }

        /// <summary>
        /// TSSendProcedureInfoToServer 上报接口---工序小贴纸
        /// </summary>
        /// <param name="RequestXML"></param>
        /// <param name="ReturnXML"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TSSendProcedureInfoToServer(DALExecuteArgs args, t_nDesc RequestXML, out t_nLongDesc ReturnXML)
        {
            // Expects
            // <ProcedureInfo><ProcedureResult><ProcedureStatus>n</ProcedureStatus></ProcedureResult><MeterialInfo><TSSNCode>code</TSSNCode></MeterialInfo></ProcedureInfo>.
            // A missing status or one that fails to parse counts as 0, and a missing barcode
            // element leaves the code empty, which then looks up an empty barcode.
            ReturnXML = default(t_nLongDesc);
            if (RequestXML.Value.TrimEnd() == "")
            {
                return;
            }

            string TSSNCode = "";
            int ProcedureStatus = 0;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(RequestXML.Value);

            XmlNode OptXML = xmlDoc.SelectSingleNode("ProcedureInfo");
            if (OptXML == null)
            {
                throw new Exception("导入XML格式不正确！");
            }

            XmlNode xnprocedure = OptXML.SelectSingleNode("ProcedureResult");
            if (xnprocedure == null)
            {
                throw new Exception("导入XML格式不正确！");
            }

            XmlNode xnstatus = xnprocedure.SelectSingleNode("ProcedureStatus");
            if (xnstatus != null)
            {
                int.TryParse(xnstatus.InnerText.ToString(), out ProcedureStatus);
            }

            XmlNode xnmeterial = OptXML.SelectSingleNode("MeterialInfo");
            if (xnmeterial == null)
            {
                throw new Exception("导入XML格式不正确！");
            }

            XmlNode xntsscode = xnmeterial.SelectSingleNode("TSSNCode");
            if (xntsscode != null)
            {
                TSSNCode = xntsscode.InnerText;
            }

            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "gb2312", null);

            XmlElement xeroot = doc.CreateElement("ReturnInfo");
            doc.AppendChild(xeroot);
            //Header
            XmlElement xeheader = doc.CreateElement("Header");
            xeroot.AppendChild(xeheader);

            string TaskName = "";
            // The lookup runs before the try, so its own failure propagates directly; the finally
            // disposes the table only once it has been returned.
            DataTable dt = mDeviceInterface.ProduceSN_Get(args, new t_nDesc(TSSNCode));
            try
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    TaskName = (string)dr["ProductionTaskName"].ToString().TrimEnd();//反馈给机床的工序码是项目信息
                    // The status is written only when the barcode exists, as a t_Bool built from
                    // the parsed integer.
                    mDeviceInterface.UpdateProduceStatus(args, new t_nDesc(TSSNCode), new t_Bool((object)ProcedureStatus));

                    XmlElement xeerrorflag = doc.CreateElement("ErrorFlag");
                    xeerrorflag.InnerText = "0";
                    xeheader.AppendChild(xeerrorflag);
                    XmlElement xemessage = doc.CreateElement("ReturnMessage");
                    xemessage.InnerText = "成功";
                    xeheader.AppendChild(xemessage);
                }
                else
                {
                    XmlElement xeerrorflag1 = doc.CreateElement("ErrorFlag");
                    xeerrorflag1.InnerText = "1";
                    xeheader.AppendChild(xeerrorflag1);
                    XmlElement xemessage1 = doc.CreateElement("ReturnMessage");
                    xemessage1.InnerText = "该条码不存在";
                    xeheader.AppendChild(xemessage1);
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }

            //Material
            XmlElement xematerial = doc.CreateElement("MeterialInfo");
            xeroot.AppendChild(xematerial);
            XmlElement xename = doc.CreateElement("TSOptOrderID");
            xename.InnerText = TaskName;
            xematerial.AppendChild(xename);
            XmlElement xesncode = doc.CreateElement("TSSNCode");
            xesncode.InnerText = TSSNCode;
            xematerial.AppendChild(xesncode);

            doc.InsertBefore(dec, doc.DocumentElement);

            ReturnXML.Value = doc.InnerXml;
        }

        /// <summary>
        /// 切割机-上报切割状态
        /// </summary>
        /// <param name="RequestXML"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TSSendCutInfoToServer(DALExecuteArgs args, t_nDesc RequestXML, out t_nLongDesc ReturnXML)
        {
            // Same flow as the procedure report, but it also reads CutFinishQty and records both
            // status and quantity through UpdateCuttedStatus; a blank request returns no reply.
            ReturnXML = default(t_nLongDesc);
            if (RequestXML.Value.TrimEnd() == "")
            {
                return;
            }

            #region 获取XML

            string TSSNCode = "";
            int CutStatus = 0;
            // Stays 0 when CutFinishQty is missing or fails to parse, and that 0 is still passed
            // to the update.
            int iCutQty = 0; //裁剪数量

            XmlDocument xmlRequestDoc = new XmlDocument();
            xmlRequestDoc.XmlResolver = null;
            xmlRequestDoc.LoadXml(RequestXML.Value);

            XmlNode xnRequest_CutInfo = xmlRequestDoc.SelectSingleNode("CutInfo");
            if (xnRequest_CutInfo == null)
            {
                throw new Exception("导入XML格式不正确！");
            }

            XmlNode xnCutResult = xnRequest_CutInfo.SelectSingleNode("CutResult");
            if (xnCutResult == null)
            {
                throw new Exception("导入XML格式不正确！");
            }
            XmlNode xnCutStatus = xnCutResult.SelectSingleNode("CutStatus");
            if (xnCutStatus != null)
            {
                int.TryParse(xnCutStatus.InnerText.ToString(), out CutStatus);
            }
            XmlNode xnCutFinishQty = xnCutResult.SelectSingleNode("CutFinishQty");
            if (xnCutFinishQty != null)
            {
                int.TryParse(xnCutFinishQty.InnerText.ToString(), out iCutQty);
            }

            XmlNode xnMeterialInfo = xnRequest_CutInfo.SelectSingleNode("MeterialInfo");
            if (xnMeterialInfo == null)
            {
                throw new Exception("导入XML格式不正确！");
            }
            XmlNode xnSNCode = xnMeterialInfo.SelectSingleNode("TSSNCode");
            if (xnSNCode != null)
            {
                TSSNCode = xnSNCode.InnerText;
            }
            #endregion

            #region 返回头尾

            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "gb2312", null);

            XmlElement xeroot = doc.CreateElement("ReturnInfo");
            doc.AppendChild(xeroot);
            //Header
            XmlElement xeheader = doc.CreateElement("Header");
            xeroot.AppendChild(xeheader);

            #endregion

            string TaskName = "";
            string strptid = "";
            // Declared outside the try so the finally can dispose it; it stays null if
            // ProduceSN_Get throws.
            DataTable dtResult = null;

            try
            {
                t_nDesc t_nDescTSSNCode = new t_nDesc(TSSNCode);
                dtResult = mDeviceInterface.ProduceSN_Get(args, t_nDescTSSNCode);

                if (dtResult.Rows.Count > 0)
                {
                    DataRow drProduce = dtResult.Rows[0];
                    TaskName = (string)drProduce["ProductionTaskName"].ToString().TrimEnd();
                    strptid = drProduce["PutMeterialDetailProduceID"].ToString();

                    // The update is written only when the barcode exists; an unknown code gets
                    // ErrorFlag 1 and changes nothing.
                    mDeviceInterface.UpdateCuttedStatus(args, new t_nDesc(TSSNCode), new t_Bool((object)CutStatus), new t_ID(iCutQty));

                    XmlElement xeerrorflag = doc.CreateElement("ErrorFlag");
                    xeerrorflag.InnerText = "0";
                    xeheader.AppendChild(xeerrorflag);
                    XmlElement xemessage = doc.CreateElement("ReturnMessage");
                    xemessage.InnerText = "成功";
                    xeheader.AppendChild(xemessage);
                }
                else
                {
                    XmlElement xeerrorflag1 = doc.CreateElement("ErrorFlag");
                    xeerrorflag1.InnerText = "1";
                    xeheader.AppendChild(xeerrorflag1);
                    XmlElement xemessage1 = doc.CreateElement("ReturnMessage");
                    xemessage1.InnerText = "该条码不存在";
                    xeheader.AppendChild(xemessage1);
                }
            }
            finally
            {
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }

            //MeterialInfo
            XmlElement xematerial = doc.CreateElement("MeterialInfo");
            xeroot.AppendChild(xematerial);
            XmlElement xeordername = doc.CreateElement("TSOptOrderID");
            xeordername.InnerText = TaskName;
            xematerial.AppendChild(xeordername);
            XmlElement xeptid = doc.CreateElement("TSPutItemID");
            // TSPutItemID echoes the serial row's PutMeterialDetailProduceID, the same ID sent as
            // TSPutItemID in the cut list, and is empty when the barcode is not found.
            xeptid.InnerText = strptid;
            xematerial.AppendChild(xeptid);
            XmlElement xesncode = doc.CreateElement("TSSNCode");
            xesncode.InnerText = TSSNCode;
            xematerial.AppendChild(xesncode);

            doc.InsertBefore(dec, doc.DocumentElement);

            ReturnXML.Value = doc.InnerXml;
        }

        /// <summary>
        /// 设备接口--按单号获取切割份数
        /// </summary>
        /// <param name="PutMeterialHeaderNoStr"></param>
        /// <param name="WPDeviceFactory">发送类型</param>
        /// <param name="PutMeterialBillType"></param>
        /// <param name="DTReturnXML"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClientGetCutInfoFromServer(DALExecuteArgs args, t_nDesc PutMeterialHeaderNoStr, t_Status WPDeviceFactory, t_Status PutMeterialBillType, out t_Table DTReturnXML)
        {
            // Parses a comma-separated list of header IDs, dropping duplicates but keeping
            // first-seen order; a part that fails to parse becomes 0 and is kept once. For example
            // "12,abc,12, 7" gives 12, 0 and 7, since long.TryParse accepts surrounding spaces.
            List<long> ltOptimizeIDs = new List<long>();
            string[] strs = PutMeterialHeaderNoStr.Value.Split(',');
            int i = 0;
            for (; i < strs.Length; i++)
            {
                long opt;
                long.TryParse(strs[i], out opt);

                if (!ltOptimizeIDs.Contains(opt))
                {
                    ltOptimizeIDs.Add(opt);
                }
            }
            // This runs before PutMeterialBillType.Value.Value is read on the next line.
            PutMeterialBillType.IsNullToZero();
            // Cut type 0 is fixed, so angle mapping applies in the TSOptimize output, and
            // WPDeviceFactory picks the send type (0 or 1; any other value returns an empty
            // table).
            this.TSGetCutInfoFromServer(args, ltOptimizeIDs, 0, WPDeviceFactory.Value.Value, PutMeterialBillType.Value.Value, out DTReturnXML);
        }

        /// <summary>
        /// 获取加工信息
        /// </summary>
        /// <param name="TSSNCode"></param>
        /// <param name="ReturnXML"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClientGetProcedureInfoFromServer(DALExecuteArgs args, t_nDesc TSSNCode, out t_nLongDesc ReturnXML)
        {
            // Delegates directly; the barcode lookup and reply building all happen in
            // GetProcedureInfoBySNCode.
            this.GetProcedureInfoBySNCode(args, TSSNCode, out ReturnXML);
        }
        #endregion
    }
}
