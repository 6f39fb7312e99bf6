namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 表示の定義
    /// </summary>
    public static class DisplayDef
    {
        /// <summary>
        /// カメラ操作パネルのページ（_commonData.cameraControlPanelPage の値: 0 操作、2/3 マイク）
        /// </summary>
        public enum CAMERA_CONTROLPANEL_PAGE
        {
            CAMERA_CONTROL_PAGE = 0,
            CAMERA_SETTING_PAGE = 1,
            MIC_SETTING_PAGE = 2,
        }
    }
}
