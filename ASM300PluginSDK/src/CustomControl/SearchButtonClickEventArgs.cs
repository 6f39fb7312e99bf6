/*
 * Event data carrying the text entered when the search button is pressed; the string is set once
 * in the constructor and is read-only afterward.
 */
using System;

namespace ASM300PluginSDK.CustomControl
{
    /// <summary>
    /// 検索ボタン押下時の引数
    /// </summary>
    public class SearchButtonClickEventArgs : EventArgs
    {
        /// <summary> 入力文字列 </summary>
        public string InputString { get; }

        public SearchButtonClickEventArgs(string inputString)
        {
            InputString = inputString;
        }
    }
}
