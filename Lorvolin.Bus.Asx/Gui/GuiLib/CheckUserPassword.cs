/*
 * Validates a device password as text of in-range length using only printable ASCII from '!' to
 * '~', so spaces, control characters and non-ASCII text fail.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 機器のパスワードをチェックする(半角英数字記号のみ)
    /// </summary>
    public class CheckUserPassword : CheckInputString
    {
        public CheckUserPassword(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            if (!CheckLength())
            {
                return false;
            }
            return _inputData.All(c => c > ' ' && c <= '~');
        }
    }
}
