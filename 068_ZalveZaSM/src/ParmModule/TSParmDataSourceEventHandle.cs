namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// Signals a change of data source for parameter settings.
    /// </summary>
    public delegate void TSParmDataSourceEventHandle(object sender, TSParmDataSourceArgs e);
}
