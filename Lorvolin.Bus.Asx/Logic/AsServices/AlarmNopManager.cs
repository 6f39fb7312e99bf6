/*
 * Tells whether an incoming alarm should be treated as NOP, using the nop elements of alarmnop.xml
 * held by one shared instance. The matching works as for masking, except that a match returns true
 * here. Each attribute a rule has must equal the alarm's value as text, and missing attributes act
 * as wildcards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// 無効化(NOP)するアラームの定義（alarmnop.xml）を管理するクラス
    /// 各定義（nop要素）の属性 category, id, alarm_bit, ip, camera のうち書かれたものがすべて一致すれば無効化対象です。
    /// </summary>
    public class AlarmNopManager
    {
        private const string FILE_NAME = "alarmnop.xml";

        private static readonly AlarmNopManager _instance = new AlarmNopManager();

        private List<XElement> _rules = new List<XElement>();

        private AlarmNopManager()
        {
        }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static AlarmNopManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 定義ファイルを読み込みます。
        /// </summary>
        public void Load()
        {
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), FILE_NAME);
            // The new list replaces the old one only after the file has loaded, so a load failure
            // keeps the previous rules.
            _rules = XDocument.Load(path).Root.Elements("nop").ToList();
            APLog.Print("AlarmNopManager.Load", APLog.LogLevel.Information, "Count=" + _rules.Count);
        }

        /// <summary>
        /// 拡張メッセージ付きのアラームが無効化対象かどうかを返します。
        /// </summary>
        public bool IsNopAlarm(int category, byte messageId, byte alarmBit, string ipAddress, ushort cameraNo)
        {
            // For example, a rule with only camera="4" makes every alarm from camera 4 a NOP,
            // whatever its category or IP. An empty nop element makes every alarm a NOP.
            return _rules.Any(r => Matches(r, "category", category.ToString())
                                && Matches(r, "id", messageId.ToString())
                                && Matches(r, "alarm_bit", alarmBit.ToString())
                                && Matches(r, "ip", ipAddress)
                                && Matches(r, "camera", cameraNo.ToString()));
        }

        /// <summary>
        /// 拡張メッセージのないアラームが無効化対象かどうかを返します（カテゴリを持つ定義は対象外）。
        /// </summary>
        public bool IsNopAlarmForNoExtMsg(byte alarmBit, string ipAddress, ushort cameraNo)
        {
            // Only rules without category and id can apply, because an alarm with no extended
            // message has neither value.
            return _rules.Any(r => r.Attribute("category") == null
                                && r.Attribute("id") == null
                                && Matches(r, "alarm_bit", alarmBit.ToString())
                                && Matches(r, "ip", ipAddress)
                                && Matches(r, "camera", cameraNo.ToString()));
        }

        private static bool Matches(XElement rule, string name, string value)
        {
            XAttribute attribute = rule.Attribute(name);
            return attribute == null || attribute.Value == value;
        }
    }
}
