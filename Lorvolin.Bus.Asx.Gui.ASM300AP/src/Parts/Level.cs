namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// ユーザーレベル
    /// </summary>
    public enum Level
    {
        /// <summary>レベル0</summary>
        LV0,
    }
}
