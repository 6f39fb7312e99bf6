/*
 * Keeps the three controls of one display step together. They are set once through the constructor
 * and exposed through getters with private setters.
 */
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// モニターライブ表示（アラーム連動）1ステップ分の入力コントロール
    /// </summary>
    public class DispMonLiveControls
    {
        /// <summary>画面選択</summary>
        public ComboBoxExt ComboScreen { get; private set; }

        /// <summary>プリセット番号</summary>
        public TextBoxExt TxtPreset { get; private set; }

        /// <summary>ドウェル時間</summary>
        public ComboBoxExt ComboDwellTime { get; private set; }

        /// <summary>
        /// Stores the arguments as given with no null check, so a null control only surfaces when
        /// its property is used.
        /// </summary>
        public DispMonLiveControls(ComboBoxExt comboScreen, TextBoxExt txtPreset, ComboBoxExt comboDwellTime)
        {
            ComboScreen = comboScreen;
            TxtPreset = txtPreset;
            ComboDwellTime = comboDwellTime;
        }
    }
}
