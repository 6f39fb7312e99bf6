/*
 * Exception that carries a numeric error code and, optionally, the Windows Forms control that
 * caused it. Its message is built from the code alone.
 */
using System;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 管理コンソール共通例外（エラーコード付き）
    /// </summary>
    public class AdminConsoleException : Exception
    {
        private readonly int m_errorCode;
        private readonly Control m_errorControl;

        /// <summary>エラーコード</summary>
        public int ErrorCode
        {
            get { return m_errorCode; }
        }

        /// <summary>エラーの原因になったコントロール（無ければ null）</summary>
        public Control ErrorControl
        {
            get { return m_errorControl; }
        }

        public AdminConsoleException(int errorCode)
            : this(errorCode, null)
        {
        }

        /// <summary>
        /// The one-argument constructor passes null for the control. For example, code 5 gives the
        /// message "AdminConsole error 5".
        /// </summary>
        public AdminConsoleException(int errorCode, Control errorControl)
            : base("AdminConsole error " + errorCode)
        {
            m_errorCode = errorCode;
            m_errorControl = errorControl;
        }
    }
}
