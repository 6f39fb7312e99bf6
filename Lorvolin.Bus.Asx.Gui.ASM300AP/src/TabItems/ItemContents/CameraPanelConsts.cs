/*
 * Names the two camera panel IDs as compile-time constants: the action panel is
 * CAMERA_CONTROL_PAGE (0) and the setting panel is CAMERA_SETTING_PAGE (1).
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// カメラパネルの定数（他の版の呼び名: DisplayDef.CAMERA_CONTROLPANEL_PAGE）
    /// </summary>
    public static class CameraPanelConsts
    {
        public const DisplayDef.CAMERA_CONTROLPANEL_PAGE cameraActionPanelID = DisplayDef.CAMERA_CONTROLPANEL_PAGE.CAMERA_CONTROL_PAGE;
        public const DisplayDef.CAMERA_CONTROLPANEL_PAGE cameraSettingPanelID = DisplayDef.CAMERA_CONTROLPANEL_PAGE.CAMERA_SETTING_PAGE;
    }
}
