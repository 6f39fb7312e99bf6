/*
 * Runs a modal dialog for registering one audio file against a dynamically typed item. The item
 * supplies the title number, device address, and current file name and size. Picking a file
 * validates its name length, its extension and the free space reported by the CGI sender. FileName
 * is set only when every check passes, and the register button relies on that. The button then
 * raises BtnRegisterClick for the caller to act on, or shows the last validation message.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// Interaction logic for AudioFileRegisterDialog.xaml
    /// </summary>
    public partial class AudioFileRegisterDialog : MetroWindow
    {
        /// <summary>
        /// Used only to ask the device how much space is left for audio files.
        /// </summary>
        private AudioFileCgiSender m_AudioFileCgiSender;
        /// <summary>
        /// Full path of the chosen file, set only after every check in BtnFileSelect_Click passes.
        /// It is empty after a rejected choice and null before any choice.
        /// </summary>
        public string FileName { get; private set; }
        public string RegName { get; private set; }
        public string Comment { get; private set; }
        public int FileNo { get; private set; }
        /// <summary>
        /// Bound at runtime, so the members No, IpAddress, FileName and FileSize are resolved only
        /// when read.
        /// </summary>
        public dynamic AudioFileItem { get; private set; }

        /// <summary>
        /// Raised only when FileName names an existing file; the dialog itself sends nothing.
        /// </summary>
        public event RoutedEventHandler BtnRegisterClick;

        public AudioFileRegisterDialog(dynamic audioFileItem, AudioFileCgiSender cgiSender)
        {
            InitializeComponent();
            AudioFileItem = audioFileItem;
            // Must follow the AudioFileItem assignment because Initialize reads AudioFileItem.No
            // for the title.
            Initialize();
            m_AudioFileCgiSender = cgiSender;
        }
        private AudioFileRegisterDialog()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Title = string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0037, AudioFileItem.No);
        }
        /// <summary>
        /// 登録ボタン押下イベント.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFileRegister_Click(object sender, RoutedEventArgs e)
        {
            UpdateText();
            if (File.Exists(FileName))
            {
                // Subscribers read FileName, RegName and Comment, which UpdateText has just
                // refreshed.
                BtnRegisterClick?.Invoke(sender, e);
            }
            else
            {
                // Txt_Error.Text holds the reason the last selection was rejected, so it becomes
                // the warning body.
                ASMMessageBox messageDialog = new ASMMessageBox(
                    Txt_Error.Text,
                    Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0043,
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning,
                    MessageBoxResult.OK,
                    Application.Current.MainWindow,
                    false);
                messageDialog.ShowDialog();
            }
        }

        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog.
            DialogResult = false;
            UpdateText();
        }

        private void UpdateText()
        {
            RegName = TxtBox_Name.Text;
            Comment = TxtBox_Comment.Text;
        }

        /// <summary>
        /// ファイル選択ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFileSelect_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0044;
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == true)
            {
                // Cleared first so an earlier valid path cannot survive a rejected reselection.
                FileName = string.Empty;
                string initialPath = dialog.FileName;
                string fileName = Path.GetFileName(initialPath);
                string extension = Path.GetExtension(initialPath);
                Txt_FileName.Text = fileName;
                // Long names get a fixed width of 186; shorter ones size to content (NaN).
                Txt_FileName.Width = fileName.Length > 15 ? 186 : double.NaN;
                Txt_Error.Text = string.Empty;
                if (fileName.Length > 15)
                {
                    //ファイル名が15文字を超える
                    Txt_Error.Text = string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0045);
                    return;
                }

                FileInfo fileInfo = new FileInfo(initialPath);
                long fileLength = fileInfo.Length;

                // Lowercasing makes the check case-insensitive, so ".MP3" and ".Wav" pass.
                switch (extension.ToLower())
                {
                    //wavかmp3拡張子ではない場合
                    case ".mp3":    //falls through
                    case ".wav": break;
                    default:
                        Txt_Error.Text = string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0046);
                        return;
                }

                long? memoryRemaining = GetRemainingCapacity();
                //取得できなかった場合
                if (memoryRemaining == null)
                {
                    Txt_Error.Text = string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0051, AudioFileItem.IpAddress);
                    return;
                }

                //空き容量(byte)
                if (GetFileName() == fileName)
                {
                    // Replacing the same-named file frees its space, so its size is added back.
                    // For example, 1000 free plus 500 existing gives 1500, which accepts a
                    // 1400-byte file. The match is on name only, not path.
                    if ((memoryRemaining + GetFileSize()) <= fileLength)
                    {
                        Txt_Error.Text = string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0047);
                        return;
                    }
                }
                else
                {
                    // The file must be strictly smaller than the free space; an equal size is
                    // rejected.
                    if (memoryRemaining <= fileLength)
                    {
                        Txt_Error.Text = string.Format(Properties.SettingResource.AUDIOMANAGE_SETTING_PART_0047);
                        return;
                    }
                }

                // Reached only after the length, extension and capacity checks all pass.
                FileName = fileInfo.FullName;
            }
        }

        private long? GetRemainingCapacity()
        {
            // Yields null when no sender was supplied, and the caller then reports the device
            // address.
            long? fileRemaining = m_AudioFileCgiSender?.GetAudioFileRemainingCapacity();
            if (fileRemaining == null)
            {
                return null;
            }
            // Non-positive values become 0; positive ones are scaled by 1024, so 3 becomes 3072.
            return (fileRemaining > 0) ? (fileRemaining * 1024) : 0;
        }

        private string GetFileName()
        {
            // Name of the file already registered on this item, used to detect a replacement.
            return AudioFileItem?.FileName;
        }

        private long GetFileSize()
        {
            // Size of the registered file, converted to long at runtime from the dynamic item.
            return AudioFileItem?.FileSize;
        }

        /// <summary>
        /// TextBoxのPreviewTextInput イベント 発生時に無効な文字列かチェックする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled keeps these seven characters from being typed into the
            // text box.
            e.Handled = e.Text == "&"
                     || e.Text == "<"
                     || e.Text == ">"
                     || e.Text == "\""
                     || e.Text == "'"
                     || e.Text == "/"
                     || e.Text == "\\";
        }
    }
}
