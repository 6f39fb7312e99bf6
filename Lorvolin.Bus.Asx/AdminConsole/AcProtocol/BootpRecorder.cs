namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// レコーダーの検索・IPアドレス設定
    /// </summary>
    public class BootpRecorder : ProtocolBootP
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nicNo">NIC番号</param>
        public BootpRecorder(int nicNo) : base(nicNo)
        {
        }

        /// <summary>機器種別</summary>
        protected override string DeviceKind
        {
            get { return "REC"; }
        }
    }
}
