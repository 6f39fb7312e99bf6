/*
 * Selection window for the visibility enhancement type and level. The constructor stores the
 * delegates for sending, clearing and storing enhancement settings, for setting the exclusion area
 * and for logging the choice. The caller reads the outcome from CusumbtnClick, EnhancementMode and
 * EnhancementLevel, which start as false, NoProcess and 0. ControlEnable works as in
 * VisibilityEnhancement: it disables the window and records the state.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 可視性向上処理の選択画面
    /// 処理の種類とレベルを選ぶ。ユーザー設定(User1～4)を選んでカスタムボタンで閉じると、
    /// 呼び出し側が詳細設定画面(VisibilityEnhancement)を開く。
    /// </summary>
    public class VisibilityEnhancementSelect : Window
    {
        /// <summary>可視性向上の設定を送る</summary>
        private readonly Action<EnhancementInfo, bool> _setVisibilityEnhancement;
        /// <summary>可視性向上を解除する</summary>
        private readonly Action _clearVisibilityEnhancement;
        /// <summary>可視性向上の設定を保持する</summary>
        private readonly Action<EnhancementInfo> _setEnhancementInfo;
        /// <summary>除外範囲を設定する</summary>
        private readonly Action<Point, Point> _setEnhancementExclusionArea;
        /// <summary>除外範囲を解除する</summary>
        private readonly Action _clearEnhancementExclusionArea;
        /// <summary>選択の操作ログを書く</summary>
        private readonly Action<VisibilityEnhancementDataManager.EnhancementSelectMode> _writeVisibilityEnhancementLog;

        /// <summary>
        /// カスタムボタンで閉じたか
        /// </summary>
        public bool CusumbtnClick { get; private set; }

        /// <summary>
        /// 選んだ処理の種類
        /// </summary>
        public VisibilityEnhancementDataManager.EnhancementSelectMode EnhancementMode { get; private set; }

        /// <summary>
        /// 選んだ処理のレベル
        /// </summary>
        public int EnhancementLevel { get; private set; }

        /// <summary>
        /// 操作できる状態か
        /// </summary>
        public bool ControlEnableFlg { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VisibilityEnhancementSelect(Action<EnhancementInfo, bool> setVisibilityEnhancement, Action clearVisibilityEnhancement, Action<EnhancementInfo> setEnhancementInfo,
            Action<Point, Point> setEnhancementExclusionArea, Action clearEnhancementExclusionArea, Action<VisibilityEnhancementDataManager.EnhancementSelectMode> writeVisibilityEnhancementLog)
        {
            _setVisibilityEnhancement = setVisibilityEnhancement;
            _clearVisibilityEnhancement = clearVisibilityEnhancement;
            _setEnhancementInfo = setEnhancementInfo;
            _setEnhancementExclusionArea = setEnhancementExclusionArea;
            _clearEnhancementExclusionArea = clearEnhancementExclusionArea;
            _writeVisibilityEnhancementLog = writeVisibilityEnhancementLog;
            this.Title = "Visibility Enhancement";
            // The window sizes itself to its content and cannot be resized, so its size follows
            // whatever controls it holds.
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ResizeMode = ResizeMode.NoResize;
            // Until something else sets them, the mode reads NoProcess and the level reads 0.
            this.EnhancementMode = VisibilityEnhancementDataManager.EnhancementSelectMode.NoProcess;
            this.ControlEnableFlg = true;
        }

        /// <summary>
        /// 操作できる状態を切り替える
        /// </summary>
        /// <param name="enable">操作できるか</param>
        public void ControlEnable(bool enable)
        {
            this.ControlEnableFlg = enable;
            // Disabling the window disables all of its child controls, and ControlEnableFlg holds
            // the same value for code that checks before acting.
            this.IsEnabled = enable;
        }
    }
}
