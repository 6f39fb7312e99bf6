using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 解像度プルダウン表示応答XML(ルート要素用のクラス)
    /// </summary>
    [XmlRoot("root")]
    public class RecorderSettingResolution
    {
        /// <summary>
        /// XMLのバージョン
        /// </summary>
        [XmlAttribute("version")]
        public string version { get; set; }
        /// <summary>
        /// レコーダID取得用クラス
        /// </summary>
        [XmlElement("recorderidlist")]
        public recorderlist recorderidlist { get; set; }
        /// <summary>
        /// 撮像素子要素保存用クラス
        /// </summary>
        [XmlElement("recparametertable")]
        public recparametertable recparametertable { get; set; }
        /// <summary>
        /// カメラの型式に関連する要素保存用リストクラス
        /// </summary>
        [XmlElement("cameraresolutioninfolist")]
        public List<cameralist> cameralist { get; set; }
    }

    /// <summary>
    /// レコーダID取得用クラス
    /// </summary>
    public class recorderlist
    {
        /// <summary>
        /// レコーダIDを管理するクラスのリスト
        /// </summary>
        [XmlElement("recorderid")]
        public List<targetrecorder> recorderid { get; set; }
    }

    /// <summary>
    /// One recorderid element. The id attribute is bound to an int, so a missing attribute leaves 0
    /// here. Text that is not a number makes XmlSerializer fail the whole response, not just this
    /// entry. The other int attributes in this file (recid, resolutionid, comp, stream,
    /// imagepattern, defimagepatternflg) follow the same rule. Lists marked XmlElement have no
    /// wrapper element, so their items sit directly under the parent.
    /// </summary>
    public class targetrecorder
    {
        /// <summary>
        /// レコーダのID情報
        /// </summary>
        [XmlAttribute("id")]
        public int id { get; set; }
    }

    /// <summary>
    /// 撮像素子要素保存用クラス
    /// </summary>
    public class recparametertable
    {
        /// <summary>
        /// 参考のパラメータマスタからレコーダのIDと参考の解像度を
        /// 選択できるようにするクラスのリスト
        /// </summary>
        [XmlElement("recparameter")]
        public List<recparameter> recparameter { get; set; } 
    }

    /// <summary>
    /// 参考のパラメータマスタからレコーダのIDと参考の解像度を
    /// 選択できるようにするクラス
    /// </summary>
    public class recparameter
    {
        /// <summary>
        /// レコーダのID
        /// </summary>
        [XmlAttribute("recid")]
        public int recid { get; set; }
        /// <summary>
        /// 解像度ID
        /// </summary>
        [XmlAttribute("resolutionid")]
        public int resolutionid { get; set; }
    }

    /// <summary>
    /// カメラの型式に関連する要素保存用リフトクラス
    /// </summary>
    public class cameralist
    {
        /// <summary>
        /// バージョン
        /// </summary>
        [XmlAttribute("version")]
        public string version { get; set; }
        /// <summary>
        /// カメラの型式に関連する要素保存用インフォクラス
        /// </summary>
        [XmlElement("model")]
        public List<modelinfolist> modelinfolist { get; set; }
    }

    /// <summary>
    /// カメラの型式に関連する要素保存用インフォクラス
    /// </summary>
    public class modelinfolist
    {
        /// <summary>
        /// カメラの名前
        /// </summary>
        [XmlAttribute("name")]
        public string cameraname { get; set; }
        /// <summary>
        /// カメラ型式に関する情報
        /// </summary>
        [XmlElement("resolution")]
        public List<resolutioninfo> resolutionlist { get; set; }
    }

    /// <summary>
    /// カメラ型式に関する情報読込クラス
    /// </summary>
    public class resolutioninfo
    {
        /// <summary>
        /// 圧縮方式に関する情報
        /// </summary>
        [XmlAttribute("comp")]
        public int comp { get; set; }
        /// <summary>
        /// ストリーム番号に関する情報
        /// </summary>
        [XmlAttribute("stream")]
        public int stream { get; set; }
        /// <summary>
        /// 解像度IDに関する情報
        /// </summary>
        [XmlAttribute("resolutionid")]
        public int resolutionid { get; set; }
        /// <summary>
        /// デフォルトフレームパターンに関する情報
        /// </summary>
        [XmlAttribute("imagepattern")]
        public int imagepattern { get; set; }
        /// <summary>
        /// デフォルトフレームパターン情報使用か判断する
        /// </summary>
        [XmlAttribute("defimagepatternflg")]
        public int defimagepatternflg { get; set; }
    }
}
