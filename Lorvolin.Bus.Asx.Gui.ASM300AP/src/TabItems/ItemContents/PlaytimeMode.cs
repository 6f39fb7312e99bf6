using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 再生の状態（_playMode、録画機の PLAY_MODE の値）
    /// </summary>
    public enum PlaytimeMode
    {
        Pause = PlayMode.PlayModeFramePause,
    }
}
