using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 録画機のチャンネルごとのカメラ接続状態
    /// </summary>
    public class RecorderConnectionStatusData
    {
        /// <summary>
        /// 接続状態
        /// </summary>
        public enum ConnectionStatus
        {
            /// <summary>未接続</summary>
            未接続 = 0,
            /// <summary>正常</summary>
            正常 = 1,
        }

        /// <summary>
        /// チャンネル番号 → 接続状態(ConnectionStatusの値)
        /// </summary>
        public Dictionary<int, int> CamConnectChannel { get; } = new Dictionary<int, int>();
    }
}
