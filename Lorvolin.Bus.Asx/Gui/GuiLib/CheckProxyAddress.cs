/*
 * Validates a proxy address with the CheckAddress rules but handles empty text separately.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// プロキシアドレスをチェックする(最小文字数0なら未入力=プロキシなしを許す)
    /// </summary>
    public class CheckProxyAddress : CheckAddress
    {
        public CheckProxyAddress(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }

        public override bool CheckInputData()
        {
            // Empty text, meaning no proxy, is valid only when the minimum length is 0.
            if (_inputData.Length == 0)
            {
                return _minLength == 0;
            }
            return base.CheckInputData();
        }
    }
}
