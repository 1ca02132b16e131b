namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 品名属性配置信息
    /// </summary>
    public class ItemAttribConfig
    {
        /// <summary>
        /// 品名属性字段名
        /// </summary>
        private string _ItemAttribFieldName;

        /// <summary>
        /// 品名属性字段名
        /// </summary>
        public string ItemAttribFieldName
        {

            get
            {

                // Every property is get-only and the fields are set only in the constructor, so an
                // instance never changes after construction; a different setting needs a new
                // object.
                return _ItemAttribFieldName;
            }

        }


        /// <summary>
        /// 品名属性显示名
        /// </summary>
        private string _ItemAttribDspName;

        /// <summary>
        /// 品名属性显示名
        /// </summary>
        public string ItemAttribDspName
        {

            get
            {

                return _ItemAttribDspName;
            }

        }


        /// <summary>
        /// 品名属性显示标题
        /// </summary>
        private string _ItemAttribCaption;

        /// <summary>
        /// 品名属性显示标题
        /// </summary>
        public string ItemAttribCaption
        {

            get
            {

                return _ItemAttribCaption;
            }

        }


        /// <summary>
        /// 品名属性是否启用
        /// </summary>
        private bool _ItemAttribInUse;

        /// <summary>
        /// 品名属性是否启用
        /// </summary>
        public bool ItemAttribInUse
        {

            get
            {

                // Only reports the flag; nothing in this class hides or skips a disabled
                // attribute.
                return _ItemAttribInUse;
            }

        }

        /// <summary>
        /// 品名属性值Sql类型
        /// </summary>
        private int _ItemAttribDBType;

        /// <summary>
        /// 品名属性值Sql类型
        /// </summary>
        public int ItemAttribDBType
        {

            get
            {

                // Kept as a plain int rather than an enum, so any value is accepted here and its
                // meaning is left to the code that reads it.
                return _ItemAttribDBType;
            }

        }

        /// <summary>
        /// 品名属性小数位数
        /// </summary>
        private short _ItemAttribNumScale;

        /// <summary>
        /// 品名属性小数位数
        /// </summary>
        public short ItemAttribNumScale
        {

            get
            {

                // Stored as given with no range check; a negative value or one too large for the
                // column is not rejected here.
                return _ItemAttribNumScale;
            }

        }

        /// <summary>
        /// 控制码类别ID
        /// </summary>
        private int _NCodeClassID;

        /// <summary>
        /// 控制码类别ID
        /// </summary>
        public int NCodeClassID
        {

            get
            {

                // The ID and NCodeClassName are set from separate arguments and are not checked
                // against each other, so callers must keep the pair consistent.
                return _NCodeClassID;
            }

        }

        /// <summary>
        /// 控制码类别名
        /// </summary>
        private string _NCodeClassName;

        /// <summary>
        /// 控制码类别名
        /// </summary>
        public string NCodeClassName
        {

            get
            {

                return _NCodeClassName;
            }

        }



        /// <summary>
        /// 品名属性对象ID
        /// </summary>
        private int _BizObjID;

        /// <summary>
        /// 品名属性对象ID
        /// </summary>
        public int BizObjID
        {

            get
            {

                return _BizObjID;
            }

        }


        /// <summary>
        /// 控制码类别里的属性
        /// </summary>
        private byte _NCodeRefMember;

        /// <summary>
        /// 控制码类别里的属性
        /// </summary>
        public byte NCodeRefMember
        {

            get
            {

                // A byte, so the member number is limited to 0 through 255; the constructor takes
                // it without checking that it belongs to the category in NCodeClassID.
                return _NCodeRefMember;
            }

        }

        /// <summary>
        /// 控制码类别里的属性是否可编辑
        /// </summary>
        private bool _NCodeRefEditable;

        /// <summary>
        /// 控制码类别里的属性是否可编辑
        /// </summary>
        public bool NCodeRefEditable
        {

            get
            {

                // Taken as given even when ItemAttribIsNCode is false, so readers should check
                // that flag before relying on this one.
                return _NCodeRefEditable;
            }

        }


        /// <summary>
        /// 品名属性控件类型
        /// </summary>
        private int _ItemAttribControlType;

        /// <summary>
        /// 品名属性控件类型
        /// </summary>
        public int ItemAttribControlType
        {

            get
            {

                // Like ItemAttribDBType this is a raw int with no validation; unknown values pass
                // through unchanged.
                return _ItemAttribControlType;
            }

        }



        /// <summary>
        /// 是否控制码
        /// </summary>
        private bool _ItemAttribIsNCode;

        /// <summary>
        /// 是否控制码
        /// </summary>
        public bool ItemAttribIsNCode
        {

            get
            {

                // Independent of NCodeClassID: the constructor does not force a class ID when this
                // is true, or clear it when false.
                return _ItemAttribIsNCode;
            }

        }


        /// <summary>
        /// 自定义构造函数
        /// </summary>
        /// <param name="strItemAttribFieldName">品名属性字段名</param>
        /// <param name="strItemAttribDspName">品名属性显示名</param>
        /// <param name="strItemAttribCaption">品名属性显示标题</param>
        /// <param name="bItemAttribInUse">品名属性是否启用</param>
        /// <param name="iItemAttribDBType">品名属性值SQL类型</param>
        /// <param name="shtItemAttribNumScale">品名属性小数位数</param>
        /// <param name="iNCodeClassID">控制码类别ID</param>
        /// <param name="strNCodeClassName">控制码类别名</param>
        /// <param name="iBizObjID">品名属性对象ID</param>
        /// <param name="bytNCodeRefMember">控制码类别里的属性</param>
        /// <param name="bNCodeRefEditable">控制码类别里的属性是否可修改</param>
        /// <param name="iItemAttribControlType">品名属性控件类型</param>
        /// <param name="bItemAttribIsNCode">是否控制码</param>
        public ItemAttribConfig(string strItemAttribFieldName, string strItemAttribDspName, string strItemAttribCaption, 
            bool bItemAttribInUse, int iItemAttribDBType, short shtItemAttribNumScale, int iNCodeClassID, string strNCodeClassName, 
            int iBizObjID, byte bytNCodeRefMember, bool bNCodeRefEditable, int iItemAttribControlType, bool bItemAttribIsNCode)
        {
            //控制码类别ID,控制码类别名
            _NCodeClassID = iNCodeClassID;

            // Strings are stored exactly as passed: the constructor does no null, empty or trim
            // check, so a null name or caption comes back as null from its property.
            _NCodeClassName = strNCodeClassName;

            //品名属性字段名
            _ItemAttribFieldName = strItemAttribFieldName;

            //品名属性显示字段名
            _ItemAttribDspName = strItemAttribDspName;

            //品名属性显示标题
            _ItemAttribCaption = strItemAttribCaption;

            //品名属性是否启用
            _ItemAttribInUse = bItemAttribInUse;

            //品名属性值DB类型
            _ItemAttribDBType = iItemAttribDBType;

            //品名属性值数值类型小数点后位数
            _ItemAttribNumScale = shtItemAttribNumScale;

            //控制码类别里的属性
            _NCodeRefMember = bytNCodeRefMember;

            //控制码类别里的属性是否可编辑
            _NCodeRefEditable = bNCodeRefEditable;

            //品名属性对象ID
            _BizObjID = iBizObjID;

            //品名属性控件类型
            _ItemAttribControlType = iItemAttribControlType;

            //是否控制码
            _ItemAttribIsNCode = bItemAttribIsNCode;
        }

    }
}
