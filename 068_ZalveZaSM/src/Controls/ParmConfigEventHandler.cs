namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// Passes configuration through the IParmConfigArgs interface, not a concrete type.
    /// </summary>
    public delegate void ParmConfigEventHandler(object sender, IParmConfigArgs args);
}
