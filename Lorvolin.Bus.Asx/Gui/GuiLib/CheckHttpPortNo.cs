/*
 * Validates a port as length-checked, digits-only text from 1 to 65535; the other port checks
 * reuse this rule.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// ポート番号(数字のみ、1～65535)をチェックする
    /// 最小文字数0なら未入力を許す
    /// </summary>
    public class CheckHttpPortNo : CheckInputString
    {
        public CheckHttpPortNo(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            if (!CheckLength())
            {
                return false;
            }
            // Empty text can only get here when the minimum length is 0, so an unset port counts
            // as valid.
            if (_inputData.Length == 0)
            {
                return true;
            }
            if (!IsDigitsOnly())
            {
                return false;
            }
            int port = int.Parse(_inputData);
            // Under this rule "0" and "65536" both fail.
            return 1 <= port && port <= 65535;
        }
    }
}
