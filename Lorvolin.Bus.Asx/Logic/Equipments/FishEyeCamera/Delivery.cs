/*
 * Video delivery methods; values are implicit, with Multicast as 0 and DualJpeg as 3.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 配信方式
    /// </summary>
    public enum Delivery
    {
        Multicast,
        AutoUnicast,
        ManualUnicast,
        DualJpeg,
    }
}
