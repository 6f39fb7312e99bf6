/*
 * Keeps the broker connection settings in memory as one static "broker" XElement. SetBrokerNode
 * replaces the whole element, and GetBrokerNode copies its attributes into a new ServerInfo. A
 * null ip or port is stored as "" and reads back as "". A null password or fmsid leaves that
 * attribute out, because XElement ignores null content, so it reads back as null.
 */
using System.Xml.Linq;

namespace PersonRegist
{
    /// <summary>
    /// 接続先（ブローカー）の設定
    /// </summary>
    public static class XmlConfig
    {
        /// <summary>
        /// サーバー情報
        /// </summary>
        public class ServerInfo
        {
            public string IpAddr { get; set; }
            public string Port { get; set; }
            public string PassWord { get; set; }
            public string FmsId { get; set; }
        }

        /// <summary>
        /// Before any SetBrokerNode call, the element has no attributes, so all four ServerInfo
        /// values come back null.
        /// </summary>
        private static XElement brokerNode = new XElement("broker");

        /// <summary>
        /// ブローカー情報を設定
        /// </summary>
        public static void SetBrokerNode(string ipAddress, string port, string passWd, string fmsid)
        {
            brokerNode = new XElement("broker",
                new XAttribute("ip", ipAddress ?? string.Empty),
                new XAttribute("port", port ?? string.Empty),
                passWd == null ? null : new XAttribute("password", passWd),
                fmsid == null ? null : new XAttribute("fmsid", fmsid));
        }

        /// <summary>
        /// ブローカー情報を取得
        /// </summary>
        public static ServerInfo GetBrokerNode()
        {
            ServerInfo info = new ServerInfo();
            // The explicit string conversion of a missing XAttribute gives null instead of
            // throwing.
            info.IpAddr = (string)brokerNode.Attribute("ip");
            info.Port = (string)brokerNode.Attribute("port");
            info.PassWord = (string)brokerNode.Attribute("password");
            info.FmsId = (string)brokerNode.Attribute("fmsid");
            return info;
        }
    }
}
