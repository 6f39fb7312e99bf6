/*
 * Uses the CheckHttpPortNo rules unchanged: a port from 1 to 65535, or empty text when the minimum
 * length is 0.
 */
namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 機器のポート番号(数字のみ、1～65535)をチェックする
    /// </summary>
    public class CheckEquipmentHttpPortNo : CheckHttpPortNo
    {
        public CheckEquipmentHttpPortNo(string inputData, int minLength, int maxLength)
            : base(inputData, minLength, maxLength)
        {
        }
    }
}
