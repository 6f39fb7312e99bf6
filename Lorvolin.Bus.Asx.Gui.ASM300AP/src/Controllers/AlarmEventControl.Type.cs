/*
 * Names the three buttons of the alarm notification banner.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラームイベントコントロール（アラーム通知バナーで押されたボタン）
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// 通知バナーで選ばれた操作（閉じる・再生・ライブ）
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Implicit values 0, 1 and 2 in declaration order.
            /// </summary>
            Close,
            PLAY,
            LIVE,
        }
    }
}
