using System.Collections;
using System.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 顔照合のカメラ設定ダイアログ(FaceCameraSettingWindow)のカメラ1台の行
    /// </summary>
    public class FaceCameraSettingViewModel
    {
        /// <summary>サーバー内のCH</summary>
        public int CH { get; set; }

        /// <summary>カメラ名称</summary>
        public string CameraName { get; set; }

        /// <summary>表示カタログ名称</summary>
        public string DispCatalogName { get; set; }

        /// <summary>パンチルトの選択肢(Text, Value)</summary>
        public DataTable PantiltCmb { get; set; }

        /// <summary>パンチルト種別</summary>
        public int PanTiltType { get; set; }

        /// <summary>IPアドレス</summary>
        public string IpAddress { get; set; }

        /// <summary>チャンネルID</summary>
        public int ChannelId { get; set; }

        /// <summary>取得先カメラの選択肢(Display, Value)</summary>
        public IList GetTarget { get; set; }

        /// <summary>選んだ取得先カメラ(カメラID)</summary>
        public int SelectedTargetValue { get; set; }
    }
}
