/*
 * Carries a fisheye camera preset position as roll, pitch, yaw and zoom values, set by the
 * constructor and changeable afterwards.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 魚眼カメラのプリセット位置（ロール・ピッチ・ヨー・ズーム）
    /// </summary>
    public class PresetInfo
    {
        public PresetInfo(double roll, double pitch, double yaw, double zoom)
        {
            Roll = roll;
            Pitch = pitch;
            Yaw = yaw;
            Zoom = zoom;
        }

        public double Roll { get; set; }

        public double Pitch { get; set; }

        public double Yaw { get; set; }

        public double Zoom { get; set; }
    }
}
