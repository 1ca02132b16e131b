using System;
using System.Windows;

namespace CYSAREX.ControlLibV2.Interfaces
{
    /// <summary>
    /// アイテムサイズ管理クラスのインターフェイス定義。
    /// </summary>
    public interface IItemSizeProvider
    {
        /// <summary>
        /// 指定されたアイテムに対するサイズを返す。
        /// </summary>
        /// <param name="item">サイズを必要としているアイテム</param>
        /// <param name="enum">ワープパネルのWrapモードやOrientation等の情報</param>
        /// <returns>アイテムのサイズ</returns>
        Size GetSizeForItem(object item, Enum @enum);
    }
}
