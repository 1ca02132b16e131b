/*
 * Carries a numeric structure id and its combined code-and-name text as a read-only pair. Both
 * values are fixed once by the constructor and can only be read back through the getters.
 */
namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 添加结构时使用
    /// </summary>
    public class AddStructArgs
    {

        /// <summary>
        /// BOMDoorStruct表里的GUID 主健
        /// </summary>
        private long lBOMDoorStructID;
        /// <summary>
        /// BOMDoorStruct表里的GUID 主健
        /// </summary>
        public long BOMDoorStructID
        {
            get { return lBOMDoorStructID; }
        }

        /// <summary>
        /// BOMDoorStruct表的编码，名称
        /// </summary>
        private string strBOMDoorStructNCodeName;
        /// <summary>
        /// BOMDoorStruct表的编码，名称
        /// </summary>
        public string BOMDoorStructNCodeName
        {
            get { return strBOMDoorStructNCodeName; }
        }

        /// <summary>
        /// Both arguments are stored exactly as given, with no checks, so a zero id or a null name
        /// reaches the getters unchanged.
        /// </summary>
        public AddStructArgs(long lBOMDoorStructID, string strBOMDoorStructNCodeName)
        {
            this.lBOMDoorStructID = lBOMDoorStructID;
            this.strBOMDoorStructNCodeName = strBOMDoorStructNCodeName;
        }

    }

}
