namespace ZENROVIO.DBWork.SSDBWork
{
    /// <summary>The SB BLL objects' database hook (this.SSDBInit() in their constructors); nothing in the files shows more.</summary>
    public static class SSDBWorkExtensions
    {
        public static void SSDBInit(this object bll) { }
    }
}
