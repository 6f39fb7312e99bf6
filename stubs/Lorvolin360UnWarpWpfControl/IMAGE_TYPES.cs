// Stand-in for Lorvolin360UnWarpWpfControl.IMAGE_TYPES (fisheye dewarp control): the display
// types of a dewarped fisheye image.
namespace Lorvolin360UnWarpWpfControl
{
    public enum IMAGE_TYPES
    {
        UNKNOWN = 0,
        IMAGE_TYPES_FISH_EYE = 1,
        WALL = 2,
        VIEW_3D = 3
    }
}
