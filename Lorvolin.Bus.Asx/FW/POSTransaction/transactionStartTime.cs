/*
 * Holds the StartTime element's text, unparsed.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// トランザクション開始日時
    /// </summary>
    public class transactionStartTime
    {
        [XmlText]
        public string Value { get; set; }
    }
}
