/*
 * Nested types of DxfColorForm that describe a request to generate a color file.
 * GenColorFileEvnetArgs carries the wave selection, the material type, the save path, the DXF path
 * and the source color file. GenColorFileEvnetHandler is the signature for handlers that receive
 * these arguments, and enGenMaterialType lists the material kinds. All values except GenCompleted
 * are set once by the internal constructor, so only code in the same assembly can create the
 * arguments. Handlers read the values and may set GenCompleted to report the result.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.TD
{
    public partial class DxfColorForm : Form
    {
        /// <summary>
        /// 生成颜色文件事件参数
        /// </summary>
        public class GenColorFileEvnetArgs
        {
            /// <summary>
            /// 此次光谱选择的列表
            /// </summary>
            private List<WaveInfo> waveInfos;

            /// <summary>
            /// 此此生成颜色文件类型
            /// </summary>
            private enGenMaterialType genMaterialType;

            /// <summary>
            /// 此次保存颜色文件的位置
            /// </summary>
            private string toSavePath;

            /// <summary>
            /// 此次生成集文件名：如51.7040101.01.02.dxf
            /// </summary>
            private string dxfFilePath;

            /// <summary>
            /// 此次生成的colors文件信息
            /// </summary>
            private string originalColorFile;

            /// <summary>
            /// 记录是否生成成功
            /// </summary>
            private bool genCompleted;

            /// <summary>
            /// 光谱选择的列表
            /// </summary>
            public List<WaveInfo> WaveInfos
            {
                // Returns the same list reference that was passed to the constructor, so a handler
                // that changes its contents also changes the caller's list.
                get { return waveInfos; }
            }
            /// <summary>
            ///生成材质的类型
            /// </summary>
            public enGenMaterialType GenMaterialType
            {
                get { return genMaterialType; }
            }
            /// <summary>
            /// 存储的路径
            /// </summary>
            public string ToSavePath
            {
                get { return toSavePath; }
            }

            /// <summary>
            /// Dxf的路径
            /// </summary>
            public string DxfFilePath
            {
                get { return dxfFilePath; }
            }

            /// <summary>
            /// 源颜色文件
            /// </summary>
            public string OriginalColorFile
            {
                get { return originalColorFile; }
            }

            /// <summary>
            /// 记录是否生成成功
            /// </summary>
            public bool GenCompleted
            {
                get { return genCompleted; }
                // This is the only writable member, and a handler uses it to report whether
                // generation succeeded.
                set { genCompleted = value; }
            }

            /// <summary>
            /// 初始化此类型的参数
            /// </summary>
            /// <param name="genMaterialType"></param>
            internal GenColorFileEvnetArgs(enGenMaterialType genMaterialType, string originalColorFile, string toSavePath, string dxfFilePath, List<WaveInfo> waveInfos)
            {
                // The constructor never assigns genCompleted, so it starts as false until a
                // handler sets it.
                this.genMaterialType = genMaterialType;
                this.toSavePath = toSavePath;
                this.waveInfos = waveInfos;
                this.dxfFilePath = dxfFilePath;
                // None of the arguments is checked for null, so the getters return whatever was
                // passed in.
                this.originalColorFile = originalColorFile;
            }
        }

        /// <summary>
        /// 定义一个委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void GenColorFileEvnetHandler(object sender, GenColorFileEvnetArgs args);

        /// <summary>
        /// 生成Dxf颜色枚举类型
        /// </summary>
        public enum enGenMaterialType
        {
            /// <summary>
            /// The explicit values fix the numbers, so casting Frame, Stile and Fan to int gives 0,
            /// 1 and 2.
            /// </summary>
            Frame = 0,//框
            Stile = 1,//扇
            Fan = 2, //扇心
        }
    }
}
