using System;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.GenericExtends
{
    /// <summary>
    /// 任意の型への拡張メソッド
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 対象を引数に処理を実行する(null 条件演算子と組み合わせ、null でない時だけ実行する)
        /// </summary>
        /// <typeparam name="T">対象の型</typeparam>
        /// <param name="self">対象</param>
        /// <param name="block">実行する処理</param>
        public static void Let<T>(this T self, Action<T> block)
        {
            block(self);
        }
    }
}
