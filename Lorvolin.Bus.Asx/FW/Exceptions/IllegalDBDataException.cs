using System;

namespace Lorvolin.Bus.Asx.FW.Exceptions
{
    /// <summary>
    /// データベースから取得したデータが不正(取得できない)
    /// </summary>
    [Serializable]
    public class IllegalDBDataException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public IllegalDBDataException(string message)
            : base(message)
        {
        }
    }
}
