using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLWP
{
// Generator Options
// Flag = 1232300
// ClassName = WPBOMDoorStructRefNCode
// NSpace = ZENROVIO.BLLWP
// HistoryHandle = Not Found
// BOCName1 = BLLCommon.BLLObjectBase
// BOCName2 = Not Found
// BOCName3 = Not Found
// OwnerName = Not Found
// CompanyName = Not Found
// SPName = WPBOMDoorStructRefNCode_InsertUpdate
// SPType = 1232300
// ^^ 1232300 ^^
public class BLLWPBOMDoorStructRefNCode : ZENROVIO.BLLCommon.BLLObjectBase
{
    /// <summary>
    /// Private here, unlike the public data-layer fields on the other two classes, so callers can
    /// only reach it through WPBOMDoorStructRefNCode_InsertUpdate.
    /// </summary>
    private ZENROVIO.IDALWP.IDALWPBOMDoorStructRefNCode mWPBOMDoorStructRefNCode;

    public BLLWPBOMDoorStructRefNCode()
    {
        mWPBOMDoorStructRefNCode = ((ZENROVIO.IDALWP.IDALWPBOMDoorStructRefNCode)(ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPBOMDoorStructRefNCode()));
    }

    /// <summary>
    /// Only type 1232300 has a case here. Every other number returns an empty string.
    /// </summary>
    protected override string OnGetSPTypeMethod(int iSPType)
    {
        string strSPName = "";
        // ^^ 1232300 ^^
        switch (iSPType)
        {
            //^^ 1232300 ^^
            // <<AUTOKEN[V=2.30.23, FLAG=1232300, ACTIVE=False]>>
            case (1232300):
                strSPName = "WPBOMDoorStructRefNCode_InsertUpdate";
                break;
            // ^^ 1232300 ^^
        }
        return strSPName;
    }

        // ^^ 1232300 ^^
    /// <summary>
    ///     保存图侧对应图纸的数据布图数据列表(_WPBOMDoorStructRefNCode) </summary>
    /// <remarks>
    ///     Creator: System
    ///     CreateTime: 2011/9/8 10:37
    ///     <para>TableName: WPBOMDoorStructRefNCode</para>
    ///     <para>Data Owner: dbo</para>
    /// </remarks>
    /// <param name="args">
    ///     参数集合：[有关参数描述]
    ///     <list type="table">
    ///         <listheader>
    ///             <term>参数名</term>
    ///             <description>描述</description>
    ///         </listheader>
    ///         <item>
    ///             <term>args</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>BOMDoorStructType</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>BOMDoorStructNCodeID</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///     </list>
    /// </param>
    /// <history>
    ///     <list type="table">
    ///         <listheader>
    ///             <term>序号</term>
    ///             <term>Time</term>
    ///             <term>Developer</term>
    ///             <term>Comments</term>
    ///         </listheader>
    ///         <item>
    ///             <term>0001</term>
    ///             <term>2011/9/8 10:37</term>
    ///             <term>创建函数。</term>
    ///         </item>
    ///     </list>
    /// </history>
    // <<AUTOKEN[V=2.30.23, FLAG=1232300, ACTIVE=True]>>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WPBOMDoorStructRefNCode_InsertUpdate(DALExecuteArgs args, t_ID BOMDoorStructType, t_BigID BOMDoorStructNCodeID)
    {
        // Looks up the current drawing code row for this structure type before any write. Whether
        // a row already exists decides between update, delete and insert, so this read must come
        // before the branch below.
        DataTable dtResult = mWPBOMDoorStructRefNCode.WPBOMDoorStructRefNCode_Get(args, BOMDoorStructType);
        // The try/finally frees the looked-up table on every path, including when one of the
        // data-layer writes throws.
        try
        {
            // A missing drawing code id is treated as a request to clear the link, not as an
            // error.
            long? lNCodeID = BOMDoorStructNCodeID.Value;
            // Existing row with an id: update it. Existing row without an id: delete it. No row
            // with an id: insert one. No row and no id: nothing is written. For example, passing
            // no id for a type that has no row leaves the table as it is, while passing an id for
            // that type inserts a single new row.
            if ((dtResult.Rows.Count > 0))
            {
                if (lNCodeID.HasValue)
                {
                    mWPBOMDoorStructRefNCode.WPBOMDoorStructRefNCode_Update(args, BOMDoorStructType, BOMDoorStructNCodeID);
                }
                else
                {
                    mWPBOMDoorStructRefNCode.WPBOMDoorStructRefNCode_Delete(args, BOMDoorStructType);
                }
            }
            else if (lNCodeID.HasValue)
            {
                mWPBOMDoorStructRefNCode.WPBOMDoorStructRefNCode_Insert(args, BOMDoorStructType, BOMDoorStructNCodeID);
            }
        }
        finally
        {
            // The table can be null here if the lookup returned nothing, so it is checked before
            // Dispose.
            if ((dtResult != null))
            {
                dtResult.Dispose();
            }
        }
    }
    // 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
    // <<AUTOKEN[V=2.30.23, FLAG=1232300, ACTIVE=True]>>
    // ^^ 1232300 ^^
}
}
