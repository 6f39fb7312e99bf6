using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public partial class AlarmEventControl
    {
        /// <summary>
        /// アラーム自動再生の事前再生時間（秒、定数定義 AlarmPrePlayTime）
        /// </summary>
        private static int GetAlarmPrePlayTime()
        {
            return ConstantManager.Instance.GetAsInt("AlarmPrePlayTime");
        }

        /// <summary>
        /// アラーム自動再生で再生するか（定数定義 AlarmAutoPlayType が 1 なら再生、それ以外は一時停止）
        /// </summary>
        private static bool GetAlarmAutoPlayType()
        {
            return ConstantManager.Instance.GetAsInt("AlarmAutoPlayType") == 1;
        }
    }
}
