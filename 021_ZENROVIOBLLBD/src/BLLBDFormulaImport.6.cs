/*
 * Imports one server material record into the local tables: a code row for class 3 (BDNCode), its
 * item profile row (MMItemBase) and any accessory link rows (BDAccessory). Each of the three
 * methods first returns the id already held in m_dicNCodeItemID for the server NCodeItemID.
 * Otherwise it tries to match an existing local code in a fixed order; a match hands the server
 * rows to ChangeDataRow with that local id. With no match, NCodeHelper yields a new code,
 * UpdateDataRow writes the rows and the accessory links are pointed at the new id. The row filters
 * on fq and fr are reassigned at every step, so each lookup depends on the one before it, and the
 * id and code mappings are recorded in fy and gd.
 */
using System;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.Base;
using System.Data;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.Common;
using System.Collections.Generic;
using ZENROVIO.IBLLSBBase;
using System.Data.Common;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLLABAssist;
using ZENROVIO.Model;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// 物料公式导入
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long ImportMaterialFormulaDoorStruct(DALExecuteArgs e,Dictionary<long, long> m_dicNCodeItemID, Dictionary<string, string> m_dicNCode, DataTable m_dtLocalParts,
           DataView m_dvLocalParts, DataRow m_stRowServerMaterial, DataRow m_stRowServerProfile, DataTable m_tbMMAccessoryLinkR)
        {
            // srcID is the server-side id. It keys the m_dicNCodeItemID cache and fy, becomes
            // OriginalKeyID on new code rows, and selects the link rows whose AccessoryBillID
            // still holds it. A DBNull here makes Convert.ToInt64 throw before anything is
            // changed.
            var srcID = Convert.ToInt64(m_stRowServerMaterial["NCodeItemID"]);

            var NCodeName = m_stRowServerMaterial["NCodeName"].ToString().Trim();
            var NCode = m_stRowServerMaterial["NCode"].ToString().Trim();

            long NCodeItemID = 0;
            string aftNCode = "";


            // A cache hit returns before any row is touched, so none of the remapping below
            // happens for that record.
            if (m_dicNCodeItemID.ContainsKey(srcID))
            {
                return m_dicNCodeItemID[srcID];
            }
            // DBNull and blank values are skipped. Any other value is parsed as Int64 and replaced
            // by gg's entry for it. This variant remaps before matching, so every path past the
            // cache check writes the translated value.
            if (m_stRowServerProfile["UOMGroupID"] != DBNull.Value && m_stRowServerProfile["UOMGroupID"].ToString().Trim() != "")
            {
                m_stRowServerProfile["UOMGroupID"] = gg[Convert.ToInt64(m_stRowServerProfile["UOMGroupID"])];
            }
            if (m_stRowServerProfile["SndUOMID"] != DBNull.Value && m_stRowServerProfile["SndUOMID"].ToString().Trim() != "")
            {
                m_stRowServerProfile["SndUOMID"] = gf[Convert.ToInt64(m_stRowServerProfile["SndUOMID"])];
            }
            //主木料(用到料不在本地)
            if (m_stRowServerProfile["MSItemNCodeID"] != DBNull.Value
               && m_stRowServerProfile["MSItemNCodeID"].ToString().Trim() != ""
               && fy.ContainsKey(Convert.ToInt64(m_stRowServerProfile["MSItemNCodeID"])))
            {
                // The main wood material id is replaced only when fy already has an entry for it;
                // otherwise the server id stays in the row unchanged.
                m_stRowServerProfile["MSItemNCodeID"]
                    = fy[Convert.ToInt64(m_stRowServerProfile["MSItemNCodeID"])];
            }
            //封板料
            if (m_stRowServerProfile["MBItemNCodeID"] != DBNull.Value
                && m_stRowServerProfile["MBItemNCodeID"].ToString().Trim() != ""
                && fy.ContainsKey(Convert.ToInt64(m_stRowServerProfile["MBItemNCodeID"])))
            {
                // The sealing board material id follows the same rule: it is swapped for fy's
                // entry only when one exists.
                m_stRowServerProfile["MBItemNCodeID"]
                    = fy[Convert.ToInt64(m_stRowServerProfile["MBItemNCodeID"])];
            }
            // First lookup: fx is formatted with fv, srcID and an extra " and NCodeClassID = 3"
            // clause. Whether an existing code is reused depends on what this filter leaves in fq.
            fq.RowFilter = string.Format(fx,
                 fv,
                srcID, " and NCodeClassID = 3");
            int nCodeResult;
            bool hasNCode = false;
            if (fq.Count > 0)
            {
                NCodeItemID = Convert.ToInt64(fq[0].Row["NCodeItemID"]);
                // A null ItemType counts as 0. For example, a match on NCodeItemID 120 with a null
                // ItemType filters fr by "NCodeItemID = 120 and ItemType= 0". hasNCode becomes
                // true only when a profile row of that exact type exists for the matched code.
                int m_fileType = m_stRowServerProfile["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(m_stRowServerProfile["ItemType"]);

                fr.RowFilter = string.Format("NCodeItemID = {0} and ItemType= {1}", NCodeItemID, m_fileType);
                hasNCode = fr.Count > 0;
            }

            if (hasNCode)
            {
                // ToTable copies the rows the current filter leaves in fq, so Rows[0] is the same
                // record as fq[0]. Its NCode becomes aftNCode, the local code that gd will map to.
                DataRow olddr = fq.ToTable().Rows[0];
                NCodeItemID = Convert.ToInt64(olddr["NCodeItemID"]);
                aftNCode = olddr["NCode"].ToString().Trim();
                // This column list includes FactoryID and OriginalKeyID. The later name-based
                // match leaves both out and writes them onto the row directly.
                var lstInsertParam = new List<string>() { "NCode", "NCodeName", "FactoryID", "OriginalKeyID", "NCodeItemID" };
                ChangeDataRow(e, m_stRowServerMaterial, "BDNCode", "NCodeItemID", NCodeItemID, lstInsertParam);
                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    // Only link rows that still point at the server id are handled. An empty
                    // result or a null table skips this block.
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");

                    if (drslrt.Length >= 1)
                    {
                        foreach (var row in drslrt)
                        {

                            var AccessoryBillType = Convert.ToInt32(row["AccessoryBillType"]);

                            // The lookup is for a local link with the same bill type on the
                            // matched code. If one exists, ChangeDataRow targets its AccessoryID.
                            // Otherwise the server link row is written through UpdateDataRow, and
                            // its AccessoryBillID is not reassigned first.
                            var dnslrt = fu.Table.Select($"AccessoryBillID = {NCodeItemID} and AccessoryBillType = {AccessoryBillType}");
                            if (dnslrt.Length > 0)
                            {
                                long AccessoryID = Convert.ToInt64(dnslrt[0]["AccessoryID"]);
                                ChangeDataRow(e, row, "BDAccessory", "AccessoryID", AccessoryID, new List<string>() { "AccessoryBillID" });
                            }
                            else
                            {
                                long ret;
                                UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out ret);
                            }
                        }
                    }
                }

                // The profile row is applied against the same matched NCodeItemID and column list
                // as the code row.
                ChangeDataRow(e, m_stRowServerProfile, "MMItemBase", "NCodeItemID", NCodeItemID, lstInsertParam);
                // The ContainsKey check lets a repeated srcID overwrite its entry instead of
                // reaching Add a second time.
                if (fy.ContainsKey(srcID))
                {
                    fy[srcID] = NCodeItemID;
                }
                else
                {
                    fy.Add(srcID, NCodeItemID);
                }
                // gd is keyed by the server NCode with class 3 and maps it to the local code. For
                // example, server "M100" maps to whatever NCode the matched local row holds.
                if (gd.ContainsKey(ToItemCodeKey(NCode, 3L)))
                {
                    gd[ToItemCodeKey(NCode, 3L)] = aftNCode;
                }
                else
                {
                    gd.Add(ToItemCodeKey(NCode, 3L), aftNCode);
                }
                return NCodeItemID;
            }

            // Second lookup: a code row whose NCode and NCodeName both match. Single quotes are
            // doubled for RowFilter syntax, so A'1 becomes 'A''1'. If fq is empty, hasNCode keeps
            // the false left over from the first lookup.
            fq.RowFilter = string.Format("NCode ='{0}' and NCodeName='{1}' and NCodeClassID = 3", NCode.Replace("'", "''"), NCodeName.Replace("'", "''"));
            if (fq.Count > 0)
            {
                NCodeItemID = Convert.ToInt64(fq[0].Row["NCodeItemID"]);
                int m_fileType = m_stRowServerProfile["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(m_stRowServerProfile["ItemType"]);

                fr.RowFilter = string.Format("NCodeItemID = {0} and ItemType= {1}", NCodeItemID, m_fileType);
                hasNCode = fr.Count > 0;
            }
            if (hasNCode)
            {
                DataRow olddr = fq.ToTable().Rows[0];
                NCodeItemID = Convert.ToInt64(olddr["NCodeItemID"]);
                aftNCode = olddr["NCode"].ToString().Trim();
                // The columns are ensured before FactoryID and OriginalKeyID are written, because
                // this path's column list below leaves those two out.
                EnsureNCodeColumns(m_stRowServerMaterial);
                m_stRowServerMaterial["FactoryID"] = fv;
                m_stRowServerMaterial["OriginalKeyID"] = srcID;
                var lstInsertParam = new List<string>() { "NCode", "NCodeName", "NCodeItemID" };
                ChangeDataRow(e, m_stRowServerMaterial, "BDNCode", "NCodeItemID", NCodeItemID, lstInsertParam);

                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");

                    if (drslrt.Length >= 1)
                    {
                        foreach (var row in drslrt)
                        {

                            var AccessoryBillType = Convert.ToInt32(row["AccessoryBillType"]);

                            var dnslrt = fu.Table.Select($"AccessoryBillID = {NCodeItemID} and AccessoryBillType = {AccessoryBillType}");
                            if (dnslrt.Length > 0)
                            {
                                long AccessoryID = Convert.ToInt64(dnslrt[0]["AccessoryID"]);
                                ChangeDataRow(e, row, "BDAccessory", "AccessoryID", AccessoryID, new List<string>() { "AccessoryBillID" });
                            }
                            else
                            {
                                long ret;
                                UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out ret);
                            }
                        }
                    }
                }

                ChangeDataRow(e, m_stRowServerProfile, "MMItemBase", "NCodeItemID", NCodeItemID, lstInsertParam);
                if (fy.ContainsKey(srcID))
                {
                    fy[srcID] = NCodeItemID;
                }
                else
                {
                    fy.Add(srcID, NCodeItemID);
                }
                if (gd.ContainsKey(ToItemCodeKey(NCode, 3L)))
                {
                    gd[ToItemCodeKey(NCode, 3L)] = aftNCode;
                }
                else
                {
                    gd.Add(ToItemCodeKey(NCode, 3L), aftNCode);
                }
                return NCodeItemID;

            }

            // Third lookup, by NCode alone. A hit means the code is already taken locally, so
            // NCodeHelper gets the candidate NCode + "( " + fw + " )". With no hit it gets the
            // plain NCode. In both cases fq still carries this filter when passed.
            fq.RowFilter = string.Format("NCode ='{0}' and NCodeClassID = 3", NCode.Replace("'", "''"));
            if (fq.Count > 0)
            {
                aftNCode = NCodeHelper(fq, m_dicNCode, "NCode", NCode + "( " + fw + " )", "NCodeClassID", "3", out nCodeResult);
            }
            else
            {
                aftNCode = NCodeHelper(fq, m_dicNCode, "NCode", NCode, "NCodeClassID", "3", out nCodeResult);
            }


            //Add by 20190104
            EnsureNCodeColumns(m_stRowServerMaterial);
            // The code row gets the code NCodeHelper produced, fv as FactoryID and the server id
            // as OriginalKeyID. UpdateDataRow then writes it and reports the new key as
            // retNcodeId.
            m_stRowServerMaterial["NCode"] = aftNCode;
            m_stRowServerMaterial["FactoryID"] = fv;
            m_stRowServerMaterial["OriginalKeyID"] = srcID;
            UpdateDataRow(e, m_stRowServerMaterial, "BDNCode", false, "NCodeItemID", out long retNcodeId);
            //加工件包含曲面件信息
            if (m_tbMMAccessoryLinkR != null)
            {
                var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");
                // Select returns an empty array when nothing matches, so no length check is
                // needed. Each link row is re-pointed at the new code id before it is written.
                foreach (var row in drslrt)
                {
                    row["AccessoryBillID"] = retNcodeId;
                    UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out long linkid);
                }
            }
            //Update by 20190104
            m_stRowServerProfile["NCodeItemID"] = retNcodeId;
            m_stRowServerProfile["NCode"] = aftNCode;

            // The profile row was given retNcodeId and aftNCode just above, so the MMItemBase row
            // written here links to the new code.
            UpdateDataRow(e, m_stRowServerProfile, "MMItemBase", false, "NCodeItemID", out long ret1);

            // fy and gd record the BDNCode key and the new code, so later records that refer to
            // this server id or code resolve to them.
            if (fy.ContainsKey(srcID))
            {
                fy[srcID] = retNcodeId;//更新
            }
            else
            {
                fy.Add(srcID, retNcodeId);//添加
            }
            if (gd.ContainsKey(ToItemCodeKey(NCode, 3L)))
            {
                gd[ToItemCodeKey(NCode, 3L)] = aftNCode;//更新
            }
            else
            {
                gd.Add(ToItemCodeKey(NCode, 3L), aftNCode);//添加
            }
            // The value returned is ret1, the key UpdateDataRow reported for the MMItemBase row,
            // not retNcodeId.
            NCodeItemID = ret1;
            //返回结果

            return NCodeItemID;

        }
        /// <summary>
        /// General material variant. It does no main wood or sealing board id remapping, and it
        /// remaps UOMGroupID and SndUOMID separately inside each path. Its second match is by name,
        /// model and ItemType 3 on fr rather than by NCode on fq. It has no parenthesised code
        /// variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long ImportMaterialFormula(DALExecuteArgs e, Dictionary<long, long> m_dicNCodeItemID, Dictionary<string, string> m_dicNCode,  DataTable m_dtLocalParts, DataView m_dvLocalParts, DataRow m_stRowServerMaterial, DataRow m_stRowServerProfile, DataTable m_tbMMAccessoryLinkR)
        {
            var srcID = Convert.ToInt64(m_stRowServerMaterial["NCodeItemID"]);

            var NCodeName = m_stRowServerMaterial["NCodeName"].ToString().Trim();
            var NCode = m_stRowServerMaterial["NCode"].ToString().Trim();
            // ItemModel is read here only for the name-and-model match further down.
            var ItemModel  = m_stRowServerProfile["ItemModel"].ToString().Trim();


            long NCodeItemID = 0;

            string aftNCode = "";
            if (m_dicNCodeItemID.ContainsKey(srcID))
            {
                return m_dicNCodeItemID[srcID];
            }


            // This lookup is the same as the first one in the door structure variant, filtered by
            // fx with fv, srcID and class 3.
            fq.RowFilter = string.Format(fx,
                 fv,
                srcID, " and NCodeClassID = 3");
            int nCodeResult;
            bool hasNCode = false;
            if (fq.Count > 0)
            {
                NCodeItemID = Convert.ToInt64(fq[0].Row["NCodeItemID"]);
                int m_fileType = m_stRowServerProfile["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(m_stRowServerProfile["ItemType"]);

                fr.RowFilter = string.Format("NCodeItemID = {0} and ItemType= {1}", NCodeItemID, m_fileType);
                hasNCode = fr.Count > 0;
            }

            if (hasNCode)
            {
                var lstInsertParam = new List<string>() { "NCode", "NCodeName", "FactoryID", "OriginalKeyID", "NCodeItemID" };
                // The UOM values are remapped only once this path is chosen, so a cache hit or
                // another path leaves them untouched until that path remaps them itself.
                if (m_stRowServerProfile["UOMGroupID"] != DBNull.Value && m_stRowServerProfile["UOMGroupID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["UOMGroupID"] = gg[Convert.ToInt64(m_stRowServerProfile["UOMGroupID"])];
                }
                if (m_stRowServerProfile["SndUOMID"] != DBNull.Value && m_stRowServerProfile["SndUOMID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["SndUOMID"] = gf[Convert.ToInt64(m_stRowServerProfile["SndUOMID"])];
                }

                ChangeDataRow(e, m_stRowServerMaterial, "BDNCode", "NCodeItemID", NCodeItemID, lstInsertParam);
                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");

                    if (drslrt.Length >= 1)
                    {
                        foreach (var row in drslrt)
                        {

                            var AccessoryBillType = Convert.ToInt32(row["AccessoryBillType"]);

                            var dnslrt = fu.Table.Select($"AccessoryBillID = {NCodeItemID} and AccessoryBillType = {AccessoryBillType}");
                            if (dnslrt.Length > 0)
                            {
                                long AccessoryID = Convert.ToInt64(dnslrt[0]["AccessoryID"]);
                                ChangeDataRow(e, row, "BDAccessory", "AccessoryID", AccessoryID, new List<string>() { "AccessoryBillID" });
                            }
                            else
                            {
                                long ret;
                                UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out ret);
                            }
                        }
                    }
                }
                // fr is re-filtered by NCodeItemID alone, ignoring ItemType, to decide between
                // ChangeDataRow on an existing profile row and writing the profile through
                // UpdateDataRow.
                fr.RowFilter = string.Format("NCodeItemID = {0}", NCodeItemID);
                if (fr.Count > 0)
                {
                    ChangeDataRow(e, m_stRowServerProfile, "MMItemBase", "NCodeItemID", NCodeItemID, lstInsertParam);
                }
                else
                {
                    // The profile row is given the matched id and the current aftNCode before it
                    // is written as a row of its own.
                    m_stRowServerProfile["NCodeItemID"] = NCodeItemID;
                    m_stRowServerProfile["NCode"] = aftNCode;

                    long ret;
                    UpdateDataRow(e, m_stRowServerProfile, "MMItemBase", false, "NCodeItemID", out ret);
                }
                // This path returns the matched local id and leaves fy and gd as they were.
                return NCodeItemID;

            }

            // Second lookup, made directly on fr: same NCodeName and ItemModel with ItemType 3,
            // with quotes doubled. fq is not consulted, and the id comes from the first profile
            // row the filter leaves.
            fr.RowFilter = string.Format("NCodeName ='{0}' and ItemModel='{1}' and ItemType = 3", NCodeName.Replace("'", "''"), ItemModel.Replace("'", "''"));
            if (fr.Count > 0)
            {
                NCodeItemID = Convert.ToInt64(fr[0]["NCodeItemID"]);
                //1)木门模块存在物料名称与型号相同 NCodeID已被其他记录占用，处理相当于把2个视为1个
                EnsureNCodeColumns(m_stRowServerMaterial);
                // FactoryID and OriginalKeyID go onto the row directly, since the column list for
                // this path leaves them out.
                m_stRowServerMaterial["FactoryID"] = fv;
                m_stRowServerMaterial["OriginalKeyID"] = srcID;
                if (m_stRowServerProfile["UOMGroupID"] != DBNull.Value && m_stRowServerProfile["UOMGroupID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["UOMGroupID"] = gg[Convert.ToInt64(m_stRowServerProfile["UOMGroupID"])];
                }
                if (m_stRowServerProfile["SndUOMID"] != DBNull.Value && m_stRowServerProfile["SndUOMID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["SndUOMID"] = gf[Convert.ToInt64(m_stRowServerProfile["SndUOMID"])];
                }
                var lstInsertParam = new List<string>() { "NCode", "NCodeName", "NCodeItemID" };
                ChangeDataRow(e, m_stRowServerMaterial, "BDNCode", "NCodeItemID", NCodeItemID, lstInsertParam);
                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");

                    if (drslrt.Length >= 1)
                    {
                        foreach (var row in drslrt)
                        {

                            var AccessoryBillType = Convert.ToInt32(row["AccessoryBillType"]);

                            // Local links are searched under the id found by the name-and-model
                            // match, not under the server id.
                            var dnslrt = fu.Table.Select($"AccessoryBillID = {NCodeItemID} and AccessoryBillType = {AccessoryBillType}");
                            if (dnslrt.Length > 0)
                            {
                                long AccessoryID = Convert.ToInt64(dnslrt[0]["AccessoryID"]);
                                ChangeDataRow(e, row, "BDAccessory", "AccessoryID", AccessoryID, new List<string>() { "AccessoryBillID" });
                            }
                            else
                            {
                                long ret;
                                UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out ret);
                            }
                        }
                    }
                }
                // The filter must be reset, because fr still holds the name-and-model filter. Only
                // the matched id decides which branch handles the profile row.
                fr.RowFilter = string.Format("NCodeItemID = {0}", NCodeItemID);
                if (fr.Count > 0)
                {
                    ChangeDataRow(e, m_stRowServerProfile, "MMItemBase", "NCodeItemID", NCodeItemID, lstInsertParam);
                }
                else
                {
                    m_stRowServerProfile["NCodeItemID"] = NCodeItemID;
                    m_stRowServerProfile["NCode"] = aftNCode;

                    long ret;
                    UpdateDataRow(e, m_stRowServerProfile, "MMItemBase", false, "NCodeItemID", out ret);
                }
                return NCodeItemID;
            }
            // NCodeHelper always gets the plain NCode here, with no suffix variant. fq still
            // carries the filter set at the first lookup when it is passed in.
            aftNCode = NCodeHelper(fq, m_dicNCode, "NCode", NCode, "NCodeClassID", "3", out nCodeResult);

            {
                // From here the order matches the door structure variant: write the code row,
                // re-point the links, then write the profile with the new id and code.
                EnsureNCodeColumns(m_stRowServerMaterial);
                m_stRowServerMaterial["NCode"] = aftNCode;
                m_stRowServerMaterial["FactoryID"] = fv;
                m_stRowServerMaterial["OriginalKeyID"] = srcID;
                UpdateDataRow(e, m_stRowServerMaterial, "BDNCode", false, "NCodeItemID", out long retNcodeId);
                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");
                    foreach (var row in drslrt)
                    {
                        row["AccessoryBillID"] = retNcodeId;
                        UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out long linkid);
                    }
                }
                m_stRowServerProfile["NCodeItemID"] = retNcodeId;
                m_stRowServerProfile["NCode"] = aftNCode;

                // UOM remapping happens after the new id and code are set and before the profile
                // is written, so the stored row carries the translated values.
                if (m_stRowServerProfile["UOMGroupID"] != DBNull.Value && m_stRowServerProfile["UOMGroupID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["UOMGroupID"] = gg[Convert.ToInt64(m_stRowServerProfile["UOMGroupID"])];
                }
                if (m_stRowServerProfile["SndUOMID"] != DBNull.Value && m_stRowServerProfile["SndUOMID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["SndUOMID"] = gf[Convert.ToInt64(m_stRowServerProfile["SndUOMID"])];
                }
                UpdateDataRow(e, m_stRowServerProfile, "MMItemBase", false, "NCodeItemID", out long ret1);
                // Only this new-code path records the server id and code in fy and gd; the two
                // match paths above return without doing so.
                if (fy.ContainsKey(srcID))
                {
                    fy[srcID] = retNcodeId;//更新
                }
                else
                {
                    fy.Add(srcID, retNcodeId);//添加
                }
                if (gd.ContainsKey(ToItemCodeKey(NCode, 3L)))
                {
                    gd[ToItemCodeKey(NCode, 3L)] = aftNCode;//更新
                }
                else
                {
                    gd.Add(ToItemCodeKey(NCode, 3L), aftNCode);//添加
                }
                // As in the door structure variant, the key returned is the one reported for the
                // MMItemBase row.
                NCodeItemID = ret1;
                return NCodeItemID;
            }
        }

        /// <summary>
        /// The CH rule variant uses one combined lookup in place of the tiered matching. After the
        /// cache check it either reuses a matching code or creates a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long ImportMaterialFormulaByCodeNameRuleCH(DALExecuteArgs e, Dictionary<long, long> m_dicNCodeItemID, Dictionary<string, string> m_dicNCode, DataTable m_dtLocalParts, DataView m_dvLocalParts, DataRow m_stRowServerMaterial, DataRow m_stRowServerProfile, DataTable m_tbMMAccessoryLinkR)
        {
            var srcID = Convert.ToInt64(m_stRowServerMaterial["NCodeItemID"]);

            var NCodeName = m_stRowServerMaterial["NCodeName"].ToString().Trim();
            var NCode = m_stRowServerMaterial["NCode"].ToString().Trim();
            var ItemModel = m_stRowServerProfile["ItemModel"].ToString().Trim();


            long NCodeItemID = 0;
            string aftNCode = "";


            if (m_dicNCodeItemID.ContainsKey(srcID))
            {
                return m_dicNCodeItemID[srcID];
            }

            int nCodeResult;
            // This matches either the row imported earlier from this server id or any class 3 code
            // with the same name. For example, fv 5, srcID 77 and the name Oak give "((FactoryID =
            // 5 and OriginalKeyID =77) or NCodeName = 'Oak') and NCodeClassID = 3". With several
            // matches, fq[0] is taken.
            var wheres = string.Format("((FactoryID = {0} and  OriginalKeyID ={1}) or NCodeName = '{2}') and NCodeClassID = {3}",fv,srcID,NCodeName.Replace("'", "''"),3);

            fq.RowFilter = wheres;
            bool hasNCode = false;
            if (fq.Count > 0)
            {
                NCodeItemID = Convert.ToInt64(fq[0].Row["NCodeItemID"]);
                int m_fileType = m_stRowServerProfile["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(m_stRowServerProfile["ItemType"]);

                fr.RowFilter = string.Format("NCodeItemID = {0} and ItemType= {1}", NCodeItemID, m_fileType);
                hasNCode = fr.Count > 0;
            }

            if (hasNCode)
            {
                var lstInsertParam = new List<string>() { "NCode", "NCodeName", "FactoryID", "OriginalKeyID", "NCodeItemID"};
                // UOM values are remapped before either ChangeDataRow call, so both the code row
                // and the profile row go out with translated ids in the profile.
                if (m_stRowServerProfile["UOMGroupID"] != DBNull.Value && m_stRowServerProfile["UOMGroupID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["UOMGroupID"] = gg[Convert.ToInt64(m_stRowServerProfile["UOMGroupID"])];
                }
                if (m_stRowServerProfile["SndUOMID"] != DBNull.Value && m_stRowServerProfile["SndUOMID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["SndUOMID"] = gf[Convert.ToInt64(m_stRowServerProfile["SndUOMID"])];
                }

                ChangeDataRow(e, m_stRowServerMaterial, "BDNCode", "NCodeItemID", NCodeItemID, lstInsertParam);
                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");

                    if (drslrt.Length >= 1)
                    {
                        foreach (var row in drslrt)
                        {

                            var AccessoryBillType = Convert.ToInt32(row["AccessoryBillType"]);

                            // Existing local links are looked up under the matched id and the bill
                            // type of each server link row.
                            var dnslrt = fu.Table.Select($"AccessoryBillID = {NCodeItemID} and AccessoryBillType = {AccessoryBillType}");
                            if (dnslrt.Length > 0)
                            {
                                long AccessoryID = Convert.ToInt64(dnslrt[0]["AccessoryID"]);
                                ChangeDataRow(e, row, "BDAccessory", "AccessoryID", AccessoryID, new List<string>() { "AccessoryBillID" });
                            }
                            else
                            {
                                long ret;
                                UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out ret);
                            }
                        }
                    }
                }
                // After this call, control goes to the final return with the matched id, and fy
                // and gd are left unchanged.
                ChangeDataRow(e, m_stRowServerProfile, "MMItemBase", "NCodeItemID", NCodeItemID, lstInsertParam);
            }
            else
            {
                
                // NCodeHelper receives fq with the combined filter from the lookup above still
                // applied, and it is always given the plain NCode.
                aftNCode = NCodeHelper(fq, m_dicNCode, "NCode", NCode, "NCodeClassID", "3", out nCodeResult);
                

                EnsureNCodeColumns(m_stRowServerMaterial);
                m_stRowServerMaterial["NCode"] = aftNCode;
                m_stRowServerMaterial["FactoryID"] = fv;
                m_stRowServerMaterial["OriginalKeyID"] = srcID;

                // The new code row is written first so that its key, retNcodeId, can be put into
                // the link rows and the profile row.
                UpdateDataRow(e, m_stRowServerMaterial, "BDNCode", false, "NCodeItemID", out long retNcodeId);
                //加工件包含曲面件信息
                if (m_tbMMAccessoryLinkR != null)
                {
                    var drslrt = m_tbMMAccessoryLinkR.Select($"AccessoryBillID = {srcID}");
                    foreach (var row in drslrt)
                    {
                        // Each link row that pointed at the server id is moved to the new code id
                        // before it is written.
                        row["AccessoryBillID"] = retNcodeId;
                        UpdateDataRow(e, row, "BDAccessory", false, "AccessoryID", out long linkid);
                    }
                }

                // The profile row takes the new code id and code before the UOM remap and the
                // MMItemBase write.
                m_stRowServerProfile["NCodeItemID"] = retNcodeId;
                m_stRowServerProfile["NCode"] = aftNCode;

                if (m_stRowServerProfile["UOMGroupID"] != DBNull.Value && m_stRowServerProfile["UOMGroupID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["UOMGroupID"] = gg[Convert.ToInt64(m_stRowServerProfile["UOMGroupID"])];
                }
                if (m_stRowServerProfile["SndUOMID"] != DBNull.Value && m_stRowServerProfile["SndUOMID"].ToString().Trim() != "")
                {
                    m_stRowServerProfile["SndUOMID"] = gf[Convert.ToInt64(m_stRowServerProfile["SndUOMID"])];
                }
                UpdateDataRow(e, m_stRowServerProfile, "MMItemBase", false, "NCodeItemID", out long ret1);

                // The new mappings are recorded only on this path: the server id maps to the
                // BDNCode key, and the server code (class 3) maps to the new code.
                if (fy.ContainsKey(srcID))
                {
                    fy[srcID] = retNcodeId;//更新

                }
                else
                {
                    fy.Add(srcID, retNcodeId);//添加

                }
                if (gd.ContainsKey(ToItemCodeKey(NCode, 3L)))
                {
                    gd[ToItemCodeKey(NCode, 3L)] = aftNCode;//更新
                }
                else
                {
                    gd.Add(ToItemCodeKey(NCode, 3L), aftNCode);//添加
                }
                // The method returns ret1, the key reported for the MMItemBase row, just as the
                // other two variants do on their new-code paths.
                NCodeItemID = ret1;
            }
            return NCodeItemID;

        }
    }
}
