/*
 * Serializable holder for download settings: four integer options and one path string, with no
 * logic of its own.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ダウンロード設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class DownLoadSettingModel
    {
        public int N3rDlMethodNx { get; set; }
        public int QuickDlDlTime { get; set; }
        public int QuickDlFileFormat { get; set; }
        public int QuickDlPreDlTime { get; set; }
        public string QuickDlPath { get; set; }
    }
}
