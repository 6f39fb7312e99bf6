using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// カメラのケーパビリティ情報（capabilityinfo.xmlの1要素）
    /// </summary>
    public class CapabilityInfoItem
    {
        /// <summary>
        /// 機種名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 実機名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// ケーパビリティCGIの応答文字列
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 取得結果（xmlには保存しない）
        /// </summary>
        [XmlIgnore]
        public CapabilityCgiResult Result { get; set; }

        /// <summary>
        /// 応答文字列をキーと値に分けたもの（xmlには保存しない）
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> ConvertedData { get; set; }
    }
}
