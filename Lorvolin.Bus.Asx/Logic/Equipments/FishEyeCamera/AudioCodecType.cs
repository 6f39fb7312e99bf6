/*
 * Names the audio codec in use, from None as 0 to AAC as 3.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 音声CODEC
    /// </summary>
    public enum AudioCodecType
    {
        None = 0,
        G726 = 1,
        G711 = 2,
        AAC = 3,
    }
}
