/*
 * Accepts a digits-only value of at least 1 within the length bounds. "0" and "00" fail, and
 * int.Parse runs only after the digit check.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// フォントサイズをチェックする(数字のみ、1以上)
    /// </summary>
    public class CheckFontSize : CheckInputString
    {
        public CheckFontSize(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            return CheckLength() && IsDigitsOnly() && int.Parse(_inputData) >= 1;
        }
    }
}
