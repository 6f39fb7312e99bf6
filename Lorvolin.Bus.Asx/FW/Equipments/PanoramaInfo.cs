/*
 * Carries a fisheye camera's panorama display settings: the panorama start angle, an upside-down
 * setting stored as an int, and a double-panorama start angle held as a double, all changeable
 * after construction.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 魚眼カメラのパノラマ表示設定
    /// </summary>
    public class PanoramaInfo
    {
        public PanoramaInfo(int panoramaStartAngle, int upsideDown, double doublePanoramaStartAngle)
        {
            PanoramaStartAngle = panoramaStartAngle;
            UpsideDown = upsideDown;
            DoublePanoramaStartAngle = doublePanoramaStartAngle;
        }

        /// <summary>パノラマの開始角度</summary>
        public int PanoramaStartAngle { get; set; }

        /// <summary>上下反転</summary>
        public int UpsideDown { get; set; }

        /// <summary>ダブルパノラマの開始角度</summary>
        public double DoublePanoramaStartAngle { get; set; }
    }
}
