/*
 * Stores named product settings in two SQL Server tables, one for text values and one for images,
 * and reads the text settings back. Each writer sends one batch that inserts a row when no row
 * with the name exists and otherwise updates the existing one. The caller therefore need not know
 * whether a setting was saved before. Parameters go through DBHelper with the caller's
 * DALExecuteArgs, and no state is kept between calls.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// @ClassName:DALWPFactoryProductSetting
    /// @Comments:
    /// @History:2014-4-21 10:29:14版本：Ver 1.0.0
    /// </summary>
    public partial class DALWPFactoryProductSetting : IDALWPFactoryProductSetting
    {
        /// <summary>
        /// @MethodName:DALWPFactoryProductSetting
        /// @Time:2014-4-21 10:29:14
        /// @Summary:构造方法.
        /// @Version:Ver 1.0.0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DALWPFactoryProductSetting()
        {
            // This is the same start-up order as DALWPFactoryProduceType: WorkpieceInit.Init runs
            // first, then the loaded hook receives this instance.
            WorkpieceInit.Init();

            OnDALWPFactoryProductSettingLoaded(this);
        }

        /// <summary>
        /// @MethodName:WPFactoryProductSetting_Update
        /// @Time:2014-4-21 10:29:15
        /// @Summary:修改记录.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_nDesc ProductSettingName input
        /// @Parameter:t_nDesc ProductSettingValue input
        /// @Return:void
        /// @Version:Ver 1.0.0
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactoryProductSetting_Update(DALExecuteArgs args, t_nDesc ProductSettingName,t_nDesc ProductSettingValue)
        {
			TSDbParameterCollection parameters = null;
			// The check and both branches compare rtrim(ProductSettingName) with the parameter, so
			// a stored name with trailing spaces still matches: a row saved as 'Color  ' is
			// updated, not duplicated, when 'Color' is passed. If several rows share a trimmed
			// name, the update branch changes all of them.
			string textCommand = @"
if not exists(select 1 from dbo.WPFactoryProductSetting where rtrim(ProductSettingName)=@ProductSettingName)
begin
    insert dbo.WPFactoryProductSetting(ProductSettingName,ProductSettingValue)
    values(@ProductSettingName,@ProductSettingValue)
end
else
begin
    update dbo.WPFactoryProductSetting
    set ProductSettingValue = @ProductSettingValue
    where rtrim(ProductSettingName) = @ProductSettingName
end
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProductSettingName", ProductSettingName));
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProductSettingValue", ProductSettingValue));
            }
			DBHelper.ExecuteNonQuery(args, CommandType.Text, textCommand, parameters, true);
        }

        /// <summary>
        /// @MethodName:WPFactoryProductSetting_Get
        /// @Time:2014-4-21 10:29:15
        /// @Summary:获取记录.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Return:DataTable
        /// @Version:Ver 1.0.0
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactoryProductSetting_Get(DALExecuteArgs args)
        {
            // There is no parameter and no filter, so every row of WPFactoryProductSetting is
            // returned and any single setting has to be picked out of the table by name.
            string textCommand = @"
select *
from dbo.WPFactoryProductSetting
";

			return DBHelper.ExecuteQueryUnCommitted(args, textCommand);
        }

        /// <summary>
        /// @MethodName:WPFactoryProductSettingImage_Update
        /// @Time:2014-4-21 10:29:15
        /// @Summary:修改记录.
        /// @Parameter:DALExecuteArgs args-------传入dal操作参数
        /// @Parameter:t_nDesc ProductSettingName input
        /// @Parameter:t_Image ProductSettingImage input
        /// @Return:void
        /// @Version:Ver 1.0.0
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactoryProductSettingImage_Update(DALExecuteArgs args, t_nDesc ProductSettingName,t_Image ProductSettingImage)
        {
			TSDbParameterCollection parameters = null;
			// This uses the same insert-or-update shape and rtrim matching as the text setting,
			// aimed at WPFactoryProductSettingImage. A name can therefore hold a text value and an
			// image in separate tables.
			string textCommand = @"
if not exists(select 1 from dbo.WPFactoryProductSettingImage where rtrim(ProductSettingName)=@ProductSettingName)
begin
    insert dbo.WPFactoryProductSettingImage(ProductSettingName,ProductSettingImage)
    values(@ProductSettingName,@ProductSettingImage)
end
else
begin
    update dbo.WPFactoryProductSettingImage
    set ProductSettingImage = @ProductSettingImage
    where rtrim(ProductSettingName) = @ProductSettingName
end
";
            if (true)
            {
                parameters = new TSDbParameterCollection();
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProductSettingName", ProductSettingName));
            }
            if (true)
            {
                parameters.Add(new TSDbParameter("ProductSettingImage", ProductSettingImage));
            }
			DBHelper.ExecuteNonQuery(args, CommandType.Text, textCommand, parameters, true);
        }
    }
}
