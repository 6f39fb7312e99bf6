/*
 * Holds the text content of the StoreName element.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// 店舗名
    /// </summary>
    public class storename
    {
        [XmlText]
        public string Value { get; set; }
    }
}
