/*
 * Numbers the SD card slots 1 and 2, with 0 as DUMMY.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SDメモリカードのスロット(FoFtpFileListInfoDisp.sdDevice)
    /// </summary>
    public enum SD_DEVICE
    {
        DUMMY = 0,
        SD1 = 1,
        SD2 = 2,
    }
}
