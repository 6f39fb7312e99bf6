using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// POSトランザクションデータ（ルート要素）
    /// </summary>
    [XmlRoot("Pos")]
    public class Pos
    {
        /// <summary>POS種別</summary>
        [XmlAttribute("Type")]
        public string Type { get; set; }

        /// <summary>バージョン</summary>
        [XmlAttribute("Version")]
        public string Version { get; set; }

        /// <summary>トランザクション情報</summary>
        [XmlElement("TD")]
        public transaction TD { get; set; }

        /// <summary>レシート（無い場合は出力しない）</summary>
        [XmlElement("RT")]
        public receipt RT { get; set; }

        /// <summary>備考（無い場合は出力しない）</summary>
        [XmlElement("NOTE")]
        public note NOTE { get; set; }
    }
}
