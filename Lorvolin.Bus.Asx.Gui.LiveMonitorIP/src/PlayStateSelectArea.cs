using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 選択エリアの再生状態(ImageAreaUC.PlayStateとくらべる値)
    /// </summary>
    public static class PlayStateSelectArea
    {
        /// <summary>停止</summary>
        public const ImageAreaUC.PlayStateType PlayStop = ImageAreaUC.PlayStateType.Stop;
    }
}
