/*
 * Event data carrying the text entered when the filter button is pressed; the string is set once
 * in the constructor and is read-only afterward.
 */
using System;

namespace ASM300PluginSDK.CustomControl
{
    /// <summary>
    /// フィルタボタン押下時の引数
    /// </summary>
    public class FilterButtonClickEventArgs : EventArgs
    {
        /// <summary> 入力文字列 </summary>
        public string InputString { get; }

        public FilterButtonClickEventArgs(string inputString)
        {
            InputString = inputString;
        }
    }
}
