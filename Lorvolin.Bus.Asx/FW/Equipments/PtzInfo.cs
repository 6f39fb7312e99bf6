/*
 * Carries a fisheye cut-out position as pan, tilt and zoom values, all changeable after
 * construction.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 魚眼カメラの切り出し位置（パン・チルト・ズーム）
    /// </summary>
    public class PtzInfo
    {
        public PtzInfo(double pan, double tilt, double zoom)
        {
            Pan = pan;
            Tilt = tilt;
            Zoom = zoom;
        }

        public double Pan { get; set; }

        public double Tilt { get; set; }

        public double Zoom { get; set; }
    }
}
