/*
 * Holds the text content of the RecorderName element.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// レコーダー名
    /// </summary>
    public class recordername
    {
        [XmlText]
        public string Value { get; set; }
    }
}
