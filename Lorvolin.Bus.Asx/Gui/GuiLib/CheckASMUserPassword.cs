/*
 * Validates a user password: the length must be in bounds, only printable ASCII is allowed, and
 * under the JIS policy it needs at least one letter and one digit.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// ASMユーザーのパスワードをチェックする(半角英数字記号のみ、パスワードポリシーに従う)
    /// </summary>
    public class CheckASMUserPassword : CheckInputString
    {
        /// <summary>
        /// パスワードポリシー(システム設定 PASSWORD_POLICY の値)
        /// </summary>
        public enum PolicyType
        {
            /// <summary>0 : 標準</summary>
            None = 0,
            /// <summary>1 : JIS規格に遵守(英字と数字を両方含む)</summary>
            JIS = 1,
        }

        private PolicyType _policy;

        public CheckASMUserPassword(string inputData, int minLength, int maxLength, PolicyType policy)
            : base(inputData, minLength, maxLength)
        {
            _policy = policy;
        }

        public override bool CheckInputData()
        {
            // Allowed characters run from '!' to '~', so spaces, control characters and non-ASCII
            // text all fail.
            if (!CheckLength() || !_inputData.All(c => c > ' ' && c <= '~'))
            {
                return false;
            }
            if (_policy == PolicyType.JIS)
            {
                // Only ASCII letters and digits count here. Under JIS, "abc123" passes while
                // "abcdef" and "123456" fail.
                return _inputData.Any(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                    && _inputData.Any(c => c >= '0' && c <= '9');
            }
            return true;
        }
    }
}
