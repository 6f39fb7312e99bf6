/*
 * Validates a user ID as text of in-range length made only of ASCII letters, digits and the
 * characters _ - . @.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// ユーザーIDをチェックする(半角英数字と _ - . @ のみ)
    /// </summary>
    public class CheckUserId : CheckInputString
    {
        public CheckUserId(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            if (!CheckLength())
            {
                return false;
            }
            // "user.name@host" passes, while a space or a non-ASCII letter fails.
            return _inputData.All(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')
                || c == '_' || c == '-' || c == '.' || c == '@');
        }
    }
}
