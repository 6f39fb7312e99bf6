using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ダウンロード対象の機器
    /// </summary>
    public struct DOWNLOADEQUIPMENT
    {
        /// <summary>機器ID</summary>
        public int EquipmentID;
        /// <summary>対象カメラ数</summary>
        public int CameraCount;
        /// <summary>ダウンロードファイル名の先頭(ホスト名)</summary>
        public string Hostname;
        /// <summary>ホスト連番</summary>
        public int HostSeq;
        /// <summary>ダウンロード開始日時</summary>
        public AsDateTime fromDownloadTime;
        /// <summary>ダウンロード終了日時</summary>
        public AsDateTime toDownloadTime;
        /// <summary>ダウンロードを実行するか</summary>
        public bool DLexec;
        /// <summary>ダウンロードコマンド</summary>
        public IFtpDownload ftpDownload;
    }
}
