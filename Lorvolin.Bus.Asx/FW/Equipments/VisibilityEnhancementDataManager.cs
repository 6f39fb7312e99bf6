/*
 * Keeps, in one shared instance, the visibility enhancement state: the last settings and mask
 * sent, per-level templates for snow and rain, mist, backlight and darkness, and four user
 * presets. GetEnhancementInfoUser creates a default user preset with empty parameter objects the
 * first time an index is requested. WriteDebugLogForVisibilityEnhancementParam writes one debug
 * line summarizing a settings object.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 可視性向上処理の設定を扱う
    /// </summary>
    public class VisibilityEnhancementDataManager
    {
        /// <summary>
        /// 可視性向上処理の選択(前回選択の種類・ユーザー設定)
        /// </summary>
        public enum EnhancementSelectMode
        {
            /// <summary>処理なし</summary>
            NoProcess,
            /// <summary>前回選択: 雪・雨</summary>
            PrevSelectSnowAndRain,
            /// <summary>前回選択: 霧</summary>
            PrevSelectMist,
            /// <summary>前回選択: 逆光</summary>
            PrevSelectBacklight,
            /// <summary>前回選択: 暗所</summary>
            PrevSelectDarkness,
            /// <summary>ユーザー設定1</summary>
            User1,
            /// <summary>ユーザー設定2</summary>
            User2,
            /// <summary>ユーザー設定3</summary>
            User3,
            /// <summary>ユーザー設定4</summary>
            User4,
        }

        /// <summary>
        /// Created when the type is first used. The private constructor keeps other code from
        /// making a second instance.
        /// </summary>
        private static readonly VisibilityEnhancementDataManager _instance = new VisibilityEnhancementDataManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static VisibilityEnhancementDataManager Instance
        {
            get { return _instance; }
        }

        private VisibilityEnhancementDataManager()
        {
        }

        /// <summary>最後に送った可視性向上の設定が有効か（解像度変更の後に送り直す）</summary>
        public bool PrevSendVisibilityEnhancementMode { get; set; }

        /// <summary>最後に送った可視性向上の設定</summary>
        public EnhancementInfo PrevSendEnhancementInfo { get; set; }

        /// <summary>最後に送った除外範囲（マスク）が有効か</summary>
        public bool PrevSendMaskMode { get; set; }

        /// <summary>最後に送った除外範囲の始点</summary>
        public System.Drawing.Point PrevSendMaskStartPos { get; set; }

        /// <summary>最後に送った除外範囲の終点</summary>
        public System.Drawing.Point PrevSendMaskEndPos { get; set; }

        /// <summary>雪・雨のテンプレート（キー：レベル）</summary>
        public Dictionary<int, EnhancementInfo> EnhancementInfoSnowAndRainTemplateList { get; } = new Dictionary<int, EnhancementInfo>();

        /// <summary>霧のテンプレート（キー：レベル）</summary>
        public Dictionary<int, EnhancementInfo> EnhancementInfoMistTemplateList { get; } = new Dictionary<int, EnhancementInfo>();

        /// <summary>逆光のテンプレート（キー：レベル）</summary>
        public Dictionary<int, EnhancementInfo> EnhancementInfoBacklightTemplateList { get; } = new Dictionary<int, EnhancementInfo>();

        /// <summary>暗所のテンプレート（キー：レベル）</summary>
        public Dictionary<int, EnhancementInfo> EnhancementInfoDarknessTemplateList { get; } = new Dictionary<int, EnhancementInfo>();

        /// <summary>ユーザー設定1～4</summary>
        private readonly EnhancementInfo[] _enhancementInfoUser = new EnhancementInfo[4];

        /// <summary>
        /// ユーザー設定を取得する（未設定なら処理なしの設定を作る）
        /// </summary>
        /// <param name="index">ユーザー設定の番号(0～3)</param>
        public EnhancementInfo GetEnhancementInfoUser(int index)
        {
            // index must be 0 to 3, and any other value throws IndexOutOfRangeException from the
            // array access.
            if (_enhancementInfoUser[index] == null)
            {
                // The mode is User1 plus index, so index 2 gives 7, which is User3. NoProcess is 0
                // and User1 is 5.
                _enhancementInfoUser[index] = new EnhancementInfo
                {
                    EnhancementSelectMode = (int)EnhancementSelectMode.User1 + index,
                    ParamSnow = new EnhancementInfoSnow(),
                    ParamDtcc = new EnhancementInfoDtcc(),
                    ParamFrmsyn = new EnhancementInfoFrmsyn(),
                    ParamMask = new EnhancementInfoMask(),
                };
            }
            // The same object is returned on later calls, so changes a caller makes to it are kept
            // here.
            return _enhancementInfoUser[index];
        }

        /// <summary>
        /// 可視性向上処理の設定をデバッグログに出力する
        /// </summary>
        /// <param name="className">呼び出し元のクラス名</param>
        /// <param name="methodName">呼び出し元のメソッド名</param>
        /// <param name="info">設定</param>
        public void WriteDebugLogForVisibilityEnhancementParam(string className, string methodName, EnhancementInfo info)
        {
            // A null settings object is still logged, so the log shows that the call happened.
            if (info == null)
            {
                APLog.Print(className, APLog.LogLevel.Debug, methodName + " EnhancementInfo=null");
                return;
            }
            // Each missing parameter group prints as "-". Otherwise its fields are joined with
            // commas; snow, for example, shows IsUse, Mode and Level as three comma-separated
            // values.
            string snow = info.ParamSnow == null ? "-" : string.Format("{0},{1},{2}", info.ParamSnow.IsUse, info.ParamSnow.Mode, info.ParamSnow.Level);
            string dtcc = info.ParamDtcc == null ? "-" : string.Format("{0},{1},{2},{3},{4},{5}", info.ParamDtcc.IsUse, info.ParamDtcc.Mode, info.ParamDtcc.Level, info.ParamDtcc.Brightness, info.ParamDtcc.ColorLevel, info.ParamDtcc.Size);
            string frmsyn = info.ParamFrmsyn == null ? "-" : string.Format("{0},{1},{2},{3},{4},{5},{6}", info.ParamFrmsyn.IsUse, info.ParamFrmsyn.Type, info.ParamFrmsyn.Precision, info.ParamFrmsyn.Range, info.ParamFrmsyn.DetectMode, info.ParamFrmsyn.DetectLevel, info.ParamFrmsyn.NoiseLevel);
            // The mask parameters are not written to the line.
            APLog.Print(className, APLog.LogLevel.Debug, methodName + " SelectMode=" + info.EnhancementSelectMode + " Snow=" + snow + " Dtcc=" + dtcc + " Frmsyn=" + frmsyn);
        }
    }
}
