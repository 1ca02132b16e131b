// The lost pieces of BLLMMItemBase's material workers: their fields and the transaction bodies that write them.
// The fields follow the parameters their callers (InsertMaterial, UpdateMaterial, TransferMeterial) copy into
// them, in the order of the DAL calls (DALMMItemBase_InsertMaterial, DALMMItemBase_UpdateMaterial,
// TransferMeterial) the bodies make.
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase
    {
        private sealed class InsertMaterialWorker
        {
            public BLLMMItemBase Owner;
            public DALExecuteArgs ExecuteArgs;
            public t_BigID ItemId;
            public t_nDesc CodeName;
            public t_nDesc NameText;
            public t_Qty Quantity;
            public t_Desc Remark;
            public t_Status Status;
            public t_BigID ParentId;
            public t_Price UnitPrice;
            public t_BigID BatchId;
            public t_Qty Quantity2;
            public t_Qty Quantity3;
            public t_Qty Quantity4;
            public t_Bool IsFlag1;
            public t_nDesc Code2;
            public t_Status Status2;
            public t_BigID ItemId2;
            public t_Bool IsFlag2;
            public t_ID Id1;
            public t_Qty Quantity5;
            public t_Desc Remark2;
            public t_BigID ItemId3;
            public t_Status Status3;
            public t_Qty Quantity6;
            public t_Price UnitPrice2;
            public t_Formula Formula;
            public t_Bool IsFlag3;
            public t_Bool IsFlag4;
            public t_Bool IsFlag5;
            public t_Bool IsFlag6;
            public t_Bool IsFlag7;
            public t_Bool IsFlag8;
            public t_ID Id2;
            public t_ID Id3;
            public t_Bool IsFlag9;
            public t_Float FloatValue;
            public t_ID Id4;
            public t_ID Id5;
            public t_ID Id6;
            public t_ID Id7;
            public t_Qty Quantity7;
            public t_Qty Quantity8;
            public t_Qty Quantity9;
            public t_Qty Quantity10;
            public t_nDesc Code3;
            public t_Bool IsFlag10;
            public t_BigID ItemId4;
            public t_BigID ItemId5;
            public t_Amount Amount;
            public t_Price UnitPrice3;
            public t_ID Id8;
            public t_ID Id9;
            public t_Bool IsFlag11;

            /// <summary>Writes the new material (DALMMItemBase_InsertMaterial); its id and code come back in ItemId and CodeName.</summary>
            internal void InsertMaterials(DALExecuteArgs o)
            {
                Owner.mMMItemBase.DALMMItemBase_InsertMaterial(o, ref ItemId, ref CodeName, NameText, Quantity, Remark, Status, ParentId, UnitPrice, BatchId, Quantity2, Quantity3, Quantity4, IsFlag1, Code2, Status2, ItemId2, IsFlag2, Id1, Quantity5, Remark2, ItemId3, Status3, Quantity6, UnitPrice2, Formula, IsFlag3, IsFlag4, IsFlag5, IsFlag6, IsFlag7, IsFlag8, Id2, Id3, IsFlag9, FloatValue, Id4, Id5, Id6, Id7, Quantity7, Quantity8, Quantity9, Quantity10, Code3, IsFlag10, ItemId4, ItemId5, Amount, UnitPrice3, Id8, Id9, IsFlag11);
            }
        }

        private sealed class MaterialUpdateState
        {
            public BLLMMItemBase Owner;
            public t_nDesc Code4;
            /// <summary>The stored MS/MB item ids, read before the update.</summary>
            public t_BigID ItemId13;
            public t_BigID ItemId14;
            public t_BigID ItemId6;
            public t_nDesc Code5;
            public t_Qty Quantity11;
            public t_Status Status4;
            public t_Desc Remark3;
            public t_BigID ItemId7;
            public t_Price UnitPrice4;
            public t_BigID ItemId8;
            public t_Qty Quantity12;
            public t_Qty Quantity13;
            public t_Qty Quantity14;
            public t_Bool IsFlag12;
            public t_nDesc Code6;
            public t_BigID ItemId9;
            public t_Bool IsFlag13;
            public t_ID Id10;
            public t_Qty Quantity15;
            public t_Desc Remark4;
            public t_Status Status5;
            public t_Price UnitPrice5;
            public t_Qty Quantity16;
            public t_BigID ItemId10;
            public t_Price UnitPrice6;
            public t_Formula Formula2;
            public t_Bool IsFlag14;
            public t_Bool IsFlag15;
            public t_Bool IsFlag16;
            public t_Bool IsFlag17;
            public t_Bool IsFlag18;
            public t_Bool IsFlag19;
            public t_ID Id11;
            public t_ID Id12;
            public t_Bool IsFlag20;
            public t_Float FloatValue2;
            public t_ID Id13;
            public t_ID Id14;
            public t_ID Id15;
            public t_ID Id16;
            public t_Qty Quantity17;
            public t_Qty Quantity18;
            public t_Qty Quantity19;
            public t_Qty Quantity20;
            public t_nDesc Code7;
            public t_Bool IsFlag21;
            public t_BigID ItemId11;
            public t_BigID ItemId12;
            public t_Amount Amount2;
            public t_ID Id17;
            public t_ID Id18;
            public t_Bool IsFlag22;

            /// <summary>Writes the material (DALMMItemBase_UpdateMaterial); the stored code comes back in Code4.</summary>
            internal void UpdateMaterials(DALExecuteArgs o)
            {
                Owner.mMMItemBase.DALMMItemBase_UpdateMaterial(o, ItemId6, ref Code4, Code5, Quantity11, Status4, Remark3, ItemId7, UnitPrice4, ItemId8, Quantity12, Quantity13, Quantity14, IsFlag12, Code6, ItemId9, IsFlag13, Id10, Quantity15, Remark4, Status5, UnitPrice5, Quantity16, ItemId10, UnitPrice6, Formula2, IsFlag14, IsFlag15, IsFlag16, IsFlag17, IsFlag18, IsFlag19, Id11, Id12, IsFlag20, FloatValue2, Id13, Id14, Id15, Id16, Quantity17, Quantity18, Quantity19, Quantity20, Code7, IsFlag21, ItemId11, ItemId12, Amount2, Id17, Id18, IsFlag22);
            }
        }

        private sealed class MaterialTransferState
        {
            public BLLMMItemBase Owner;
            /// <summary>The material series the materials move to.</summary>
            public t_BigID ParentId;
            /// <summary>The ids of the materials, as the caller listed them.</summary>
            public string[] ItemCodes;

            /// <summary>Moves each listed material into the series (TransferMeterial).</summary>
            internal void TransferMaterials(DALExecuteArgs o)
            {
                foreach (string code in ItemCodes)
                {
                    Owner.mMMItemBase.TransferMeterial(o, new t_BigID((object)code), ParentId);
                }
            }
        }
    }
}
