/*
 * Validates a name as text of in-range length with no control characters and none of the
 * characters in INVALID_CHARS, which include the underscore.
 */
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 名称をチェックする(制御文字とファイル名・CSVに使えない記号、アンダーバーは不可)
    /// </summary>
    public class CheckStringName : CheckInputString
    {
        /// <summary>名称に使用できない文字</summary>
        private const string INVALID_CHARS = "\\/:*?\"<>|,_";

        public CheckStringName(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            if (!CheckLength())
            {
                return false;
            }
            // Any other character passes, including spaces and non-ASCII letters.
            return _inputData.All(c => !char.IsControl(c) && INVALID_CHARS.IndexOf(c) < 0);
        }
    }
}
