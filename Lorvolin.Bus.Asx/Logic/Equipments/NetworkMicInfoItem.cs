/*
 * Holds one recorder channel's mic entry: channel, name, address, HTTP port and mic setting, all
 * fixed at construction. The port is parsed from text up front, so a bad port fails construction.
 * Ch and ID both return the channel, and IPAddress and Port repeat the address and port. LinkageCh
 * parses the mic setting on every read.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ネットワークマイク情報(レコーダーのch毎のアドレス、HTTPポート、マイク設定)
    /// </summary>
    public class NetworkMicInfoItem
    {
        private readonly short _channel;
        private readonly string _name;
        private readonly string _address;
        private readonly int _httpPort;
        private readonly string _mic;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <exception cref="ArgumentException">HTTPポートが数値でない</exception>
        public NetworkMicInfoItem(short channel, string name, string address, string httpPort, string mic)
        {
            // The port is parsed straight into the readonly field before anything else is set.
            // "80" passes, while null, "" or "abc" throw with the parameter name httpPort.
            if (!int.TryParse(httpPort, out _httpPort))
            {
                throw new ArgumentException("HTTPポートが不正です:" + httpPort, "httpPort");
            }
            _channel = channel;
            _name = name;
            _address = address;
            _mic = mic;
        }

        public short Channel
        {
            get { return _channel; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Address
        {
            get { return _address; }
        }

        public int HttpPort
        {
            get { return _httpPort; }
        }

        public string Mic
        {
            get { return _mic; }
        }

        /// <summary>チャンネル</summary>
        public int Ch
        {
            get { return _channel; }
        }

        /// <summary>マイクのID（レコーダーのチャンネル）</summary>
        public int ID
        {
            get { return _channel; }
        }

        /// <summary>IPアドレス</summary>
        public string IPAddress
        {
            get { return _address; }
        }

        /// <summary>HTTPポート</summary>
        public int Port
        {
            get { return _httpPort; }
        }

        /// <summary>連動カメラのチャンネル（マイク設定の値、無い場合は0）</summary>
        public int LinkageCh
        {
            get
            {
                int ch;
                // "5" gives 5, while null, empty or non-numeric text gives 0, which looks the same
                // as an explicit "0".
                return int.TryParse(_mic, out ch) ? ch : 0;
            }
        }
    }
}
