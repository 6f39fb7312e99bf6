namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// ライブ監視プロセス(asm300liveIP)への操作通知（ClientWcfCtrl）
    /// </summary>
    public interface ILiveIP_Operation
    {
        /// <summary>
        /// フルスクリーン表示を通知する
        /// </summary>
        void FullScreenNty(int value);
    }
}
