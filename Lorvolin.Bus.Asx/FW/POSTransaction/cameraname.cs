/*
 * Holds the text content of the CameraName element.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// カメラ名
    /// </summary>
    public class cameraname
    {
        [XmlText]
        public string Value { get; set; }
    }
}
