namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// CAL（同時アクセスライセンス）設定のデータモデルクラス
    /// </summary>
    public class CalSettingDataModel
    {
        /// <summary>
        /// CALサーバー以外の選択肢（CALサーバーIDと同じ並びで使う）
        /// </summary>
        public enum LocalOptionServerType
        {
            /// <summary>ローカル端末（CALサーバーIDは1から）</summary>
            Local = 0,
        }
    }
}
