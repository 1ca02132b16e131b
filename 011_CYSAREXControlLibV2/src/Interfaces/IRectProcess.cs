using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Interfaces
{
    /// <summary>
    /// このインターフェイスは、ItemsControlで、マウスで矩形選択を実現するための定義です。
    /// 選択対象は<see cref="IListSeleced"/>のリストで受け渡します。
    /// </summary>
    public interface IRectProcess
    {
        /// <summary>
        /// マウスダウンイベント処理
        /// </summary>
        void MouseDown(ItemsControl itemsControl, List<IListSeleced> source, Key key, ModeType modeType);

        /// <summary>
        /// マウスアップイベント処理
        /// </summary>
        void MouseUp(ItemsControl itemsControl, List<IListSeleced> items, Key key, ModeType modeType);

        /// <summary>
        /// マウスムーブイベント処理
        /// </summary>
        void MouseMove(ItemsControl itemsControl, List<IListSeleced> adds, List<IListSeleced> removes);

        /// <summary>
        /// カーソルを設定
        /// </summary>
        void SetCursor(ItemsControl itemsControl);

        /// <summary>
        /// フィルタリング処理
        /// </summary>
        List<Type> GetFilterTypes();
    }
}
