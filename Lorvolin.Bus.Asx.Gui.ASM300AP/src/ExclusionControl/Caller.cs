namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl
{
    /// <summary>
    /// 排他制御の発生元（CallerExt.Name の文字列順）
    /// </summary>
    public enum Caller
    {
        /// <summary>イベント</summary>
        Event = 0,
        /// <summary>GUI</summary>
        Gui = 1,
        /// <summary>外部制御</summary>
        External = 2,
    }
}
