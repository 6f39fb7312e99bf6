/*
 * Exception for wording lookups; it carries the error code and word ID as properties and in its
 * message, e.g. code 1 with ID 42 gives "Wording error 1 (word id 42)".
 */
using System;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 文言操作の例外
    /// </summary>
    public class WordingException : Exception
    {
        /// <summary>エラーコード</summary>
        public int ErrorCode { get; private set; }

        /// <summary>対象の文言ID</summary>
        public int WordId { get; private set; }

        public WordingException(int errorCode, int wordId)
            : base("Wording error " + errorCode + " (word id " + wordId + ")")
        {
            ErrorCode = errorCode;
            WordId = wordId;
        }
    }
}
