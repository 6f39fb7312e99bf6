/*
 * Holds the EndTime element's text, unparsed.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// トランザクション終了日時
    /// </summary>
    public class transactionEndTime
    {
        [XmlText]
        public string Value { get; set; }
    }
}
