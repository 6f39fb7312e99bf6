/*
 * Uses the CheckHttpPortNo rules unchanged: a port from 1 to 65535, or empty text when the minimum
 * length is 0.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 外部連携のポート番号(数字のみ、1～65535)をチェックする
    /// </summary>
    public class CheckOuterInterfaceHttpPortNo : CheckHttpPortNo
    {
        public CheckOuterInterfaceHttpPortNo(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }
    }
}
