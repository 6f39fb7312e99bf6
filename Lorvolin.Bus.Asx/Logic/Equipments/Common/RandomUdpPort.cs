/*
 * Hands out UDP port numbers in steps of 2 within a configurable range and wraps back to the
 * minimum. All state is static and guarded by one lock, so concurrent callers never get the same
 * step twice between resets.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// ユニキャスト(自動)受信用のUDPポート番号の払い出し
    /// </summary>
    /// <remarks>
    /// setPortDurationで決めた範囲を2つずつ(RTPとRTCP)順に払い出し、上限を超えたら下限に戻る。
    /// ActiveXが別のポートを使った時はSetCurPortで現在位置を合わせる。
    /// </remarks>
    public static class RandomUdpPort
    {
        private static readonly object _lock = new object();

        private static int _minPort = 10000;

        private static int _maxPort = 60000;

        /// <summary>
        /// Starts two below the minimum so that the first NextPortNumber returns _minPort itself
        /// (10000 by default).
        /// </summary>
        private static int _curPort = _minPort - 2;

        /// <summary>
        /// 払い出すポート番号の範囲を設定する
        /// </summary>
        /// <param name="minPort">下限</param>
        /// <param name="maxPort">上限</param>
        public static void setPortDuration(int minPort, int maxPort)
        {
            lock (_lock)
            {
                _minPort = minPort;
                _maxPort = maxPort;
                // Resets the position in the same way, so the next call returns the new minimum.
                _curPort = minPort - 2;
            }
        }

        /// <summary>
        /// 現在のポート番号を設定する(次はこの番号の次から払い出す)
        /// </summary>
        /// <param name="port">ポート番号</param>
        public static void SetCurPort(int port)
        {
            lock (_lock)
            {
                // The value is not checked. SetCurPort(20000) makes the next call return 20002,
                // and a value outside the range makes the next call wrap to the minimum.
                _curPort = port;
            }
        }

        /// <summary>
        /// 次のポート番号を払い出す
        /// </summary>
        /// <returns>ポート番号</returns>
        public static int NextPortNumber()
        {
            lock (_lock)
            {
                _curPort += 2;
                // With range 10000 to 10005 the calls return 10000, 10002 and 10004; then 10006 is
                // above the maximum, so the next call returns 10000 again.
                if (_curPort < _minPort || _curPort > _maxPort)
                {
                    _curPort = _minPort;
                }
                return _curPort;
            }
        }
    }
}
