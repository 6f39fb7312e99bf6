/*
 * Checks only that the text length lies within the inclusive bounds, so any characters pass.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 文字数のみをチェックする
    /// </summary>
    public class CheckInputStringLength : CheckInputString
    {
        public CheckInputStringLength(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            return CheckLength();
        }
    }
}
