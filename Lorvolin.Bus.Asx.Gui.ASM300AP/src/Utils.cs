using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// 運用画面全体で共有する値
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// ログオンユーザの管理者種別(ログオン時と設定画面を開いた時に設定)
        /// </summary>
        public static AdminType AdminFlag { get; set; }

        /// <summary>
        /// 音声ファイル登録の使用許諾を次回から表示しない
        /// </summary>
        public static bool EULANextNoShow { get; set; }

        /// <summary>
        /// 全機器一覧(機器ツリー更新時に取得した一覧)
        /// </summary>
        public static Collection<EquipmentModel> EquipmentModelsList { get; set; }
    }
}
