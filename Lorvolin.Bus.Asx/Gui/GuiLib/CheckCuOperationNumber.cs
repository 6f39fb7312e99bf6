/*
 * Accepts a digits-only number of at least 1 within the length bounds. The checks short-circuit,
 * so int.Parse only sees digit text, and "0" fails.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// コントローラ操作番号(カメラ・グループ・シーケンス番号)をチェックする(数字のみ、1以上)
    /// </summary>
    public class CheckCuOperationNumber : CheckInputString
    {
        public CheckCuOperationNumber(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            return CheckLength() && IsDigitsOnly() && int.Parse(_inputData) >= 1;
        }
    }
}
