namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// カメラの検索・IPアドレス設定
    /// </summary>
    public class BootpCamera : ProtocolBootP
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nicNo">NIC番号</param>
        public BootpCamera(int nicNo) : base(nicNo)
        {
        }

        /// <summary>機器種別</summary>
        protected override string DeviceKind
        {
            get { return "CAM"; }
        }
    }
}
