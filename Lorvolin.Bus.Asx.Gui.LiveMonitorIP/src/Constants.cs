/*
 * Gathers the live monitor's display-mode numbers in one enum, mixing plain tile counts with
 * numbered layouts, whose value divided by 100 gives the tile count and whose remainder gives the
 * layout number.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブ専用モニタの定数
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// 表示モード(画面分割は画面数、同じ画面数の別配置は 画面数×100＋配置番号。再生ストリームのモードはMode1/Mode2)
        /// </summary>
        public enum DisplayMode
        {
            /// <summary>
            /// Mode1 also has the value 1, so a stored 1 cannot tell these two apart.
            /// </summary>
            AreaModeTypeOneMode = 1,
            AreaModeType2AMode = 201,
            AreaModeType2BMode = 202,
            AreaModeType3AMode = 301,
            AreaModeType3BMode = 302,
            AreaModeType3CMode = 303,
            AreaModeType4Mode = 4,
            AreaModeType4AMode = 401,
            AreaModeType4BMode = 402,
            /// <summary>
            /// For example, 403 gives 403 / 100 = 4 tiles and 403 % 100 = layout 3.
            /// </summary>
            AreaModeType4CMode = 403,
            AreaModeType4DMode = 404,
            AreaModeType4EMode = 405,
            AreaModeType4MMode = 406,
            AreaModeType5Mode = 5,
            AreaModeType6Mode = 6,
            AreaModeType6AMode = 601,
            AreaModeType6BMode = 602,
            AreaModeType6CMode = 603,
            AreaModeType7Mode = 7,
            AreaModeType7AMode = 701,
            AreaModeType8AMode = 8,
            AreaModeType9Mode = 9,
            /// <summary>
            /// Unlike the three-digit layouts, 999 does not split into a tile count and a layout
            /// number.
            /// </summary>
            AreaModeType9EtcMode = 999,
            AreaModeType10Mode = 10,
            AreaModeType12AMode = 12,
            AreaModeType13Mode = 13,
            AreaModeType16Mode = 16,
            AreaModeType20Mode = 20,
            AreaModeType25Mode = 25,
            AreaModeType36Mode = 36,
            AreaModeType49Mode = 49,
            AreaModeType64Mode = 64,
            /// <summary>再生ストリームのモード1</summary>
            Mode1 = 1,
            /// <summary>再生ストリームのモード2</summary>
            Mode2 = 2,
        }
    }
}
