/*
 * Holds integer codes for the advanced registration settings: which live targets to fetch, and
 * whether that choice can be made.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 機器登録画面（詳細設定）で使う値
    /// </summary>
    public static class RegistrationViewModel
    {
        /// <summary>ライブ取得対象（AdvancedSettingViewModel.Live の値。製品の値ではない（README））</summary>
        public static class LiveSettingCode
        {
            public const int DISABLE = 0;
            /// <summary>
            /// The live codes skip 1: DISABLE is 0 and ALL is 2.
            /// </summary>
            public const int ALL = 2;
        }

        /// <summary>ライブ取得対象の選択可否（AdvancedSettingViewModel.LiveIsEnabled の値）</summary>
        public static class IsEnabledLive
        {
            public const int DISABLE = 0;
            public const int ENABLE = 1;
        }
    }
}
