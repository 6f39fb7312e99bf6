namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// CameraSettingBitrate.xmlの定義
    /// </summary>
    [XmlRootAttribute("root")]
    public class CameraSettingBitrate
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String XML_FILENAME = @"\CameraSettingBitrate.xml";

        /// <summary>
        /// 属性:version
        /// </summary>
        [XmlAttribute("version")]
        public String version { get; set; }

        /// <summary>
        /// 要素:bitratelist
        /// </summary>
        [XmlElement("bitratelist")]
        public bitratelist bitratelist { get; set; }

        /// <summary>
        /// 要素:bitratetablelist
        /// </summary>
        [XmlElement("bitratetablelist")]
        public bitratetablelist bitratetablelist { get; set; }
    }

    /// <summary>
    /// 要素：<bitratelist>の定義
    /// </summary>
    public class bitratelist
    {
        /// <summary>
        /// 要素：<bitrate>
        /// </summary>
        [XmlElement("bitrate")]
        public List<bitratelistitem> bitrate { get; set; }
    }

    /// <summary>
    /// 要素：ビットレート情報の定義
    /// </summary>
    public class bitratelistitem
    {
        /// <summary>
        /// 属性：id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性：value（kbps）
        /// </summary>
        [XmlAttribute("value")]
        public int value { get; set; }
    }

    /// <summary>
    /// 要素：<bitratetablelist>の定義
    /// </summary>
    public class bitratetablelist
    {
        /// <summary>
        /// 要素：<bitratetable>
        /// </summary>
        [XmlElement("bitratetable")]
        public List<bitratetable> bitratetable { get; set; }
    }

    /// <summary>
    /// 要素：ビットレート表の定義
    /// </summary>
    public class bitratetable
    {
        /// <summary>
        /// 属性：id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 要素：<comp>（圧縮方式・解像度ごとのビットレート）
        /// </summary>
        [XmlElement("comp")]
        public List<bitratecomp> complist { get; set; }
    }

    /// <summary>
    /// 要素：圧縮方式・解像度ごとのビットレートの定義
    /// </summary>
    public class bitratecomp
    {
        /// <summary>
        /// 属性：id（圧縮方式）
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性：resolutionid
        /// </summary>
        [XmlAttribute("resolutionid")]
        public int resolutionid { get; set; }

        /// <summary>
        /// 要素：<bitrate>（レート・画質ごとのビットレートID）
        /// </summary>
        [XmlElement("bitrate")]
        public List<bitratevalue> bitratelist { get; set; }
    }

    /// <summary>
    /// 要素：レート・画質ごとのビットレートIDの定義
    /// </summary>
    public class bitratevalue
    {
        /// <summary>
        /// 属性：rate
        /// </summary>
        [XmlAttribute("rate")]
        public int rate { get; set; }

        /// <summary>
        /// 属性：quality
        /// </summary>
        [XmlAttribute("quality")]
        public int quality { get; set; }

        /// <summary>
        /// 属性：smartcoding
        /// </summary>
        [XmlAttribute("smartcoding")]
        public int smartCoding { get; set; }

        /// <summary>
        /// 属性：value（ビットレートID）
        /// </summary>
        [XmlAttribute("value")]
        public int value { get; set; }
    }
}
