/*
 * Holds the business rules for limits on a door header's parameter values, where each limit is a
 * condition formula with a warning message. Insert and Update reject a blank condition or message,
 * set the login name and the current time, and pass the values to the data-access object made in
 * the constructor. Delete and CopyInsert also pass through to that object. VerifyBillParmValue
 * reads the header's fixed parameter codes and rewrites each stored condition with FormulaCal__ so
 * that those codes become @-prefixed names. The data layer then evaluates each rewritten condition
 * against the supplied parameter table, and the rule's message is thrown when the result is 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;

using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorHeaderParmValueLimit : BLLObjectBase
    {
        #region 操作对象的声明
        /// <summary>
        /// The constructor creates this data-access object once, and every method in the class uses
        /// it.
        /// </summary>
        public IDALMMBOMDoorHeaderParmValueLimit mMMBOMDoorParmValueLimit;
        #region 构造函数
        public BLLMMBOMDoorHeaderParmValueLimit()
        {
            mMMBOMDoorParmValueLimit = (IDALMMBOMDoorHeaderParmValueLimit)DataOpeartion.CreateMMBOMDoorHeaderParmValueLimit() ;
        }
        #endregion

        #region 动态获取SP名称的方法
        /// <summary>
        /// Maps an SPType value to the short procedure name for this entity; any type not listed
        /// gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSpName = "";
            switch (iSPType)
	        {
		        case (int)SPType.MMBOMDoorHeaderParmValueLimit_Insert:
                    sSpName = "Insert";
                    break;
                case (int)SPType.MMBOMDoorHeaderParmValueLimit_Update:
                    sSpName = "Update";
                    break;
                case (int)SPType.MMBOMDoorHeaderParmValueLimit_Delete:
                    sSpName = "Delete";
                    break;
                case (int)SPType.MMBOMDoorHeaderParmValueLimit_CopyInsert:
                    sSpName = "CopyInsert";
                    break;
                case (int)SPType.MMBOMDoorHeaderParmValueLimit_VerifyBillParmValue:
                    sSpName = "VerifyBillParmValue";
                    break;
                default:
                    sSpName = "";
		            break;
	        }
            return sSpName ;
        }
        #endregion
        #endregion

        /// <summary>
        /// The new limit ID comes back through DoorHeaderParmLimitID from the data layer. Whatever
        /// values the caller passes in ChangedBy and ChangeTime are overwritten before the call.
        /// </summary>
        public void Insert(DALExecuteArgs args   , out t_BigID DoorHeaderParmLimitID,  t_BigID BOMDoorHeaderID,  t_Formula ParmCondition,  t_nDesc ParmMessage,  t_ID IndexSeq,  t_nUser ChangedBy,  t_DTSmall ChangeTime )
        {
            // Only trailing whitespace is trimmed, so a condition made only of spaces counts as
            // blank and is rejected.
            if (ParmCondition.ToString().TrimEnd() == "")
            {
                throw new Exception("条件不能为空");
            }
            if (ParmMessage.ToString().TrimEnd() == "")
            {
                throw new Exception("警告信息不能为空");
            }
            ChangedBy.Value = args.LoginName;
            ChangeTime.Value = System.DateTime.Now;
            IndexSeq.IsNullToZero();
            //调用DAL层
            mMMBOMDoorParmValueLimit.Insert(args , out DoorHeaderParmLimitID, BOMDoorHeaderID ,  ParmCondition,  ParmMessage,  IndexSeq,  ChangedBy,  ChangeTime );
        }

        /// <summary>
        /// This applies the same checks and stamping as Insert, but the row is identified by the
        /// limit ID alone.
        /// </summary>
        public void Update(DALExecuteArgs args   ,  t_BigID DoorHeaderParmLimitID,  t_Formula ParmCondition,  t_nDesc ParmMessage,  t_ID IndexSeq,  t_nUser ChangedBy,  t_DTSmall ChangeTime )
        {
            if (ParmCondition.ToString().TrimEnd() == "")
            {
                throw new Exception("条件不能为空");
            }
            if (ParmMessage.ToString().TrimEnd() == "")
            {
                throw new Exception("警告信息不能为空");
            }
            ChangedBy.Value = args.LoginName;
            ChangeTime.Value = System.DateTime.Now;
            IndexSeq.IsNullToZero();
            //调用DAL层
            mMMBOMDoorParmValueLimit.Update(args , DoorHeaderParmLimitID , ParmCondition,  ParmMessage,  IndexSeq,  ChangedBy,  ChangeTime );
        }

        public void Delete(DALExecuteArgs args   , t_BigID DoorHeaderParmLimitID)
        {
            //调用DAL层
            mMMBOMDoorParmValueLimit.Delete(args , DoorHeaderParmLimitID);
        }
        /// <summary>
        /// LstBOMDoorHeaderID must hold a List&lt;long&gt;; otherwise the as-cast gives null and
        /// the foreach throws NullReferenceException.
        /// </summary>
        public void CopyInsert(DALExecuteArgs args, t_Object LstBOMDoorHeaderID, t_BigID BOMDoorHeaderID)
        {
            foreach (long lBOMDoorHeaderID in (LstBOMDoorHeaderID.Value as List<long>))
            {
                // The source header is skipped so that its limits are not copied onto itself. Each
                // other header gets one CopyInsert call, with the source passed first.
                if (lBOMDoorHeaderID != BOMDoorHeaderID.Value)
                {
                    mMMBOMDoorParmValueLimit.CopyInsert(args, BOMDoorHeaderID, new t_BigID(lBOMDoorHeaderID));
                }
            }
        }
        public void VerifyBillParmValue(DALExecuteArgs args, t_Table DTParmValue, t_BigID BOMDoorHeaderID)
        {
            //定义变量
            DataTable dtParmValue = DTParmValue.Value;
            List<string> lVariray = new List<string>();
            List<string> lParmValue = new List<string>();
            List<int> lstParmDBType = new List<int>();
            //获取参数
            IDALMMBOMDoorCal DALCal = DataOpeartion.CreateMMBOMDoorCal();
            // The fixed parameters of the header give the variable names for the conditions. Codes
            // are trimmed and uppercased so that FormulaCal__ can match them against the
            // uppercased identifiers it finds.
            using (DataTable dtFixationParm = (DataTable)DALCal.GetFixationParm(args, BOMDoorHeaderID))
            {
                if (dtFixationParm.Rows.Count > 0)
                {
                    int index = 0;
                    int iCount = dtFixationParm.Rows.Count;
                    for (index = 0; index < iCount; index++)
                    {
                        DataRow dr = dtFixationParm.Rows[index];
                        string sUpperVariayName = dr["BOMParmCode"].ToString().TrimEnd().ToUpper();
                        Convert.ToInt64(dr["BOMDoorParmID"]);
                        short iParmDBType = Convert.ToInt16(dr["DoorParmDBType"]);
                        string sUpperParmValue = (dr["BOMDoorParmValue"].ToString()).TrimEnd();
                        lVariray.Add(sUpperVariayName);
                        lParmValue.Add(sUpperParmValue.TrimEnd());
                        lstParmDBType.Add(iParmDBType);

                    }
                }
            }

            // Each limit row is checked in turn. The first condition that evaluates to 1 throws,
            // so any later rules are not evaluated.
            using (DataTable dtLimit = (DataTable)mMMBOMDoorParmValueLimit.GetLimit(args, BOMDoorHeaderID))
            {
                foreach (DataRow drLimit in dtLimit.Rows)
                {
                    string sParmCondition = (drLimit["ParmCondition"].ToString()).TrimEnd();
                    string sParmMessage = (drLimit["ParmMessage"].ToString()).TrimEnd();
                    string FormulaCal = "";


                    // For example, with W and H as codes, "w>100 and H<'a'" becomes "@W>100 AND
                    // @H<'a'".
                    FormulaCal__("", sParmCondition, out FormulaCal, lVariray);
                    string CalValue;
                    mMMBOMDoorParmValueLimit.GenFormulaParmValue(args, dtParmValue, FormulaCal, "参数", out CalValue);
                    int ib = -1;
                    // TryParse sets ib to 0 when it fails, so only a result that parses to exactly
                    // 1 raises the rule's message.
                    int.TryParse(CalValue, out ib);
                    if (ib == 1)
                    {
                        throw new Exception(sParmMessage);
                    }
                }
            }
        }
        /// <summary>
        /// function FormulaCal__
        /// 将公式中的公式变量转换成 沙箱变量形式
        /// </summary>
        /// <param name="sHeader">调用的此公式的对象标志</param>
        /// <param name="sFormula">输入公式</param>
        /// <param name="sFormulaCal">输出公式</param>
        /// <param name="lVariray">公式变量列表</param>
        private List<string> FormulaCal__(string sHeader, string sFormula, out string sFormulaCal, List<string> lVariray)
            {
			// This works in two passes: quoted literals are swapped out for numbered placeholders,
			// then identifiers are rewritten, and finally the literals are put back.
			sFormulaCal = sFormula;

			Dictionary<int, string> dSTR = new Dictionary<int, string>();
            
            string sFormulaTemp = sFormula;
            sFormula = "";

			//将公式中的 字符串 提取出来
			#region 将公式中的 字符串 提取出来

			int iIndex = 0;
			int iLength = sFormulaTemp.IndexOf ( "'" );

			// Each pass through the loop takes one pair of single quotes. Text before the opening
			// quote is kept, and the text between the quotes is stored in dSTR under the next
			// index.
			while ( iLength >= 0 )
			{
				sFormula = sFormula + sFormulaTemp.Substring ( 0 , iLength );
				sFormulaTemp = sFormulaTemp.Substring ( iLength + 1 );
				iLength = sFormulaTemp.IndexOf ( "'" );
				if ( iLength < 0 )
				{
					// An odd number of quotes ends up here, because the opening quote has no
					// closing partner.
					throw ( new Exception ( string.Format ( "变量{0}的公式所包含的字符串书写不正确：单引号不匹配。" , sHeader ) ) );
				}

				string sFormula_STR = sFormulaTemp.Substring ( 0 , iLength );
				iIndex ++;
				dSTR.Add ( iIndex , sFormula_STR );
				// The placeholder keeps literal text out of identifier matching and uppercasing.
				// For example, 'a' becomes 公式所含字符串00001 with dSTR[1]="a".
				sFormula = sFormula + "公式所含字符串" + iIndex.ToString ().PadLeft ( 5 , '0' );
				sFormulaTemp = sFormulaTemp.Substring ( iLength + 1 );
				iLength = sFormulaTemp.IndexOf ( "'" );
			}	
				
			sFormula = sFormula  + sFormulaTemp;

			#endregion


			sFormulaTemp = "";

			//去掉公式中的变量
			#region 去掉公式中的变量
			List<string> li = new List<string> ();

			//在规则表达式中匹配变量

              System.Text.RegularExpressions.Regex rxPAR = new System.Text.RegularExpressions.Regex( "[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*" 
                ,  System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			// The pattern needs a letter, underscore or CJK character first, so plain numbers such
			// as 100 are never matched. Placeholders do match, but uppercasing leaves them
			// unchanged.
			System.Text.RegularExpressions.Match mPAR = rxPAR.Match ( sFormula );

			// With no identifiers at all, the formula is kept as it is apart from the literals
			// being restored.
			if ( ! mPAR.Success )
			{
				sFormulaTemp = sFormula;
			}
			else
			{
                int iExisted = 0;
				while ( mPAR.Success )
				{
					//这里是公式中的变量
					string xParmName = mPAR.Value;
					int ipi = mPAR.Index;

                    // Text before the first identifier is copied only once, on the first match.
                    if ( iExisted == 0 && ipi != 0 )
                    {
                        sFormulaTemp = sFormula.Substring ( 0 , ipi );
                    }

                    iExisted = 1;
					// A name counts as a variable if its upper, lower or original form is in
					// lVariray. It is written as "@" plus its uppercase form and recorded once in
					// li.
					if ( lVariray.Contains ( xParmName.ToUpper () ) || lVariray.Contains ( xParmName.ToLower () ) || lVariray.Contains ( xParmName ) )
					{
                        if (!li.Contains(xParmName.ToUpper()))
                        {
                            li.Add(xParmName.ToUpper().TrimEnd());
                        }
                        
						if ( ipi > 0 && sFormulaTemp == "" )
						{
							sFormulaTemp = sFormulaTemp + sFormula.Substring ( 0 , ipi );
						}

						sFormulaTemp = sFormulaTemp + "@" + xParmName.ToUpper ();
					}
					else
					{
						// Identifiers that are not variables, such as AND, are kept but
						// uppercased.
						sFormulaTemp = sFormulaTemp + xParmName.ToUpper ();
					}

					mPAR = mPAR.NextMatch ();
					if ( ! mPAR.Success ) 
					{
						// After the last match the rest of the formula is appended; otherwise only
						// the text up to the next match is appended.
						sFormulaTemp = sFormulaTemp + sFormula.Substring ( ipi + xParmName.Length );
					}
					else
					{
						sFormulaTemp = sFormulaTemp + sFormula.Substring ( ipi + xParmName.Length , mPAR.Index - ipi - xParmName.Length );
					}
				}
			}

			// Every placeholder is replaced by its original literal with the quotes restored, so
			// the literal keeps its case.
			foreach ( KeyValuePair<int, string> kv in dSTR )
			{
				string sFormula_ = "公式所含字符串" + kv.Key.ToString ().PadLeft ( 5 , '0' );
				sFormulaTemp = sFormulaTemp.Replace ( sFormula_ , "'" + kv.Value + "'" );
			}

			#endregion

			sFormulaCal = sFormulaTemp;
			// The returned list holds the distinct uppercase variable names found in the formula,
			// in the order they were first seen.
			return li;
        }


    }
}
