namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// CameraSettingResolution.xmlの定義
    /// </summary>
    [XmlRootAttribute("root")]
    public class CameraSettingResolution
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String XML_FILENAME = @"\CameraSettingResolution.xml";


        /// <summary>
        /// 属性:version
        /// </summary>
        [XmlAttribute("version")]
        public String version { get; set; }

        /// <summary>
        /// 要素:resolutionlist
        /// </summary>
        [XmlElement("resolutionlist")]
        public resolutionlist resolutionlist { get; set; }

        /// <summary>
        /// 要素:imagepatternlist
        /// </summary>
        [XmlElement("imagepatternlist")]
        public imagepatternlist imagepatternlist { get; set; }

        /// <summary>
        /// 要素:resolutiontypelist
        /// </summary>
        [XmlElement("typelist")]
        public resolutiontypelist typelist { get; set; }
    }

    /// <summary>
    /// 要素：<resolutionlist>の定義
    /// </summary>
    public class resolutionlist
    {
        /// <summary>
        /// 属性：defaultid
        /// </summary>
        [XmlAttribute("defaultid")]
        public int defaultid { get; set; }

        /// <summary>
        /// 要素：<resolution>
        /// </summary>
        [XmlElement("resolution")]
        public List<resolution> resolution { get; set; }
    }

    /// <summary>
    /// 要素：解像度情報の定義
    /// </summary>
    public class resolution
    {
        /// <summary>
        /// 属性:id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性:width
        /// </summary>
        [XmlAttribute("width")]
        public int width { get; set; }

        /// <summary>
        /// 属性:height
        /// </summary>
        [XmlAttribute("height")]
        public int height { get; set; }

        /// <summary>
        /// 属性:ratio
        /// </summary>
        [XmlAttribute("ratio")]
        public String ratio { get; set; }

        /// <summary>
        /// 属性:name
        /// </summary>
        [XmlAttribute("name")]
        public String name { get; set; }

        /// <summary>
        /// 属性:display
        /// </summary>
        [XmlAttribute("display")]
        public String display { get; set; }

    }

    /// <summary>
    /// 要素：<imagepatternlist>
    /// </summary>
    public class imagepatternlist
    {
        /// <summary>
        /// 要素：<imagepattern>
        /// </summary>
        [XmlElement("imagepattern")]
        public List<imagepattern> imagepattern { get; set; }
    }

    /// <summary>
    /// 要素：<imagepattern>
    /// </summary>
    public class imagepattern
    {
        /// <summary>
        /// 属性:id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性:cgiparam
        /// </summary>
        [XmlAttribute("cgiparam")]
        public String cgiparam { get; set; }

    }

    /// <summary>
    /// 要素：resolutiontypelist
    /// </summary>
    public class resolutiontypelist
    {
        /// <summary>
        /// 要素：<type>
        /// </summary>
        [XmlElement("type")]
        public List<resolutiontype> resolutiontype { get; set; }
    }

    /// <summary>
    /// 要素：resolutiontype
    /// </summary>
    public class resolutiontype
    {
        /// <summary>
        /// 属性:id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性:defresolution
        /// </summary>
        [XmlAttribute("defresolution")]
        public int defresolution { get; set; }

        /// <summary>
        /// 要素：<resolutionid>
        /// </summary>
        [XmlElement("resolutionid")]
        public List<resolutionid> resolutionid { get; set; }
    }

    /// <summary>
    /// 要素：resolutionid
    /// </summary>
    public class resolutionid
    {
        /// <summary>
        /// 属性：value
        /// </summary>
        [XmlAttribute("value")]
        public int value { get; set; }
        /// <summary>
        /// 属性:imagepattern
        /// </summary>
        [XmlAttribute("imagepattern")]
        public int imagepattern { get; set; }
        /// <summary>
        /// 属性:defimagepatternflg
        /// </summary>
        [XmlAttribute("defimagepatternflg")]
        public int defimagepatternflg { get; set; }
    }
}
