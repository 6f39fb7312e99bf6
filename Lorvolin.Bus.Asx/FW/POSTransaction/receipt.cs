/*
 * Maps an RT element: each Line child becomes one string, and the xml:space attribute is kept in
 * Space.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// レシート（1行80文字）。xml:space で空白を保持する。
    /// </summary>
    public class receipt
    {
        [XmlAttribute("space", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string Space { get; set; }

        [XmlElement("Line")]
        public List<string> Line { get; set; }
    }
}
