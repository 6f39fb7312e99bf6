using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// 操作画面の状態値
    /// </summary>
    public static class OperationData
    {
        /// <summary>
        /// 再生状態（_currentState の値: レコーダーの再生状態 PlayMode と同じ）
        /// </summary>
        public enum PLAY_STATUS
        {
            PLAY_STATUS_PAUSE = PlayMode.PlayModeFramePause,
        }
    }
}
