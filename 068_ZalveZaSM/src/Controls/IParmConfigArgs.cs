/*
 * Holds the control type and scheme class ID used when loading parameters, seeded from global
 * SystemDocConfig settings at construction.
 */
using System;

namespace ZalveZa.SM.Controls
{
    public class IParmConfigArgs
    {
        /// <summary>
        /// 加载参数对象构造函数
        /// </summary>
        public IParmConfigArgs()
        {

            // Read once here, so later changes to SystemDocConfig do not reach an existing
            // instance.
            ControlType = SystemDocConfig.RegParmControlType;

            // The value comes from the global flag rather than from the caller; callers can still
            // override it through the setter.
            NCodeClassID = SystemDocConfig.ContainQualitySet ? Int32.MinValue : 0;
        }
        private int controlType = 0, nCodeClassID = 0;

        /// <summary>控制类型</summary>
        public int ControlType
        {
            get { return controlType; }
            set { controlType = value; }
        }

        /// <summary>方案类型(型材。质量==Int32.MinValue:传入0为普通配件参数，传入Int32.MinValue为包含质量配件的配件参数</summary>
        public int NCodeClassID
        {
            get { return nCodeClassID; }
            set { nCodeClassID = value; }
        }
    }
}
