/*
 * Off and On are 0 and 1; On_image, Off_image and None follow as 2, 3 and 4.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// マルチキャスト自動設定
    /// </summary>
    public enum MultiAutoSetting
    {
        Off = 0,
        On = 1,
        On_image,
        Off_image,
        None,
    }
}
