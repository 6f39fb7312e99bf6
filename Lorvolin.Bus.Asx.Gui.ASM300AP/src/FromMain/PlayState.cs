/*
 * Gives each play-state icon of the POS search screen the recorder's PlayMode value, so a state
 * can be cast directly between the two enums.
 */
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索画面の再生状態アイコンの状態(レコーダーの再生状態 PLAY_MODE の値、PlayMode と同じ)
    /// </summary>
    public enum PlayState
    {
        STOP = PlayMode.PlayModeStop,
        FF_F1 = PlayMode.PlayModeNormalPlay,
        FF_F2 = PlayMode.PlayModeNormalBackPlay,
        FR_F1 = PlayMode.PlayModeFastForward,
        FR_F2 = PlayMode.PlayModeBackFastForward,
        PAUSE = PlayMode.PlayModeFramePause,
    }
}
