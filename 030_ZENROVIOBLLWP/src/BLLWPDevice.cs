using ZENROVIO.DALProfile;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLWP
{
// Generator Options
// Flag = 1242600
// ClassName = WPDevice
// NSpace = ZENROVIO.BLLWP
// HistoryHandle = Not Found
// BOCName1 = BLLCommon.BLLObjectBase
// BOCName2 = Not Found
// BOCName3 = Not Found
// OwnerName = Not Found
// CompanyName = Not Found
// SPName = WPDevice_Insert
// SPType = 1242600
// ^^ 1242600 ^^
// SPName = WPDevice_Update
// SPType = 1242601
// ^^ 1242601 ^^
// SPName = WPDevice_Delete
// SPType = 1242602
// ^^ 1242602 ^^
public class BLLWPDevice : ZENROVIO.BLLCommon.BLLObjectBase
{
    /// <summary>
    /// Public field holding the data-layer object. Callers that use it directly can skip the
    /// duplicate check done in WPDevice_Insert and WPDevice_Update.
    /// </summary>
    public ZENROVIO.IDALWP.IDALWPDevice mWPDevice;

    public BLLWPDevice()
    {
        mWPDevice = ((ZENROVIO.IDALWP.IDALWPDevice)(ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPDevice()));
    }

    /// <summary>
    /// Types 1242600 to 1242602 map to the insert, update and delete procedures. Any other number
    /// returns an empty string.
    /// </summary>
    protected override string OnGetSPTypeMethod(int iSPType)
    {
        string strSPName = "";
        // ^^ 1242600 ^^
        switch (iSPType)
        {
            //^^ 1242600 ^^

// <<AUTOKEN[V=2.30.23, FLAG=1242600, ACTIVE=False]>>
            case (1242600):
                strSPName = "WPDevice_Insert";
                break;
            // ^^ 1242600 ^^
            //^^ 1242601 ^^

// <<AUTOKEN[V=2.30.23, FLAG=1242601, ACTIVE=False]>>
            case (1242601):
                strSPName = "WPDevice_Update";
                break;
            // ^^ 1242601 ^^
            //^^ 1242602 ^^

// <<AUTOKEN[V=2.30.23, FLAG=1242602, ACTIVE=False]>>
            case (1242602):
                strSPName = "WPDevice_Delete";
                break;
            // ^^ 1242602 ^^
        }
        return strSPName;
    }


        /// <summary>
///     插入设备物理设计布图数据列表(_WPDevice) </summary>
/// <remarks>
///     Creator: System
///     CreateTime: 2011/3/20 15:03
///     <para>TableName: WPDevice</para>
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
///             <term>WPDeviceID</term>
///             <description>[md_]</description>
///         </item>
///         <item>
///             <term>WPDeviceModel</term>
///             <description>[md_]</description>
///         </item>
///         <item>
///             <term>WPDeviceFactory</term>
///             <description>[md_]</description>
///         </item>
///         <item>
///             <term>WPDeviceType</term>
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
///             <term>2011/3/20 15:03</term>
///             <term>创建函数。</term>
///         </item>
///     </list>
/// </history>
/// ^^1242600^^
// <<AUTOKEN[V=2.20.8, FLAG=1242600, ACTIVE=True]>>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void WPDevice_Insert(DALExecuteArgs args, ref t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, t_Status WPDeviceType)
{
    // Starts empty. VerifyBeForeInsertUpdate fills it through the ref parameter, so that the
    // duplicate message can show a readable maker name instead of the raw WPDeviceFactory status
    // value.
    t_Desc strFactoryName = new CYSAREX.DWPUB.BLL.t_Desc();
    string strValue;
    // The insert goes ahead only when the check returns true. A false result stops the method
    // before anything is written, and the caller gets exception 60004 instead. The duplicate test
    // looks only at the model text and the maker; WPDeviceType is not part of it, so two devices
    // that differ only in type still count as the same pair.
    if (mWPDevice.VerifyBeForeInsertUpdate(args, WPDeviceID, WPDeviceModel, WPDeviceFactory, ref strFactoryName))
    {
        //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
        // <<Begin_Call_WPDevice_Insert>>
        mWPDevice.WPDevice_Insert(args, ref WPDeviceID, WPDeviceModel, WPDeviceFactory, WPDeviceType);
        //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
        // <<End_Call_WPDevice_Insert>>
    }
    else
    {
        // The message names the maker and the model taken from the request. For example, a second
        // device with the same maker and model "X-100" is refused, and the text shows both values.
        strValue = string.Format("设备厂家【{0}】设备名称（型号）【{1}】的记录已存在，不能重复保存！", strFactoryName.Value, WPDeviceModel.Value);
        // Code 60004 marks a refused duplicate maker and model pair, so callers can tell it apart
        // from other database errors.
        throw new ZENROVIO.DALProfile.TSDbException(60004, strValue);
    }
}
// 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
// <<AUTOKEN[V=2.20.8, FLAG=1242600, ACTIVE=True]>>
// ^^ 1242600 ^^
    /// <summary>
    ///     更新设备物理设计布图数据列表(_WPDevice) </summary>
    /// <remarks>
    ///     Creator: System
    ///     CreateTime: 2011/3/20 15:03
    ///     <para>TableName: WPDevice</para>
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
    ///             <term>WPDeviceID</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>WPDeviceModel</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>WPDeviceFactory</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>WPDeviceType</term>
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
    ///             <term>2011/3/20 15:03</term>
    ///             <term>创建函数。</term>
    ///         </item>
    ///     </list>
    /// </history>
    ///^^1242601^^
    // <<AUTOKEN[V=2.20.8, FLAG=1242601, ACTIVE=True]>>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WPDevice_Update(DALExecuteArgs args, t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, t_Status WPDeviceType)
    {
            // Filled by the check below with the maker's display name, for use in the error
            // message when the pair is refused.
            t_Desc strFactoryName = new CYSAREX.DWPUB.BLL.t_Desc();
            string strValue;
            // Runs the same duplicate check as WPDevice_Insert. WPDeviceID is passed to it, so
            // this device's own row is not counted as a duplicate of itself.
            if (mWPDevice.VerifyBeForeInsertUpdate(args, WPDeviceID, WPDeviceModel, WPDeviceFactory, ref strFactoryName))
            {
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<Begin_Call_WPDevice_Update>>
                    mWPDevice.WPDevice_Update(args, WPDeviceID, WPDeviceModel, WPDeviceFactory, WPDeviceType);
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<End_Call_WPDevice_Update>>
                return;
            }
            // ^^ 1242601 ^^
            strValue = string.Format("设备厂家【{0}】设备名称（型号）【{1}】的记录已存在，不能重复保存！", strFactoryName.Value, WPDeviceModel.Value);
            // Reached only when the check fails, because the success path returns early above it.
            // It raises the same code 60004 as WPDevice_Insert, so callers can handle a refused
            // duplicate in one place for both insert and update.
            throw new ZENROVIO.DALProfile.TSDbException(60004, strValue);
    }

        // ^^ 1242601 ^^
    /// <summary>
    ///     删除设备物理设计布图数据列表(_WPDevice) </summary>
    /// <remarks>
    ///     Creator: System
    ///     CreateTime: 2011/3/20 15:03
    ///     <para>TableName: WPDevice</para>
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
    ///             <term>WPDeviceID</term>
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
    ///             <term>2011/3/20 15:03</term>
    ///             <term>创建函数。</term>
    ///         </item>
    ///     </list>
    /// </history>
    /// ^^1242602^^
    // <<AUTOKEN[V=2.20.8, FLAG=1242602, ACTIVE=True]>>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WPDevice_Delete(DALExecuteArgs args, t_ID WPDeviceID)
    {
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<Begin_Call_WPDevice_Delete>>
                    mWPDevice.WPDevice_Delete(args, WPDeviceID);
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<End_Call_WPDevice_Delete>>
    }
    // 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
    // <<AUTOKEN[V=2.20.8, FLAG=1242602, ACTIVE=True]>>
    // ^^ 1242602 ^^
}
}
