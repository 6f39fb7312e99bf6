using System;

namespace n3rConverter.ipropsapi
{
    /// <summary>
    /// エラーイベント引数
    /// </summary>
    public class OnErrorArgs : EventArgs
    {
        /// <summary>
        /// エラーコード
        /// </summary>
        public int errorCode { get; private set; }

        /// <summary>
        /// エラー内容
        /// </summary>
        public string description { get; private set; }

        /// <summary>
        /// Built from the SDK's Error callback; the code and description are passed on as given,
        /// unchecked.
        /// </summary>
        public OnErrorArgs(int errorCode, string description)
        {
            this.errorCode = errorCode;
            this.description = description;
        }
    }
}
