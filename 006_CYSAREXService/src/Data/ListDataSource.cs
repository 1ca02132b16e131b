/*
 * Wraps a List<object> as an IDataSource for index-based reads. GetItemCount and GetItem read
 * straight from the stored list, which is the caller's own instance rather than a copy, so later
 * changes to that list show through, and GetDataSize returns 0 whatever the list holds.
 */
using System.Collections.Generic;
using CYSAREX.Foundation.Interface;

namespace CYSAREX.Service.Data
{
    public class ListDataSource : IDataSource
    {
        private List<object> data;
        private ListDataSource(ref List<object> data)
        {
            this.data = data;
        }

        // zh-CN:读接口，读取缩略图数据的时候，需要一个小循环顺序读，通常返回缩率图条目数
        public int GetItemCount() { return data.Count; }

        // zh-CN:读接口，读取其中某一项缩略图元素，即一幅缩略图
        //参数:
        // index: 	指定缩略图的索引编号 
        // zh-CN:处理结果：缩略图数据对象
        public object GetItem(int index) { return data[index]; }

        // zh-CN:读接口，读取元数据对象数据的大小
        // zh-CN:处理结果：元数据对象数据的大小
        public long GetDataSize()
        {
            return 0;
        }
    }
}
