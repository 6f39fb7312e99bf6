/*
 * Lists the eight directions a map camera icon can face: four sides and four diagonals.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// マップ上のカメラアイコンの向き(角度は IconButton.GetAngle)
    /// </summary>
    public enum IconDerection
    {
        ICON_CAMERA_UP,
        ICON_CAMERA_DOWN,
        ICON_CAMERA_LEFT,
        ICON_CAMERA_RIGHT,
        ICON_CAMERA_UPPER_LEFT,
        ICON_CAMERA_UPPER_RIGHT,
        ICON_CAMERA_LOWER_LEFT,
        ICON_CAMERA_LOWER_RIGHT
    }
}
