/*
 * Holds one immutable pairing of a camera channel and a terminal number.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 端子情報(録画カメラ ch と端子番号)
    /// </summary>
    public class TerminalInfoItem
    {
        private readonly int _channel;
        private readonly long _terminal;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="channel">カメラch</param>
        /// <param name="terminal">端子番号(CAM_TBLの値)</param>
        public TerminalInfoItem(int channel, ulong terminal)
        {
            _channel = channel;
            // The unsigned value is cast to long. In an unchecked context, values above
            // long.MaxValue wrap to negatives, so ulong.MaxValue becomes -1.
            _terminal = (long)terminal;
        }

        public int Channel
        {
            get { return _channel; }
        }

        public long Terminal
        {
            get { return _terminal; }
        }
    }
}
