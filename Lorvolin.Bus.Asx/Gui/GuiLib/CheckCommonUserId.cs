/*
 * Validates a login ID as text of in-range length made of ASCII letters and digits only. Empty
 * text passes when the minimum length is 0, since All holds when there are no characters.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 機器のログインIDをチェックする(半角英数字のみ)
    /// </summary>
    public class CheckCommonUserId : CheckInputString
    {
        public CheckCommonUserId(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            if (!CheckLength())
            {
                return false;
            }
            return _inputData.All(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'));
        }
    }
}
