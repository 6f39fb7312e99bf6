/*
 * Downloads recorded video from a list of devices, one device at a time. It shows one progress
 * step per finished file and an overall OK or NG message at the end. DownloadStart stores the
 * options and starts the first eligible device. The three public handlers take the download events
 * and repost themselves to the UI thread when raised on another thread: a file result renames the
 * saved file and advances the bar, a device-finished event starts the next device, and the final
 * event shows the result and enables the close button.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// POS検索のファイル出力で録画映像をダウンロードするフォーム(機器ごとに順にダウンロードし、進捗を表示する)
    /// </summary>
    /// <remarks>
    /// ファイル名は出力名("POS_番号_" + 機器のファイル名のホスト名以降)で渡される。機器からは元の名前
    /// (ホスト名 + "_" + 以降)で取得し、保存後に出力名へ変える。
    /// </remarks>
    public class DownloadForm : Form
    {
        /// <summary>出力名の先頭("POS_" + 4桁 + "_")の長さ</summary>
        private const int OUTPUT_PREFIX_LENGTH = 9;

        private readonly DOWNLOADEQUIPMENT[] _equipments;
        private readonly Collection<DOWNLOADFILE> _files;
        private readonly string _path;
        private readonly Label _status = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly ProgressBar _progress = new ProgressBar { Dock = DockStyle.Top };
        private readonly Button _close = new Button { Dock = DockStyle.Bottom, Text = "OK", Enabled = false };
        /// <summary>
        /// Set to -1 so the first pre-increment in StartNextEquipment selects index 0.
        /// </summary>
        private int _current = -1;
        private bool _viewerCheck;
        private bool _sdCheck;
        private bool _audioCheck;
        /// <summary>
        /// Once set, stays true for the rest of the run, across all devices.
        /// </summary>
        private bool _hasError;

        public DownloadForm(DOWNLOADEQUIPMENT[] equipments, Collection<DOWNLOADFILE> files, string path)
        {
            _equipments = equipments;
            _files = files;
            _path = path;
            Text = MainAPResource.MF_MSG_DOWNLOADING;
            Width = 400;
            Height = 160;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // At least 1, so an empty file list still gives the bar a range.
            _progress.Maximum = Math.Max(files.Count, 1);
            _close.Click += (s, e) => Close();
            Controls.Add(_close);
            Controls.Add(_progress);
            Controls.Add(_status);
        }

        /// <summary>
        /// ダウンロードを始める(最初の機器から)
        /// </summary>
        /// <param name="viewerCheck">ビューワを添付する</param>
        /// <param name="sdCheck">SDメモリカードのデータ</param>
        /// <param name="audioCheck">音声を含める</param>
        /// <param name="closeOnEnd">終わったらフォームを閉じる</param>
        /// <param name="cameras">対象のカメラ</param>
        public void DownloadStart(bool viewerCheck, bool sdCheck, bool audioCheck, bool closeOnEnd, DOWNLOADCAMERA[] cameras)
        {
            _viewerCheck = viewerCheck;
            _sdCheck = sdCheck;
            _audioCheck = audioCheck;
            if (closeOnEnd)
            {
                // Enabling the close button marks the end, so with closeOnEnd that moment also
                // closes the form.
                _close.EnabledChanged += (s, e) => { if (_close.Enabled) Close(); };
            }
            StartNextEquipment();
        }

        /// <summary>
        /// ファイルごとの結果
        /// </summary>
        public void DownloadEvent(object sender, DownloadEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke reposts the same call to the UI thread without blocking the raising
                // thread.
                BeginInvoke(new EventHandler<DownloadEventArgs>(DownloadEvent), sender, e);
                return;
            }
            DownloadStatus status = e.ResultDownloadFilesStatus;
            // Only final statuses are counted; start and running reports would otherwise advance
            // the bar too early.
            if (status == DownloadStatus.Start || status == DownloadStatus.Running)
            {
                return;
            }
            APLog.Print("MainAp", APLog.LogLevel.INFO, "DownloadForm.DownloadEvent() " + e.ResultDownloadFilesName + " " + status);
            if (status == DownloadStatus.OK || status == DownloadStatus.FileOver)
            {
                // Files reported OK or FileOver are renamed to their output names.
                Rename(e.ResultDownloadFilesName);
            }
            // NoData is neither renamed nor an error; every other final status marks the run as
            // failed.
            _hasError |= status != DownloadStatus.OK && status != DownloadStatus.NoData && status != DownloadStatus.FileOver;
            // Capped so that results beyond the file count cannot push the bar past its maximum.
            _progress.Value = Math.Min(_progress.Value + 1, _progress.Maximum);
            _status.Text = e.ResultDownloadFilesName;
        }

        /// <summary>
        /// 機器のダウンロードが終わり、次の機器へ進む
        /// </summary>
        public void DownloadNextEquipEvent(object sender, DownloadFinalEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<DownloadFinalEventArgs>(DownloadNextEquipEvent), sender, e);
                return;
            }
            StartNextEquipment();
        }

        /// <summary>
        /// 最後の機器のダウンロードが終わった
        /// </summary>
        public void DownloadFinalEvent(object sender, DownloadFinalEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<DownloadFinalEventArgs>(DownloadFinalEvent), sender, e);
                return;
            }
            _status.Text = _hasError ? MainAPResource.MF_ETC_DOWNLOADSTATUS_NG : MainAPResource.MF_ETC_DOWNLOADSTATUS_OK;
            _close.Enabled = true;
        }

        private void StartNextEquipment()
        {
            // Skips devices not set to download or lacking a command; once the index passes the
            // end, no device is pending and the close button is enabled below.
            while (++_current < _equipments.Length)
            {
                DOWNLOADEQUIPMENT equipment = _equipments[_current];
                if (!equipment.DLexec || equipment.ftpDownload == null)
                {
                    continue;
                }
                var names = new Collection<string>();
                foreach (DOWNLOADFILE file in _files)
                {
                    if (file.EquipmentID == equipment.EquipmentID)
                    {
                        // Turns the output name back into the device's name, e.g.
                        // POS_0012_cam1.mp4 on host HOST becomes HOST_cam1.mp4.
                        names.Add(equipment.Hostname + "_" + file.FileName.Substring(OUTPUT_PREFIX_LENGTH));
                    }
                }
                equipment.ftpDownload.StartDownloadFiles(names, _path, _viewerCheck, _sdCheck, _audioCheck);
                // Returns after starting one device; the next starts only when
                // DownloadNextEquipEvent arrives.
                return;
            }
            _close.Enabled = true;
        }

        /// <summary>保存したファイルを出力名にする</summary>
        private void Rename(string downloadedName)
        {
            foreach (DOWNLOADFILE file in _files)
            {
                // The saved file is looked for in the output folder under the reported name's file
                // part; a null name gives the folder itself, which File.Exists rejects.
                string source = Path.Combine(_path, Path.GetFileName(downloadedName ?? string.Empty));
                string original = file.FileName.Substring(OUTPUT_PREFIX_LENGTH);
                // Ordinal suffix match on the name after the prefix: HOST_cam1.mp4 ends with
                // cam1.mp4, so it is moved to POS_0012_cam1.mp4, and only the first match is
                // moved.
                if (source.EndsWith(original, StringComparison.Ordinal) && File.Exists(source))
                {
                    File.Move(source, Path.Combine(_path, file.FileName));
                    return;
                }
            }
        }
    }
}
