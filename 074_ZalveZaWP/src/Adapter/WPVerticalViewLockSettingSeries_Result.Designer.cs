namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 限位定义-垂直方向启用开关设定表的Result 的摘要说明。
    /// 时间：2013/5/24 15:43:54
    /// 说明：此文件可被代码生成器工具重新生成
    /// 生成器内部版本：2.1.1.20110316
    /// </summary>
    public partial class WPVerticalViewLockSettingSeries_Result : ZalveZa.Adapter.AdapterResultGrid {
        
        /// <summary>
        /// 限位程序ID，自定义查询，用于配置了智能限位定义的结果集
        /// </summary>
        public long VerticalViewLockSettingProgramID {
            set {
                this.Where.VerticalViewLockSetting.VerticalViewLockSettingProgramID.Equal(value);
            }
        }
        
        /// <summary>
        /// 门类型ID,逗号分隔，自定义查询
        /// </summary>
        public string DoorStructSeriesIDs {
            set {
                this.Where.VerticalViewLockSetting.DoorStructSeriesID.In(new ZalveZa.Adapter.AdapterListArgs(value));
            }
        }
    }
}
