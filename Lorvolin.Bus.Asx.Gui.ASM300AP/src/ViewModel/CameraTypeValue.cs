namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// カメラ種別（AdvancedSettingViewModel.CameraType の値。201 は連動を外した時に戻す値、Linked は製品の値ではない（README））
    /// </summary>
    public static class CameraTypeValue
    {
        /// <summary>通常</summary>
        public const int Normal = 201;

        /// <summary>連動カメラ</summary>
        public const int Linked = 202;
    }
}
