/*
 * Holds the parameters of one decision-analysis query: template ID, template name, data source ID
 * and a criteria dictionary. They are given once to the constructor and only read afterwards. A
 * static field holds the instance that a page has requested, shared by all code in the process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZalveZa.BaseType
{
    // ＤＡ信息
    public class DecisionAnalysisInfo
    {
        // 报表模板ID
        private Int64 _DATemplateID = 0;
        // 报表模板中文名称
        private string _DATemplateName = string.Empty;
        // ＤＡ的数据源名称
        private Int64 _DADataSourceID = 0;
        // 输入查询条件，进行ＤＡ查询
        private Dictionary<string, string> _dictCriteria;
        // 定义传入的参数
        public Int64 DATemplateID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DATemplateID; }
        }
        public string DATemplateName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DATemplateName; }
        }
        public Int64 DADataSourceID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DADataSourceID; }
        }
        /// <summary>
        /// Returns the caller's dictionary itself, so later edits to it by the caller change the
        /// criteria seen here; it is null if null was passed.
        /// </summary>
        public Dictionary<string, string> Criteria
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dictCriteria; }
        }
        /// <summary>
        /// Parameter names begin with an underscore, and the last one matches the field name
        /// exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DecisionAnalysisInfo(Int64 _lTemplateID, string _strDATemplateName, Int64 _lDADataSourceID, Dictionary<string, string> _dictCriteria)
        {
            // 初始化
            this._DATemplateID = _lTemplateID;
            this._DATemplateName = _strDATemplateName;
            this._DADataSourceID = _lDADataSourceID;
            // The this. prefix is required here; without it the parameter would be assigned to
            // itself and the field would stay null.
            this._dictCriteria = _dictCriteria;
        }

        /// <summary>
        /// 页面申请的ＤＡ(由页面设置)
        /// </summary>
        public static DecisionAnalysisInfo DecisionAnalysis_PageApply_Info;
    }

}
