namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// CameraSetting.xmlの定義
    /// </summary>
    [XmlRootAttribute("root")]
    public class CameraSetting
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String XML_FILENAME = @"\CameraSetting.xml";

        /// <summary>
        /// 属性:version
        /// </summary>
        [XmlAttribute("version")]
        public String version { get; set; }

        /// <summary>
        /// 要素:categorylist
        /// </summary>
        [XmlElement("categorylist")]
        public categorylist categorylist { get; set; }

        /// <summary>
        /// 要素:camsettinglist（カテゴリごとのカメラ設定）
        /// </summary>
        [XmlArray("camsettinglist")]
        [XmlArrayItem("camsettings")]
        public List<camsettings> camsettinglist { get; set; }
    }

    /// <summary>
    /// 要素：<categorylist>の定義
    /// </summary>
    public class categorylist
    {
        /// <summary>
        /// 要素：<category>
        /// </summary>
        [XmlElement("category")]
        public List<category> category { get; set; }
    }

    /// <summary>
    /// 要素：カテゴリ情報の定義
    /// </summary>
    public class category
    {
        /// <summary>
        /// 属性：id
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }

        /// <summary>
        /// 属性：name
        /// </summary>
        [XmlAttribute("name")]
        public String name { get; set; }
    }

    /// <summary>
    /// 要素：カテゴリのカメラ設定一覧の定義
    /// </summary>
    public class camsettings
    {
        /// <summary>
        /// 属性：category（カテゴリID）
        /// </summary>
        [XmlAttribute("category")]
        public int category { get; set; }

        /// <summary>
        /// 要素：<camsetting>
        /// </summary>
        [XmlElement("camsetting")]
        public List<camsetting> settinglist { get; set; }
    }

    /// <summary>
    /// 要素：カメラ設定（対象モデルと設定の組み合わせ）の定義
    /// </summary>
    public class camsetting
    {
        /// <summary>
        /// 属性：defaultcomp（既定の圧縮方式）
        /// </summary>
        [XmlAttribute("defaultcomp")]
        public int defaultcomp { get; set; }

        /// <summary>
        /// 要素：<modellist>
        /// </summary>
        [XmlElement("modellist")]
        public modellist modellist { get; set; }

        /// <summary>
        /// 要素：<configrationlist>
        /// </summary>
        [XmlArray("configrationlist")]
        [XmlArrayItem("configration")]
        public List<configration> configrationlist { get; set; }
    }

    /// <summary>
    /// 要素：<modellist>の定義
    /// </summary>
    public class modellist
    {
        /// <summary>
        /// 要素：<model>
        /// </summary>
        [XmlElement("model")]
        public List<model> model { get; set; }
    }

    /// <summary>
    /// 要素：モデル情報の定義
    /// </summary>
    public class model
    {
        /// <summary>
        /// 属性：name（品番）
        /// </summary>
        [XmlAttribute("name")]
        public String name { get; set; }

        /// <summary>
        /// 属性：maxstream（最大ストリーム数）
        /// </summary>
        [XmlAttribute("maxstream")]
        public int maxstream { get; set; }

        /// <summary>
        /// 属性：quoridortype（1:クオリダー対象）
        /// </summary>
        [XmlAttribute("quoridortype")]
        public int quoridortype { get; set; }
    }

    /// <summary>
    /// 要素：設定の組み合わせの定義
    /// </summary>
    public class configration
    {
        /// <summary>
        /// 属性：stream
        /// </summary>
        [XmlAttribute("stream")]
        public int stream { get; set; }

        /// <summary>
        /// 属性：comp（圧縮方式）
        /// </summary>
        [XmlAttribute("comp")]
        public int comp { get; set; }

        /// <summary>
        /// 属性：resolution
        /// </summary>
        [XmlAttribute("resolution")]
        public int resolution { get; set; }

        /// <summary>
        /// 属性：resolutiontype
        /// </summary>
        [XmlAttribute("resolutiontype")]
        public int resolutiontype { get; set; }

        /// <summary>
        /// 属性：rate（レート種別）
        /// </summary>
        [XmlAttribute("rate")]
        public int rate { get; set; }

        /// <summary>
        /// 属性：quality（画質種別）
        /// </summary>
        [XmlAttribute("quality")]
        public int quality { get; set; }

        /// <summary>
        /// 属性：bitrate（ビットレート表）
        /// </summary>
        [XmlAttribute("bitrate")]
        public int bitrate { get; set; }

        /// <summary>
        /// 属性：recording
        /// </summary>
        [XmlAttribute("recording")]
        public int recording { get; set; }
    }
}
