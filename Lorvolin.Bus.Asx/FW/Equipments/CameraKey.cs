/*
 * Holds the key values for one camera under a device (ID, channel number, direct-connection flag
 * and time zone); the constructor sets them once and the private setters keep outside code from
 * changing them.
 */
namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// カメラのキー情報(機器の配下のカメラ)
    /// </summary>
    public class CameraKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="channelNo">チャンネル番号</param>
        /// <param name="direct">カメラ直接接続か</param>
        /// <param name="timeZone">タイムゾーン</param>
        public CameraKey(int cameraId, short channelNo, bool direct, int timeZone)
        {
            // Values are stored exactly as passed, with no range or sign checks, so a zero or
            // negative ID or channel is kept unchanged.
            CameraId = cameraId;
            ChannelNo = channelNo;
            Direct = direct;
            TimeZone = timeZone;
        }

        /// <summary>カメラID</summary>
        public int CameraId { get; private set; }

        /// <summary>チャンネル番号</summary>
        public short ChannelNo { get; private set; }

        /// <summary>カメラ直接接続か</summary>
        public bool Direct { get; private set; }

        /// <summary>タイムゾーン</summary>
        public int TimeZone { get; private set; }
    }
}
