using System;
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.BaseType
{
    /// <summary>
    /// 报表参数定义接口，为各报表提供统一的参数编辑界面
    /// </summary>

    public interface IReportParms
    {
        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="alias">参数别名</param>
        /// <param name="dataType">参数数据类型</param>
        /// <param name="value">参数值</param>
        void AddParameter(string name, string alias, Type dataType, object value);
        /// <summary>
        /// 增加数据源_DataTable
        /// </summary>
        /// <param name="name">数据源名称</param>
        /// <param name="alias">数据源别名</param>
        /// <param name="data">数据源</param>
        ///<param name="fieldAlias">字段别名字典</param>
        void AddDataSource(string name, string alias,DataTable data,Dictionary<string,string> fieldAlias);
        /// <summary>
        /// 增加数据源_DataView
        /// </summary>
        /// <param name="name">数据源名称</param>
        /// <param name="alias">数据源别名</param>
        /// <param name="data">数据源</param>
        ///<param name="fieldAlias">字段别名字典</param>
        void AddDataSource(string name, string alias, DataView data, Dictionary<string, string> fieldAlias);
        /// <summary>
        /// 赋予指定字段和字符串别名
        /// </summary>
        /// <param name="column">指定字段名称</param>
        /// <param name="alias">字段别名</param>
        void AssignColumnAlias(DataColumn column, string alias);
        /// <summary>
        /// 赋予指定数据表字符串别名
        /// </summary>
        /// <param name="table">指定数据表名称</param>
        /// <param name="alias">数据表别名</param>
        void AssignDataTableAlias(DataTable table, string alias);

    /// <summary>
        /// 获取指定数据源名称
    /// </summary>
    /// <param name="index">数据集编号</param>
        /// <returns>数据集名称</returns>
        string GetDataName(int index);

    }
}
