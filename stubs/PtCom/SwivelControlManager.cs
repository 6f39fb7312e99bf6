// Stand-in for the control library of the USB swivel (pan-tilt) unit that turns a camera without its own pan-tilt
// (Lorvolin.Bus.Asx.Logic.Equipments.PtCom), a device whose protocol is not in the repository: the members the camera
// pan-tilt, preset and zoom components call; no unit is opened, so a command moves nothing and no preset is registered.
namespace Lorvolin.Bus.Asx.Logic.Equipments.PtCom
{
    /// <summary>
    /// 旋回台制御(カメラのホスト名ごとの旋回台へパン・チルト、停止を送る)
    /// </summary>
    public class SwivelControlManager
    {
        private static readonly SwivelControlManager _instance = new SwivelControlManager();

        /// <summary>インスタンス</summary>
        public static SwivelControlManager Instance
        {
            get { return _instance; }
        }

        private SwivelControlManager()
        {
        }

        /// <summary>パッド操作(座標方向)で旋回を始める</summary>
        public void StartPanTilt(string hostName, int coordinatesX, int coordinatesY)
        {
        }

        public void PanTiltUp(string hostName)
        {
        }

        public void PanTiltDown(string hostName)
        {
        }

        public void PanTiltLeft(string hostName)
        {
        }

        public void PanTiltRight(string hostName)
        {
        }

        public void PanTiltLeftUp(string hostName)
        {
        }

        public void PanTiltLeftDown(string hostName)
        {
        }

        public void PanTiltRightUp(string hostName)
        {
        }

        public void PanTiltRightDown(string hostName)
        {
        }

        /// <summary>旋回を止める</summary>
        public void Stop(string hostName)
        {
        }

        /// <summary>プリセットを登録する(旋回台が無いため登録されない: false)</summary>
        public bool PresetEntry(string hostName, int presetNo)
        {
            return false;
        }

        /// <summary>プリセット位置へ旋回する</summary>
        public void PresetSet(string hostName, int presetNo)
        {
        }

        /// <summary>ズーム(広角)</summary>
        public void ZoomWide(string hostName)
        {
        }

        /// <summary>ズーム(望遠)</summary>
        public void ZoomTele(string hostName)
        {
        }

        /// <summary>ズームを戻す</summary>
        public void ZoomReset(string hostName)
        {
        }
    }
}
