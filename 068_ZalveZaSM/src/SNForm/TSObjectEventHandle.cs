namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// Carries a general object payload in TSObjectEventArgs.
    /// </summary>
    public delegate void TSObjectEventHandle(object sender, TSObjectEventArgs e);
}
