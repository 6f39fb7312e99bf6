/*
 * Shows the end-user agreement text for the interface language and makes the user scroll to the
 * end before agreeing. The constructor loads the text once. The first time the view reaches the
 * bottom, scroll changes enable both check boxes. After that, the agreement check box drives the
 * register button and IsAgreement. The two buttons end the dialog through DialogResult, and
 * callers then read IsAgreement and IsNextNoShow.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Fw = Lorvolin.Bus.Asx.FW;
using FWAp = Lorvolin.Bus.Asx.Gui.ASM300AP;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
	/// <summary>
	/// オーディオファイル注意喚起ダイアログ
	/// </summary>
	public partial class AudioFileAgreementDialog : MetroWindow
	{
        /// <summary>同意</summary>
        public bool IsAgreement { get; private set; }

        /// <summary>
        /// 次から表示しない状態の取得
        /// </summary>
        public bool? IsNextNoShow => Chk_NextNoShow.IsChecked;

        /// <summary>
        /// Set to true the first time the text is scrolled to the bottom, after which scroll
        /// changes no longer touch the check boxes, so scrolling back up keeps them enabled.
        /// </summary>
        private bool m_IsFirstBottom;

        #region ********************コンストラクタ********************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AudioFileAgreementDialog()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region ********************初期化********************
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            var culture = FWAp.Assistants.RegistryAssistant.Instance.Language;
            // Only a language value of "ja", in any letter case, picks the Japanese text; every
            // other value falls back to English.
            string filename = (culture.Equals("ja", StringComparison.OrdinalIgnoreCase)) ? "EULA_jp.txt" : "EULA_en.txt";
            string beforePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EULA");

            try
            {
                TxtBox_Contract.Text = File.ReadAllText(Path.Combine(beforePath, filename));
            }
            catch (Exception ex)
            {
                // A missing or unreadable file is only logged, so the dialog still opens with the
                // text box left as the markup defines it.
                Fw.APLogLib.APLog.PrintEx("ASM300", Fw.APLogLib.APLog.LogLevel.Error, "ファイルの読み取りに失敗しました ex = " + ex.ToString());
            }
        }
        #endregion

        private void BtnFileRegister_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and becomes that call's
            // return value.
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
		/// Scrollviewer スクロール変更
		/// </summary>
		private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // 初期化前は処理しない
            if (this.IsInitialized == false)
            {
                return;
            }

            if (SV.ScrollableHeight <= 0)
            {
                // 表示テキストがScrollViewerに収まっている時
                return;
            }

            if (m_IsFirstBottom)
            {
                // 一度下までスクロールしている
                return;
            }

            // Reaching ScrollableHeight means the last line is in view; with ScrollableHeight 500,
            // an offset of 500 enables the boxes, while 499 falls through to disabling them.
            if (SV.VerticalOffset >= SV.ScrollableHeight)
            {
                // 一番下までスクロールしていたら、チェックボックスを有効化
                Chk_Agreement.IsEnabled = true;
                Chk_NextNoShow.IsEnabled = true;
                m_IsFirstBottom = true;
                return;
            }

            // チェックボックスを無効化
            Chk_Agreement.IsEnabled = false;
            Chk_NextNoShow.IsEnabled = false;
            m_IsFirstBottom = false;
        }

        /// <summary>
        /// 同意チェックボックスon/off
        /// </summary>
        private void Chk_Agreement_Click(object sender, RoutedEventArgs e)
        {
            UpdateBtnFileRegisterIsEnable();
        }

        /// <summary>
        /// ファイル登録ボタンON/OFF変更
        /// </summary>
        private void UpdateBtnFileRegisterIsEnable()
        {
            // IsChecked is nullable, so an indeterminate state counts as not agreed, the same as
            // unchecked.
            if (Chk_Agreement.IsChecked == true)
            {
                // 有効に
                BtnFileRegister.IsEnabled = true;
                this.IsAgreement = true;
            }
            else
            {
                // 無効に
                BtnFileRegister.IsEnabled = false;
                this.IsAgreement = false;
            }
        }
    }
}
