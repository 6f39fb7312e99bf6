namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// Backed by a byte, so it can hold at most 256 values.
    /// </summary>
    public enum ASMServiceType : byte
    {
        /// <summary>
        /// Values follow declaration order from 0, so new entries belong at the end.
        /// </summary>
        AutoDeleter,
        SyteTix,
        ASM300TimeLineService,
        ASM300HTTPReceiveService,
        ASDB,
        ASMServiceManager,
        ASM300HDDSMARTInfoService
    }
}
