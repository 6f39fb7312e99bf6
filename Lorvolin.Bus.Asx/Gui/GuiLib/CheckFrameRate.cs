/*
 * Validates a frame rate as digits-only text whose value lies within the configured minimum and
 * maximum rates.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// フレームレートをチェックする(数字のみ、最小～最大フレームレートの範囲内)
    /// </summary>
    public class CheckFrameRate : CheckInputString
    {
        private int _minRate;
        private int _maxRate;

        public CheckFrameRate(string inputData, int minLength, int maxLength, int minRate, int maxRate)
            : base(inputData, minLength, maxLength)
        {
            _minRate = minRate;
            _maxRate = maxRate;
        }

        public override bool CheckInputData()
        {
            if (!CheckLength() || !IsDigitsOnly())
            {
                return false;
            }
            int rate = int.Parse(_inputData);
            // Both bounds are inclusive: with rates 1 to 30, "30" passes and "31" fails.
            return _minRate <= rate && rate <= _maxRate;
        }
    }
}
