namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// 動作モード(定数定義 HSMode の値)
    /// </summary>
    public enum HSModeType
    {
        /// <summary>プロセスモード(階層ツリーを使わない)</summary>
        PROCESS = 1,
    }
}
