namespace UpdateCom.Helpers
{
    /// <summary>
    /// Declaration order does not matter to the mappings, which switch on names; English is the
    /// fallback everywhere.
    /// </summary>
    public enum LanguageType
    {
        CNTaiWan, //繁体中文
        Chinese, //简体中文
        Korean,   //韩语
        Italian,  //意大利
        Arabic,    //阿拉伯
        Portuguese,   //葡萄牙
        Russian,      //俄罗斯
        Japanese,      //日本
        French,       //法语
        Spanish,          //西班牙语
        German,           //德语

        English,   //英语

        Dutch,      //荷兰语
        Hindi,      //印度
        Indonesian, //印尼
        Thai,       //泰国
        Turkish,    //土耳其
    }
}
