using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 顔照合のカメラ設定ダイアログ(FaceCameraSettingWindow)のサーバー1台のタブ
    /// </summary>
    public class FaceServerViewModel
    {
        /// <summary>サーバーのIPアドレス</summary>
        public string ServerIpAddress { get; set; }

        /// <summary>サーバーのカメラ</summary>
        public ObservableCollection<FaceCameraSettingViewModel> Children { get; } = new ObservableCollection<FaceCameraSettingViewModel>();
    }
}
