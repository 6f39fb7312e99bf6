namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public partial class AlarmEventControl
    {
        /// <summary>
        /// 通知ダイアログの種別（表示位置の決め方）
        /// </summary>
        public enum DisplayType
        {
            /// <summary>なし（表示中のものだけ並べ直す）</summary>
            None,
            /// <summary>アラーム</summary>
            Alarm,
            /// <summary>機器異常・イベント</summary>
            Event,
        }
    }
}
