/*
 * Maps the TD element's five children, each a wrapper whose text is its value; a child missing
 * from the XML leaves its property null, and the times stay as text.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// トランザクション情報
    /// </summary>
    public class transaction
    {
        [XmlElement("StoreName")]
        public storename StoreName { get; set; }

        [XmlElement("RecorderName")]
        public recordername RecorderName { get; set; }

        [XmlElement("CameraName")]
        public cameraname CameraName { get; set; }

        [XmlElement("StartTime")]
        public transactionStartTime StartTime { get; set; }

        [XmlElement("EndTime")]
        public transactionEndTime EndTime { get; set; }
    }
}
