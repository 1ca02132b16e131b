/*
 * Declares image processing whose void ProcessImage call reports everything through events:
 * ImageState changes, a double progress value and the ImageSource result on Completed.
 */
using System;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Interfaces
{
    /// <summary>
    /// 画像を処理し、状態・進捗・完了結果をイベントで通知するロジックを定義する。
    /// </summary>
    public interface ISourceImageProcess
    {
        void ProcessImage(string sourceImage, int width = 0, int height = 0);

        // イベント
        event EventHandler<ImageState> ImageStateChanged;
        event EventHandler<double> Progress;
        event EventHandler<ImageSource> Completed;
    }
}
