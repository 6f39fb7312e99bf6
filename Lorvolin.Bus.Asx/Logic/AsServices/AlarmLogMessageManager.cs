/*
 * Looks up log message formats from alarmlogmessage.xml, held in one shared instance. Load turns
 * each message element into a string key built by MakeKey and stores its text attribute.
 * GetMessage builds the same kind of key from an alarm's values and returns the matching text, or
 * null. The table is replaced as a whole only after the file has been parsed.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// アラームログメッセージ定義（alarmlogmessage.xml）を管理するクラス
    /// カテゴリ・メッセージID・アラーム要因・MACアドレス・チャンネルからログメッセージの書式を引きます。
    /// MACアドレスとチャンネルを持たない定義は、MACアドレスがnullのときに使われます。
    /// </summary>
    public class AlarmLogMessageManager
    {
        private const string FILE_NAME = "alarmlogmessage.xml";

        private static readonly AlarmLogMessageManager _instance = new AlarmLogMessageManager();

        private Dictionary<string, string> _messageTable = new Dictionary<string, string>();

        private AlarmLogMessageManager()
        {
        }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static AlarmLogMessageManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 定義ファイルを読み込みます。
        /// </summary>
        public void Load()
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), FILE_NAME);
            foreach (XElement message in XDocument.Load(path).Root.Elements("message"))
            {
                // An absent alarm_bit or channel becomes 0, and an absent mac becomes an empty
                // part. For example, category 3 and id 12 with nothing else give the key
                // "3/12/0//0".
                string key = MakeKey((int)message.Attribute("category"),
                                     (int)message.Attribute("id"),
                                     (int?)message.Attribute("alarm_bit") ?? 0,
                                     (string)message.Attribute("mac"),
                                     (int?)message.Attribute("channel") ?? 0);
                // A repeated key keeps the text of the last entry. An element without text stores
                // null, which GetMessage returns just as it would for a missing entry.
                table[key] = (string)message.Attribute("text");
            }
            _messageTable = table;
            APLog.Print("AlarmLogMessageManager.Load", APLog.LogLevel.Information, "Count=" + table.Count);
        }

        /// <summary>
        /// ログメッセージの書式を取得します。
        /// </summary>
        /// <param name="category">カテゴリ</param>
        /// <param name="messageId">メッセージID</param>
        /// <param name="alarmBit">アラーム要因</param>
        /// <param name="macAddress">MACアドレス（nullは機器を問わない定義）</param>
        /// <param name="channel">チャンネル</param>
        /// <returns>書式（定義がない場合はnull）</returns>
        public string GetMessage(int category, byte messageId, byte alarmBit, string macAddress, short channel)
        {
            string format;
            // With a null MAC the channel is forced to 0, so device-independent entries match
            // whatever channel arrives. With a MAC, both it and the channel must match exactly,
            // and there is no fallback to the device-independent entry.
            if (_messageTable.TryGetValue(MakeKey(category, messageId, alarmBit, macAddress, macAddress == null ? 0 : channel), out format))
            {
                return format;
            }
            return null;
        }

        private static string MakeKey(int category, int messageId, int alarmBit, string macAddress, int channel)
        {
            // Uppercasing makes MAC matching case-insensitive, and a null MAC and an empty one
            // produce the same key.
            return category + "/" + messageId + "/" + alarmBit + "/" + (macAddress ?? "").ToUpperInvariant() + "/" + channel;
        }
    }
}
