/*
 * Checks the auxiliary attribute values given for one item against that item's own definition and
 * the user attribute configuration, then rounds the numeric values in place. It first loads the
 * item row and stops if the item is missing or forbidden, or if the caller's secondary unit
 * differs from the item's. It then reads per-slot captions, data types and scales from the
 * configuration, and enforces a present-or-absent rule for each of the six slots. Numeric slots
 * 1–3 are passed by ref, so the rounding done at the end reaches the caller. Any breach throws a
 * plain Exception whose message names the item and the slot caption.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryMM;
using System.Data;
using CYSAREX.DWPUB.Contants;
using System.Runtime.CompilerServices;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase
    {
        /// <summary>
        /// 验证辅助单位属性列值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifyItemAttrib(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2, ref t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID SndUOMID)
        {
            // A use flag of 1 means the item enables that slot; a DBNull column is read as 0, so
            // the slot counts as disabled.
            t_Bool UseItemAttrib1, UseItemAttrib2, UseItemAttrib3, UseItemAttrib4, UseItemAttrib5, UseItemAttrib6, NCodeForbidden = default(t_Bool);

            // Captions stay at their defaults when the configuration has no row for a slot; they
            // are used only inside error messages.
            t_nLongDesc
                ItemAttribCaption1 = default(t_nLongDesc),
                ItemAttribCaption2 = default(t_nLongDesc),
                ItemAttribCaption3 = default(t_nLongDesc),
                ItemAttribCaption4 = default(t_nLongDesc),
                ItemAttribCaption5 = default(t_nLongDesc),
                ItemAttribCaption6 = default(t_nLongDesc);
            // Type and scale are kept only for the three numeric slots, because only those are
            // rounded; ItemType decides whether slots 3, 5 and 6 are checked at all.
            t_ID
                ItemAttribDBType1 = default(t_ID),
                ItemAttribDBType2 = default(t_ID),
                ItemAttribDBType3 = default(t_ID),
                ItemAttribNumScale1 = default(t_ID),
                ItemAttribNumScale2 = default(t_ID),
                ItemAttribNumScale3 = default(t_ID),
                ItemType = default(t_ID);
            string ItemAttribFieldName;


            // Declared outside the using block so the later error messages can still show the item
            // name after the table is disposed.
            t_nDesc NCodeName = new t_nDesc("");
            // Only the first returned row is read, and an empty table is treated as a missing
            // item.
            using (DataTable dtNCode = (DataTable)FetchItemById(mMMItemBase, args, ItemNCodeID))
            {
                t_BigID ItemSndUOMID = new t_BigID(0L);
                // A null caller unit becomes zero so it can be compared with ItemSndUOMID, which
                // also stays 0 when the item row has no secondary unit. An item without one and a
                // null argument therefore both give 0 and pass.
                SndUOMID.IsNullToZero();
                if (dtNCode.Rows.Count == 0)
                {

                    throw new Exception("该物料不存在！");
                }
                var dr = dtNCode.Rows[0];

                NCodeForbidden.Value = Convert.ToByte(dr["NCodeForbidden"]);
                ItemType = new t_ID(Convert.ToInt32(dr["ItemType"]));
                if (dr["SndUOMID"] != DBNull.Value)
                {
                    ItemSndUOMID.Value = Convert.ToInt64(dr["SndUOMID"]);
                }
                UseItemAttrib1 = new t_Bool(Convert.ToByte(dr["UseItemAttrib1"] != DBNull.Value ? dr["UseItemAttrib1"] : 0));
                UseItemAttrib2 = new t_Bool(Convert.ToByte(dr["UseItemAttrib2"] != DBNull.Value ? dr["UseItemAttrib2"] : 0));
                UseItemAttrib3 = new t_Bool(Convert.ToByte(dr["UseItemAttrib3"] != DBNull.Value ? dr["UseItemAttrib3"] : 0));
                UseItemAttrib4 = new t_Bool(Convert.ToByte(dr["UseItemAttrib4"] != DBNull.Value ? dr["UseItemAttrib4"] : 0));
                UseItemAttrib5 = new t_Bool(Convert.ToByte(dr["UseItemAttrib5"] != DBNull.Value ? dr["UseItemAttrib5"] : 0));
                UseItemAttrib6 = new t_Bool(Convert.ToByte(dr["UseItemAttrib6"] != DBNull.Value ? dr["UseItemAttrib6"] : 0));
                NCodeName.Value = dr["NCodeName"].ToString().TrimEnd();

                // The forbidden test runs only after every column has been copied out of the row.
                if (NCodeForbidden.Value == 1)
                {
                    throw new Exception("当前物料已禁用，无法执行指定操作！");
                }

                // Any difference fails, including a caller unit given for an item that has none,
                // where nonzero is compared with 0.
                if (ItemSndUOMID.Value != SndUOMID.Value)
                {
                    throw new Exception("当前物料的辅助单位与物料定义的不同，或者物料没有启用辅助单位！");
                }
            }

            // Each configuration row names one slot through ItemAttribFieldName; rows with other
            // names are ignored, and when a name repeats, the last row wins.
            using (DataTable dt = (DataTable)FetchAttribConfigUser(mMMItemBase, args))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ItemAttribFieldName = dr["ItemAttribFieldName"].ToString().TrimEnd();
                    if (ItemAttribFieldName == "ItemAttrib1")
                    {
                        ItemAttribCaption1 = new t_nLongDesc(dr["ItemAttribCaption"].ToString());
                        ItemAttribDBType1 = new t_ID(Convert.ToInt32(dr["ItemAttribDBType"]));
                        // A missing scale becomes 0, so a slot with type code 3 and no scale
                        // rounds to whole numbers.
                        ItemAttribNumScale1 = new t_ID(Convert.ToInt32(dr["ItemAttribNumScale"] != DBNull.Value ? dr["ItemAttribNumScale"] : 0));
                    }
                    else if (ItemAttribFieldName == "ItemAttrib2")
                    {
                        ItemAttribCaption2 = new t_nLongDesc(dr["ItemAttribCaption"].ToString());
                        ItemAttribDBType2 = new t_ID(Convert.ToInt32(dr["ItemAttribDBType"]));
                        ItemAttribNumScale2 = new t_ID(Convert.ToInt32(dr["ItemAttribNumScale"] != DBNull.Value ? dr["ItemAttribNumScale"] : 0));
                    }
                    else if (ItemAttribFieldName == "ItemAttrib3")
                    {
                        ItemAttribCaption3 = new t_nLongDesc(dr["ItemAttribCaption"].ToString());
                        ItemAttribDBType3 = new t_ID(Convert.ToInt32(dr["ItemAttribDBType"]));
                        ItemAttribNumScale3 = new t_ID(Convert.ToInt32(dr["ItemAttribNumScale"] != DBNull.Value ? dr["ItemAttribNumScale"] : 0));
                    }
                    else if (ItemAttribFieldName == "ItemAttrib4")
                    {
                        ItemAttribCaption4 = new t_nLongDesc(dr["ItemAttribCaption"].ToString());
                    }
                    else if (ItemAttribFieldName == "ItemAttrib5")
                    {
                        ItemAttribCaption5 = new t_nLongDesc(dr["ItemAttribCaption"].ToString());
                    }
                    else if (ItemAttribFieldName == "ItemAttrib6")
                    {
                        ItemAttribCaption6 = new t_nLongDesc(dr["ItemAttribCaption"].ToString());
                    }
                }
            }

            // Every slot follows one rule: if its use flag is 1 a value is required, otherwise the
            // value must be absent. For numeric slots, absent means the inner nullable has no
            // value.
            if (UseItemAttrib1.Value == 1 && !ItemAttrib1.Value.HasValue)
            {
                throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption1.Value + "]值不能为空！");
            }
            if (UseItemAttrib1.Value != 1 && ItemAttrib1.Value.HasValue)
            {
                throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption1.Value + "]值必须为空！");
            }

            if (UseItemAttrib2.Value == 1 && !ItemAttrib2.Value.HasValue)
            {
                throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption2.Value + "]值不能为空！");
            }
            if (UseItemAttrib2.Value != 1 && ItemAttrib2.Value.HasValue)
            {
                throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption2.Value + "]值必须为空！");
            }

            // For items with type code 2, slot 3 is not checked in either direction, so any value
            // or none is accepted.
            if (ItemType.Value != 2)
            {
                if (UseItemAttrib3.Value == 1 && !ItemAttrib3.Value.HasValue)
                {
                    throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption3.Value + "]值不能为空！");
                }
                if (UseItemAttrib3.Value != 1 && ItemAttrib3.Value.HasValue)
                {
                    throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption3.Value + "]值必须为空！");
                }
            }

            // After IsNullToEmpty both null and "" count as no value for the text comparison
            // below.
            ItemAttrib4.IsNullToEmpty();
            if (UseItemAttrib4.Value == 1 && ItemAttrib4.Value == "")
            {
                throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption4.Value + "]值不能为空！");
            }
            if (UseItemAttrib4.Value != 1 && ItemAttrib4.Value != "")
            {
                throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption4.Value + "]值必须为空！");
            }

            // Like slot 3, slot 5 is exempt from both checks when the type code is 2.
            if (ItemType.Value != 2)
            {
                ItemAttrib5.IsNullToEmpty();
                if (UseItemAttrib5.Value == 1 && ItemAttrib5.Value == "")
                {
                    throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption5.Value + "]值不能为空！");
                }
                if (UseItemAttrib5.Value != 1 && ItemAttrib5.Value != "")
                {
                    throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption5.Value + "]值必须为空！");
                }
            }

            // Slot 6 gets the same type-code-2 exemption.
            if (ItemType.Value != 2)
            {
                ItemAttrib6.IsNullToEmpty();
                if (UseItemAttrib6.Value == 1 && ItemAttrib6.Value == "")
                {
                    throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption6.Value + "]值不能为空！");
                }
                if (UseItemAttrib6.Value != 1 && ItemAttrib6.Value != "")
                {
                    throw new Exception("物料[" + NCodeName.Value + "]的属性[" + ItemAttribCaption6.Value + "]值必须为空！");
                }
            }

            // Rounding runs only after every presence check has passed, so an enabled slot 1 or 2
            // is known to hold a value and .Value.Value is reached only when a value exists.
            if (UseItemAttrib1.Value == 1)
            {
                // Type code 2 rounds to zero decimals and type code 3 to the configured scale;
                // other codes leave the value unchanged. Math.Round's default midpoint mode rounds
                // halves to even, so with scale 2 3.14159 becomes 3.14 and with type 2 2.5 becomes
                // 2.
                if (ItemAttribDBType1.Value == 2)
                {
                    ItemAttrib1.Value = Math.Round(ItemAttrib1.Value.Value, 0);
                }
                else if (ItemAttribDBType1.Value == 3)
                {
                    ItemAttrib1.Value = Math.Round(ItemAttrib1.Value.Value, ItemAttribNumScale1.Value.Value);
                }
            }

            if (UseItemAttrib2.Value == 1)
            {
                if (ItemAttribDBType2.Value == 2)
                {
                    ItemAttrib2.Value = Math.Round(ItemAttrib2.Value.Value, 0);
                }
                else if (ItemAttribDBType2.Value == 3)
                {
                    ItemAttrib2.Value = Math.Round(ItemAttrib2.Value.Value, ItemAttribNumScale2.Value.Value);
                }
            }

            // Slot 3 also needs HasValue, because its presence check is skipped for type-2 items
            // and it may be null even when enabled.
            if (UseItemAttrib3.Value == 1 && ItemAttrib3.Value.HasValue)
            {
                if (ItemAttribDBType3.Value == 2)
                {
                    ItemAttrib3.Value = Math.Round(ItemAttrib3.Value.Value, 0);
                }
                else if (ItemAttribDBType3.Value == 3)
                {
                    ItemAttrib3.Value = Math.Round(ItemAttrib3.Value.Value, ItemAttribNumScale3.Value.Value);
                }
            }
        }
    }
}
