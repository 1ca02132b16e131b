namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 获取更多信息参数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void TSImportMoreDescriptionEventHandle(object sender, TSImportMoreDescriptionArgs args);
}
