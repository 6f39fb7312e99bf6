namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// HDD情報の種類(HDD情報種別コンボボックスの位置)
    /// </summary>
    public enum HDDInfoType
    {
        /// <summary>HDD状態(SMART)</summary>
        HDD_SMART_INFO = 0,
        /// <summary>録画情報</summary>
        HDD_RECORDING_INFO = 1,
    }
}
