/*
 * Serializable holder for a recorder BIN settings file: its path, a secure-mode flag, and the
 * AdminConsole reader and property objects associated with it.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 録画機設定ファイル(BIN)のデータモデルクラス
    /// </summary>
    [Serializable]
    public class RecorderBinModel
    {
        public string BinFilePath { get; set; }
        public bool IsRecorderSecMode { get; set; }
        public Lorvolin.Bus.AdminConsole.AcFileIO.DataFileCtrl BinFileReader { get; set; }
        public Lorvolin.Bus.AdminConsole.AcDocument.RecProperties BinProperties { get; set; }
    }
}
