namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// CameraSettingRate.xmlの定義
    /// </summary>
    [XmlRootAttribute("root")]
    public class CameraSettingRate
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String XML_FILENAME = @"\CameraSettingRate.xml";

        /// <summary>
        /// 属性:version
        /// </summary>
        [XmlAttribute("version")]
        public String version { get; set; }

        /// <summary>
        /// 要素:ratelist
        /// </summary>
        [XmlElement("ratelist")]
        public ratelist ratelist { get; set; }

        /// <summary>
        /// 要素:ratetypelist
        /// </summary>
        [XmlElement("typelist")]
        public ratetypelist typelist { get; set; }
    }

    /// <summary>
    /// 要素：<ratelist>の定義
    /// </summary>
    public class ratelist
    {
        /// <summary>
        /// 要素：<rate>
        /// </summary>
        [XmlElement("rate")]
        public List<rate> rate { get; set; }
    }

    /// <summary>
    /// 要素：フレームレートの定義
    /// </summary>
    public class rate
    {
        /// <summary>
        /// 属性:id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性:value
        /// </summary>
        [XmlAttribute("value")]
        public int value { get; set; }

        /// <summary>
        /// 属性:unit
        /// </summary>
        [XmlAttribute("unit")]
        public String unit { get; set; }

        /// <summary>
        /// 属性:display
        /// </summary>
        [XmlAttribute("display")]
        public String display { get; set; }

    }

    /// <summary>
    /// 要素：ratetypelist
    /// </summary>
    public class ratetypelist
    {
        /// <summary>
        /// 要素：<type>
        /// </summary>
        [XmlElement("type")]
        public List<ratetype> ratetype { get; set; }
    }

    /// <summary>
    /// 要素：ratetype
    /// </summary>
    public class ratetype
    {
        /// <summary>
        /// 属性:id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性:defrate
        /// </summary>
        [XmlAttribute("defrate")]
        public int defrate { get; set; }

        /// <summary>
        /// 要素：<rateid>
        /// </summary>
        [XmlElement("rateid")]
        public List<rateid> rateid { get; set; }
    }

    /// <summary>
    /// 要素：rateid
    /// </summary>
    public class rateid
    {
        /// <summary>
        /// 属性：value
        /// </summary>
        [XmlAttribute("value")]
        public int value { get; set; }
    }
}
