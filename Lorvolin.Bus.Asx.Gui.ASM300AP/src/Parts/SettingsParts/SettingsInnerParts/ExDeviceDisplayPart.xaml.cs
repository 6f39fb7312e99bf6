/*
 * Edits the external device actions: the lighting and buzzer patterns, the action times, and four
 * thresholds that each have their own buzzer pattern. The combo boxes are filled from the members
 * of LightingPattern and BuzzerPattern, and each item carries the member's int value and name. The
 * typed properties convert between those int values, or the threshold text, and model values.
 */
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ExDeviceDisplayPart.xaml の相互作用ロジック
    /// 外部デバイス動作(点灯、ブザー、時間、しきい値)
    /// </summary>
    public partial class ExDeviceDisplayPart : Grid
    {
        /// <summary>
        /// コンボボックスの1項目
        /// </summary>
        public class PatternItem
        {
            /// <summary>
            /// Numeric value of the enum member; the combo boxes' SelectedValue is read and written
            /// as this int.
            /// </summary>
            public int Value { get; set; }
            public string Text { get; set; }
        }

        public ExDeviceDisplayPart()
        {
            InitializeComponent();

            cboLighting.ItemsSource = Items(typeof(ExDeviceLinkageModel.LightingPattern));
            List<PatternItem> buzzer = Items(typeof(ExDeviceLinkageModel.BuzzerPattern));
            cboBuzzer.ItemsSource = buzzer;
            // All five buzzer combo boxes share one list, but each keeps its own selection.
            cboBuzzer1.ItemsSource = buzzer;
            cboBuzzer2.ItemsSource = buzzer;
            cboBuzzer3.ItemsSource = buzzer;
            cboBuzzer4.ItemsSource = buzzer;

            // 動作時間(秒)
            List<int> times = Enumerable.Range(1, 60).ToList();
            // Both time boxes offer the values 1 to 60.
            cboLightingTime.ItemsSource = times;
            cboBuzzerTime.ItemsSource = times;
        }

        /// <summary>
        /// Text is written and read with the invariant culture, so a value set here reads back
        /// unchanged. Text that does not parse, such as "1,5" or an empty box, reads as 0.
        /// </summary>
        public double Threshold1 { get { return Read(txtThreshold1); } set { txtThreshold1.Text = value.ToString(CultureInfo.InvariantCulture); } }
        public double Threshold2 { get { return Read(txtThreshold2); } set { txtThreshold2.Text = value.ToString(CultureInfo.InvariantCulture); } }
        public double Threshold3 { get { return Read(txtThreshold3); } set { txtThreshold3.Text = value.ToString(CultureInfo.InvariantCulture); } }
        public double Threshold4 { get { return Read(txtThreshold4); } set { txtThreshold4.Text = value.ToString(CultureInfo.InvariantCulture); } }

        /// <summary>
        /// Reading a combo box with nothing selected gives BuzzerPattern.Nothing. Setting selects
        /// the item whose Value equals the member's int.
        /// </summary>
        public ExDeviceLinkageModel.BuzzerPattern B_Time1 { get { return Pattern(cboBuzzer1); } set { cboBuzzer1.SelectedValue = (int)value; } }
        public ExDeviceLinkageModel.BuzzerPattern B_Time2 { get { return Pattern(cboBuzzer2); } set { cboBuzzer2.SelectedValue = (int)value; } }
        public ExDeviceLinkageModel.BuzzerPattern B_Time3 { get { return Pattern(cboBuzzer3); } set { cboBuzzer3.SelectedValue = (int)value; } }
        public ExDeviceLinkageModel.BuzzerPattern B_Time4 { get { return Pattern(cboBuzzer4); } set { cboBuzzer4.SelectedValue = (int)value; } }

        /// <summary>
        /// しきい値ごとのブザー設定の表示切替
        /// </summary>
        /// <param name="isDisp">true:表示</param>
        public void ChangeThresholdDisp(bool isDisp)
        {
            grdThreshold.Visibility = isDisp ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// 外部デバイスのレベルで選べる点灯パターンに絞る
        /// </summary>
        /// <param name="level">外部デバイスのレベル(1～5)</param>
        public void SetLightingPattern(int level)
        {
            // Rebuilds the items from every member and keeps those whose int value is at most
            // level; for example, level 2 keeps each member numbered 2 or lower.
            cboLighting.ItemsSource = Items(typeof(ExDeviceLinkageModel.LightingPattern)).Where(i => i.Value <= level).ToList();
        }

        /// <summary>
        /// ブザー種別の変更: ブザーなしのとき鳴動時間は選べない
        /// </summary>
        public void cboBuzzer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection also disables the time box.
            cboBuzzerTime.IsEnabled = cboBuzzer.SelectedValue != null
                && (int)cboBuzzer.SelectedValue != (int)ExDeviceLinkageModel.BuzzerPattern.Nothing;
        }

        private static List<PatternItem> Items(Type enumType)
        {
            // Makes one item per value, in the order Enum.GetValues returns them.
            return Enum.GetValues(enumType).Cast<object>()
                .Select(v => new PatternItem { Value = (int)v, Text = v.ToString() }).ToList();
        }

        private static double Read(TextBox box)
        {
            double value;
            return double.TryParse(box.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static ExDeviceLinkageModel.BuzzerPattern Pattern(ComboBox box)
        {
            return box.SelectedValue == null ? ExDeviceLinkageModel.BuzzerPattern.Nothing : (ExDeviceLinkageModel.BuzzerPattern)(int)box.SelectedValue;
        }
    }
}
