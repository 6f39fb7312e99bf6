/*
 * Gives how a fisheye camera is mounted; None is the zero default before a mount is set.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 魚眼カメラの取り付け方
    /// </summary>
    public enum FishEyeUpsideDownType
    {
        None,
        Wall,
        Ceiling,
        Desktop,
    }
}
