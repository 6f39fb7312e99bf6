using System;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 管理コンソール共通例外（エラーコード付き）
    /// </summary>
    public class AdminConsoleException : Exception
    {
        private readonly int m_errorCode;

        /// <summary>エラーコード</summary>
        public int ErrorCode
        {
            get { return m_errorCode; }
        }

        public AdminConsoleException(int errorCode)
            : base("AdminConsole error " + errorCode)
        {
            m_errorCode = errorCode;
        }
    }
}
