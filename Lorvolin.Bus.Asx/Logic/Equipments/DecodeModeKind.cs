namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// デコードモード(レジストリ ASM300_Setting DecodeMode/H265DecodeMode)
    /// </summary>
    public enum DecodeModeKind
    {
        /// <summary>
        /// 拡張(ハードウェアデコード)
        /// </summary>
        EnhancedMode = 1,
    }
}
