using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLWP
{
// Generator Options
// Flag = 1221500
// ClassName = SMInvoiceDetailWPSubjectFact
// NSpace = ZENROVIO.BLLWP
// HistoryHandle = Not Found
// BOCName1 = BLLCommon.BLLObjectBase
// BOCName2 = Not Found
// BOCName3 = Not Found
// OwnerName = Not Found
// CompanyName = Not Found
// SPName = SMInvoiceDetailWPSubjectFact_Insert
// SPType = 1221501
// ^^ 1221501 ^^
// SPName = SMInvoiceDetailWPSubjectFact_Update
// SPType = 1221502
// ^^ 1221502 ^^
// SPName = SMInvoiceDetailWPSubjectFact_Delete
// SPType = 1221503
// ^^ 1221503 ^^
// SPName = SMInvoiceDetailWPSubjectFact_ReCopy
// SPType = 1221504
// ^^ 1221504 ^^
// SPName = SMInvoiceDetailWPSubjectFact_CopyOrg
// SPType = 1221505
// ^^ 1221505 ^^
public class BLLSMInvoiceDetailWPSubjectFact : ZENROVIO.BLLCommon.BLLObjectBase
{
    /// <summary>
    /// Data-layer object that every method of this class delegates to. It is created once in the
    /// constructor and shared by all calls made on this instance.
    /// </summary>
    public ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubjectFact mSMInvoiceDetailWPSubjectFact;

    public BLLSMInvoiceDetailWPSubjectFact()
    {
        // The data-layer object comes from the factory as an interface, so the class itself does
        // not depend on which data-access implementation is behind it.
        mSMInvoiceDetailWPSubjectFact = ((ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubjectFact)(ZENROVIO.DALFactoryWP.DataOpeartion.CreateSMInvoiceDetailWPSubjectFact()));
    }

    /// <summary>
    /// Maps a numeric stored-procedure type to its procedure name. Any number without a case here
    /// returns an empty string, not an exception, so callers must be ready for an empty name.
    /// </summary>
    protected override string OnGetSPTypeMethod(int iSPType)
    {
        string strSPName = "";
        // ^^ 1221501 ^^
        // <<AUTOKEN[V=2.20.8, FLAG=1221505, ACTIVE=True]>>
        // ^^ 1221505 ^^
        switch (iSPType)
        {
            //^^1221501^^
            // <<AUTOKEN[V=2.20.8, FLAG=1221501, ACTIVE=True]>>
            case (1221501):
                strSPName = "SMInvoiceDetailWPSubjectFact_CopyOrg";
                break;
            //^^1221502^^
            case (1221502):
                strSPName = "SMInvoiceDetailWPSubjectFact_Update";
                break;
            //^^1221503^^
            case (1221503):
                strSPName = "SMInvoiceDetailWPSubjectFact_Delete";
                break;
            //^^1221504^^
            case (1221504):
                strSPName = "SMInvoiceDetailWPSubjectFact_ReCopy";
                break;
        }
        return strSPName;
    }


        /// <summary>
///     重新复制数据物理设计布图数据列表(_SMInvoiceDetailWPSubjectFact) </summary>
/// <remarks>
///     Creator: System
///     CreateTime: 2011/9/26 12:07
///     <para>TableName: SMInvoiceDetailWPSubjectFact</para>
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
///             <term>InvoiceDetailID</term>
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
///             <term>2011/9/26 12:07</term>
///             <term>创建函数。</term>
///         </item>
///     </list>
/// </history>
/// ^^1221504^^[#M10493#]
// <<AUTOKEN[V=2.20.8, FLAG=1221504, ACTIVE=True]>>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void SMInvoiceDetailWPSubjectFact_ReCopy(DALExecuteArgs args, t_BigID InvoiceDetailID)
{
    // Both steps run inside one transaction through DBHelper.ExecInTrans, so the old cost items
    // are never left deleted without the fresh copy. If the copy fails, the delete is expected to
    // roll back with it and the invoice line keeps its previous items. Every call inside the
    // delegate must use args1, the transaction's own arguments, and not the outer args; a call
    // made with the outer args would run outside this transaction and would not roll back with it.
    DBHelper.ExecInTrans(args, delegate(DALExecuteArgs args1)
                {
                    // Clearing comes first on purpose. The copy then starts from an empty set for
                    // this invoice line, so running ReCopy twice leaves a single copy of the
                    // original items rather than two stacked sets. Swapping the two calls would
                    // delete the rows that were just copied.
                    mSMInvoiceDetailWPSubjectFact.DeleteAll(args1, InvoiceDetailID);
                    // Uses the same data-layer copy that SMInvoiceDetailWPSubjectFact_CopyOrg on
                    // this class calls. It is called directly on the data object so that it stays
                    // inside the open transaction.
                    mSMInvoiceDetailWPSubjectFact.SMInvoiceDetailWPSubjectFact_CopyOrg(args1, InvoiceDetailID);
                });
}
// 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
// <<AUTOKEN[V=2.20.8, FLAG=1221504, ACTIVE=True]>>
// ^^ 1221504 ^^
    /// <summary>
    ///     复制放行数据物理设计布图数据列表(_SMInvoiceDetailWPSubjectFact) </summary>
    /// <remarks>
    ///     Creator: System
    ///     CreateTime: 2011/9/15 12:38
    ///     <para>TableName: SMInvoiceDetailWPSubjectFact</para>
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
    ///             <term>InvoiceDetailID</term>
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
    ///             <term>2011/9/15 12:38</term>
    ///             <term>创建函数。</term>
    ///         </item>
    ///     </list>
    /// </history>
    ///^^1221505^^
    // <<AUTOKEN[V=2.20.8, FLAG=1221505, ACTIVE=True]>>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SMInvoiceDetailWPSubjectFact_CopyOrg(DALExecuteArgs args, t_BigID InvoiceDetailID)
    {
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<Begin_Call_SMInvoiceDetailWPSubjectFact_CopyOrg>>
                    mSMInvoiceDetailWPSubjectFact.SMInvoiceDetailWPSubjectFact_CopyOrg(args, InvoiceDetailID);
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<End_Call_SMInvoiceDetailWPSubjectFact_CopyOrg>>
    }
    // 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
    // <<AUTOKEN[V=2.20.8, FLAG=1221505, ACTIVE=True]>>
    // ^^ 1221505 ^^
    /// <summary>
    ///     更新数据物理设计布图数据列表(_SMInvoiceDetailWPSubjectFact) </summary>
    /// <remarks>
    ///     Creator: System
    ///     CreateTime: 2011/2/2 11:00
    ///     <para>TableName: SMInvoiceDetailWPSubjectFact</para>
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
    ///             <term>InvoiceDetailWPSubjectFactID</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>InvoiceDetailID</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>WPSubjectName</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>WPSubjectType</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>SubjectFactQty</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>SubjectPriceQty</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>SubjectPrice</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>SubjectAmount</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>SubjectUOM</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemAttrib1</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemAttrib2</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemAttrib3</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemAttrib4</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemAttrib5</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemAttrib6</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>Description</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>ItemNCodeID</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>BOMDetailID</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>SubjectDiscount</term>
    ///             <description>[md_]</description>
    ///         </item>
    ///         <item>
    ///             <term>DetailIndex</term>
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
    ///             <term>2011/2/2 11:00</term>
    ///             <term>创建函数。</term>
    ///         </item>
    ///     </list>
    /// </history>
    /// ^^1221502^^
    // <<AUTOKEN[V=2.20.8, FLAG=1221502, ACTIVE=True]>>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SMInvoiceDetailWPSubjectFact_Update(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectFactID, t_BigID InvoiceDetailID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_Qty SubjectFactQty, t_Qty SubjectPriceQty, t_Price SubjectPrice, t_Amount SubjectAmount, t_Desc SubjectUOM, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc Description, t_BigID ItemNCodeID, t_BigID BOMDetailID, t_Float SubjectDiscount, t_ID DetailIndex, t_Desc FormulaFixOnlyCode)
    {
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<Begin_Call_SMInvoiceDetailWPSubjectFact_Update>>
                    mSMInvoiceDetailWPSubjectFact.SMInvoiceDetailWPSubjectFact_Update(args, InvoiceDetailWPSubjectFactID, InvoiceDetailID, WPSubjectName, WPSubjectType, SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, SubjectUOM, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, Description, ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex, FormulaFixOnlyCode);
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<End_Call_SMInvoiceDetailWPSubjectFact_Update>>
    }
    // 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
    // <<AUTOKEN[V=2.20.8, FLAG=1221502, ACTIVE=True]>>
    // ^^ 1221502 ^^
    /// <summary>
    ///     删除数据物理设计布图数据列表(_SMInvoiceDetailWPSubjectFact) </summary>
    /// <remarks>
    ///     Creator: System
    ///     CreateTime: 2011/2/2 11:00
    ///     <para>TableName: SMInvoiceDetailWPSubjectFact</para>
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
    ///             <term>InvoiceDetailWPSubjectFactID</term>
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
    ///             <term>2011/2/2 11:00</term>
    ///             <term>创建函数。</term>
    ///         </item>
    ///     </list>
    /// </history>
    /// ^^1221503^^
    // <<AUTOKEN[V=2.20.8, FLAG=1221503, ACTIVE=True]>>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SMInvoiceDetailWPSubjectFact_Delete(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectFactID)
    {
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<Begin_Call_SMInvoiceDetailWPSubjectFact_Delete>>
                    mSMInvoiceDetailWPSubjectFact.SMInvoiceDetailWPSubjectFact_Delete(args, InvoiceDetailWPSubjectFactID);
            //必须保留下面的注释行，否则自动生成代码将不能在此插入新代码。
            // <<End_Call_SMInvoiceDetailWPSubjectFact_Delete>>
    }
    // 此处为手工调整加入实现代码：如果跳转代码此次没有成功自动完成，在此批注内部实现具体函数，请自行在进行扩展。注意批注符<<AUTOKEN...>> <...>(<参数一>, <参数二>)
    // <<AUTOKEN[V=2.20.8, FLAG=1221503, ACTIVE=True]>>
    // ^^ 1221503 ^^
}
}
