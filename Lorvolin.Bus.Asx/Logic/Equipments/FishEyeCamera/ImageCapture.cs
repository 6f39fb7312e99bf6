/*
 * Capture modes, numbered implicitly from None as 0.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 撮像モード
    /// </summary>
    public enum ImageCapture
    {
        /// <summary>
        /// Values count up from None, so Mode6 sits after Mode12_5 and takes the highest number
        /// rather than one next to Mode5.
        /// </summary>
        None,
        ModeVGA,
        ModeD1,
        Mode13,
        Mode2,
        Mode3,
        Mode4,
        Mode5,
        Mode8,
        Mode9,
        Mode12_5,
        /// <summary>H.265カメラのライブ表示が名前を使う撮像モード(getuidの値はリポジトリに無い)</summary>
        Mode6,
    }
}
