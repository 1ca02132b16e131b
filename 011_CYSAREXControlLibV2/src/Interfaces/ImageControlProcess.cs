namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface ImageControlProcess
    {
        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="sourceImage"> 图片url</param>
        /// <param name="width">原始图片宽</param>
        /// <param name="height">原始图片高</param>
        void Loaded(string sourceImage, int width = 0, int height = 0);
    }
}
