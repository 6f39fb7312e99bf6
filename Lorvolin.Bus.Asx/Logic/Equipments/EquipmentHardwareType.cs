/*
 * Names the kinds of equipment, numbered 0 to 9, with Unknown as 0.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器種別
    /// </summary>
    public enum EquipmentHardwareType
    {
        Unknown = 0,
        Recorder = 1,
        Camera = 2,
        Encoder = 3,
        Decoder = 4,
        NetworkMic = 5,
        POS = 6,
        FMServer = 7,
        Normal = 8,
        FailOver = 9,
        /// <summary>
        /// CAMERA is an alias for Camera (2), so ToString on that value may give either name.
        /// </summary>
        CAMERA = Camera
    }
}
