/*
 * Keeps a color project record and its per-item detail rows through two data-access objects
 * created in the constructor. Insert and update take three comma-separated strings (item IDs,
 * color names, show sequences) that are matched up by position. Each of them writes the project
 * row and its detail rows inside one DBHelper.ExecInTrans callback. Update reconciles the stored
 * detail rows against the submitted set by item ID. OnGetSPTypeMethod maps numeric type codes to
 * the names of this class's public methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLPT
{
    public class BLLPTOuterOrderColorConfigProject : BLLObjectBase
    {
        /// <summary>
        /// Data access for the project-level row.
        /// </summary>
        public IDALPTOuterOrderColorConfigProject mPTOuterOrderColorConfigProject;
        /// <summary>
        /// Data access for the detail rows, which are linked to a project by its ID.
        /// </summary>
        public IDALPTOuterOrderColorConfigTaxis mPTOuterOrderColorConfigTaxis;

        public BLLPTOuterOrderColorConfigProject()
        {
            mPTOuterOrderColorConfigProject = (IDALPTOuterOrderColorConfigProject)DataOpeartion.CreatePTOuterOrderColorConfigProject();
            mPTOuterOrderColorConfigTaxis = (IDALPTOuterOrderColorConfigTaxis)DataOpeartion.CreatePTOuterOrderColorConfigTaxis();
        }

        /// <summary>
        /// Codes not listed here return an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spMethod = "";

            switch (iSPType)
            {
                case 2003301:
                    spMethod = "BLLPTOuterOrderColorConfigProject_Insert";
                    break;
                case 2003302:
                    spMethod = "BLLPTOuterOrderColorConfigProject_Update";
                    break;
                case 2003303:
                    spMethod = "BLLPTOuterOrderColorConfigProject_Delete";
                    break;
                case 2003304:
                    spMethod = "BLLPTOuterOrderColorConfigProject_DeleteByLoginName";
                    break;
            }

            return spMethod;
        }

        /// <summary>
        /// ColorNameStr and ShowSeqStr need at least as many comma entries as NCodeItemIDStr, or
        /// indexing throws. For example, "5,7", "Red,Blue" and ",2" insert item 5 as Red with
        /// sequence 0, and item 7 as Blue with sequence 2.
        /// </summary>
        public void BLLPTOuterOrderColorConfigProject_Insert(DALExecuteArgs args
            , t_BigID SessionID, out t_BigID OOCCProjectID, t_nDesc ColorProject, t_BigDesc NCodeItemIDStr, t_BigDesc ColorNameStr, t_BigDesc ShowSeqStr)
        {
            // An out parameter cannot be captured by the lambda below, so the new ID is collected
            // in this local.
            t_BigID ProjectID = new t_BigID();

            OOCCProjectID = new t_BigID();

            // An empty ID string splits into one empty element, and Convert.ToInt64 throws on it
            // inside the transaction.
            var NCodeItemIDArray = NCodeItemIDStr.Value.ToString().Split(',');

            var ColorNameArray = ColorNameStr.Value.ToString().Split(',');

            var ShowSeqArray = ShowSeqStr.Value.ToString().Split(',');

            DBHelper.ExecInTrans(args, (o) =>
            {
                //新增工程色配置数据到项目表
                mPTOuterOrderColorConfigProject.Insert(o, SessionID, out ProjectID, ColorProject);

                for (int i = 0; i < NCodeItemIDArray.Length; i++)
                {
                    t_BigID NCodeItemID = new t_BigID(Convert.ToInt64(NCodeItemIDArray[i]));

                    t_nDesc ColorName = new t_nDesc(ColorNameArray[i]);

                    // A blank sequence becomes 0, but any other non-numeric text throws.
                    t_ID ShowSeq = new t_ID(Convert.ToInt32(ShowSeqArray[i] == "" ? "0" : ShowSeqArray[i]));

                    t_BigID OOCCTaxisID = new t_BigID();

                    //新增外单颜色细分信息
                    mPTOuterOrderColorConfigTaxis.Insert(o, SessionID, out OOCCTaxisID, ProjectID, NCodeItemID, ColorName, ShowSeq);
                }


            });

            // Copies the ID captured inside the transaction back to the caller.
            OOCCProjectID.Value = ProjectID.Value;
        }

        /// <summary>
        /// Takes the same three positional strings as insert, but updates the existing project
        /// OOCCProjectID instead of creating one.
        /// </summary>
        public void BLLPTOuterOrderColorConfigProject_Update(DALExecuteArgs args
            , t_BigID SessionID, t_BigID OOCCProjectID, t_nDesc ColorProject, t_BigDesc NCodeItemIDStr, t_BigDesc ColorNameStr, t_BigDesc ShowSeqStr)
        {
            var NCodeItemIDArray = NCodeItemIDStr.Value.ToString().Split(',');

            var ColorNameArray = ColorNameStr.Value.ToString().Split(',');

            var ShowSeqArray = ShowSeqStr.Value.ToString().Split(',');

            // Keyed by the raw item ID text, with each value holding [color name, show sequence].
            Dictionary<string, string[]> DictOCTaxis = new Dictionary<string, string[]>();

            //组装二位数组
            for (int i = 0; i < NCodeItemIDArray.Length; i++)
            {
                var key = NCodeItemIDArray[i];

                // When an ID appears twice, the later entry overwrites the earlier one: "5,5" with
                // "Red,Blue" keeps only 5 as Blue.
                if (!DictOCTaxis.ContainsKey(key))
                {
                    string[] thevalue = new string[2];
                    thevalue[0] = ColorNameArray[i];
                    thevalue[1] = ShowSeqArray[i];
                    DictOCTaxis.Add(key, thevalue);
                }
                else
                {
                    string[] thevalue = new string[2];
                    thevalue[0] = ColorNameArray[i];
                    thevalue[1] = ShowSeqArray[i];

                    DictOCTaxis[key] = thevalue;
                }
            }

            DBHelper.ExecInTrans(args, o =>
            {
                //更新工程色配置数据到项目表
                mPTOuterOrderColorConfigProject.Update(o, SessionID, OOCCProjectID, ColorProject);

                //先从数据库中找出该id的所有颜色细分数据
                using (DataTable dtColorConfigTaxis = (DataTable)mPTOuterOrderColorConfigTaxis.GetOuterOrderColorConfigTaxis(o, SessionID, OOCCProjectID))
                {
                    foreach (DataRow drColorConfigTaxis in dtColorConfigTaxis.Rows)
                    {
                        // Trailing spaces are trimmed so the stored value can match the submitted
                        // keys.
                        string NCodeItemID = (drColorConfigTaxis["NCodeItemID"].ToString().TrimEnd());

                        t_BigID isOOCCTaxisID = new t_BigID(Convert.ToInt64(drColorConfigTaxis["OOCCTaxisID"]));

                        // A stored row whose item was not submitted is deleted.
                        if (!DictOCTaxis.ContainsKey(NCodeItemID))
                        {
                            mPTOuterOrderColorConfigTaxis.Delete(o, SessionID, isOOCCTaxisID);

                            continue;
                        }


                        t_BigID NCodeItemIDs = new t_BigID(Convert.ToInt64(NCodeItemID));

                        t_nDesc ColorNames = new t_nDesc(DictOCTaxis[NCodeItemID][0]);

                        //兼容空值
                        t_ID ShowSeqs = new t_ID(Convert.ToInt32(DictOCTaxis[NCodeItemID][1] == "" ? "0" : DictOCTaxis[NCodeItemID][1]));

                        mPTOuterOrderColorConfigTaxis.Update(o, SessionID, isOOCCTaxisID, OOCCProjectID, NCodeItemIDs, ColorNames, ShowSeqs);

                        // Removing the handled key leaves only items with no stored row for the
                        // insert loop below.
                        DictOCTaxis.Remove(NCodeItemID);
                    }
                }


                // Inserts each remaining submitted item as a new row. For example, if rows 5 and 6
                // are stored and "5,7" is submitted, 6 is deleted, 5 is updated and 7 is inserted
                // here.
                foreach (var key in DictOCTaxis.Keys)
                {
                    t_BigID NCodeItemID = new t_BigID(Convert.ToInt64(key));

                    t_nDesc ColorName = new t_nDesc(DictOCTaxis[key][0]);

                    //兼容空值
                    t_ID ShowSeq = new t_ID(Convert.ToInt32(DictOCTaxis[key][1] == "" ? "0" : DictOCTaxis[key][1]));

                    t_BigID OOCCTaxisID = new t_BigID();

                    mPTOuterOrderColorConfigTaxis.Insert(o, SessionID, out OOCCTaxisID, OOCCProjectID, NCodeItemID, ColorName, ShowSeq);


                }
            });

        }

        /// <summary>
        /// Passes args straight to the data layer without wrapping the call in ExecInTrans.
        /// </summary>
        public void BLLPTOuterOrderColorConfigProject_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OOCCProjectID)
        {
            mPTOuterOrderColorConfigProject.Delete(args, SessionID, OOCCProjectID);
        }

        /// <summary>
        /// Deletes using only the session ID, with no project ID given.
        /// </summary>
        public void BLLPTOuterOrderColorConfigProject_DeleteByLoginName(DALExecuteArgs args, t_BigID SessionID)
        {
            mPTOuterOrderColorConfigProject.Delete(args, SessionID);
        }


    }
}
