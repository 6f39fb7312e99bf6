namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// CameraSettingQuality.xmlの定義
    /// </summary>
    [XmlRootAttribute("root")]
    public class CameraSettingQuality
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String XML_FILENAME = @"\CameraSettingQuality.xml";

        /// <summary>
        /// 属性:version
        /// </summary>
        [XmlAttribute("version")]
        public String version { get; set; }

        /// <summary>
        /// 要素:qualitylist
        /// </summary>
        [XmlElement("qualitylist")]
        public qualitylist qualitylist { get; set; }

        /// <summary>
        /// 要素:qualitytypelist
        /// </summary>
        [XmlElement("typelist")]
        public qualitytypelist typelist { get; set; }
    }

    /// <summary>
    /// 要素：<qualitylist>の定義
    /// </summary>
    public class qualitylist
    {
        /// <summary>
        /// 属性：defaultid
        /// </summary>
        [XmlAttribute("defaultid")]
        public int defaultid { get; set; }

        /// <summary>
        /// 要素：<quality>
        /// </summary>
        [XmlElement("quality")]
        public List<quality> quality { get; set; }
    }

    /// <summary>
    /// 要素：画質情報の定義
    /// </summary>
    public class quality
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
        /// 属性:display
        /// </summary>
        [XmlAttribute("display")]
        public String display { get; set; }

    }

    /// <summary>
    /// 要素：qualitytypelist
    /// </summary>
    public class qualitytypelist
    {
        /// <summary>
        /// 要素：<type>
        /// </summary>
        [XmlElement("type")]
        public List<qualitytype> qualitytype { get; set; }
    }

    /// <summary>
    /// 要素：qualitytype
    /// </summary>
    public class qualitytype
    {
        /// <summary>
        /// 属性:id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性:defquality
        /// </summary>
        [XmlAttribute("defquality")]
        public int defquality { get; set; }

        /// <summary>
        /// 要素：<qualityid>
        /// </summary>
        [XmlElement("qualityid")]
        public List<qualityid> qualityid { get; set; }
    }

    /// <summary>
    /// 要素：qualityid
    /// </summary>
    public class qualityid
    {
        /// <summary>
        /// 属性：value
        /// </summary>
        [XmlAttribute("value")]
        public int value { get; set; }
    }
}
