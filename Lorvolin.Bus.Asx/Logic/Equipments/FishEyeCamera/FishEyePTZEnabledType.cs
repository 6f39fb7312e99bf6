/*
 * Tells whether PTZ is usable on a fisheye camera; None is the zero default, apart from On and
 * Off.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 魚眼カメラのPTZ利用可否
    /// </summary>
    public enum FishEyePTZEnabledType
    {
        None,
        On,
        Off,
    }
}
