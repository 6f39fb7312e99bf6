/*
 * Maps a NOTE element: each Line child becomes one string, and the xml:space attribute is kept in
 * Space.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// 備考。xml:space で空白を保持する。
    /// </summary>
    public class note
    {
        [XmlAttribute("space", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string Space { get; set; }

        [XmlElement("Line")]
        public List<string> Line { get; set; }
    }
}
