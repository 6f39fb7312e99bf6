using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
	/// <summary>
	/// <para>Xfer成功イベント</para>
	/// </summary>
	public class CameraDownloadEventArgs : EventArgs
	{
		/// <summary>
		/// ファイル名
		/// </summary>
		private string _fileName;
		/// <summary>
		/// ファイル化の状態
		/// </summary>
		private CameraDownloadStatus _filesStatus;
		/// <summary>
		/// 最大のファイル数
		/// </summary>
		private int _fileMax;
		/// <summary>
        /// 現在のファイル数
		/// </summary>
		private int _downloadedNum;

		/// <summary>
		/// <para>コンストラクタ</para>
		/// <para>ファイル化成功イベントを設定する。</para>
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="filesStatus">ファイル化の状態</param>
		/// <param name="fileMax">最大のファイル数</param>
        /// <param name="downloadedNum">現在のファイル数</param>
		public CameraDownloadEventArgs(
				string fileName, 
				CameraDownloadStatus filesStatus, 
				int fileMax,
				int downloadedNum )
		{
			// The arguments are stored exactly as passed. No check ties the downloaded count to
			// the maximum.
			_fileName = fileName;
			_filesStatus = filesStatus;
			_fileMax = fileMax;
			_downloadedNum = downloadedNum;
		}

		/// <summary>
		/// ファイル名
		/// </summary>
		public string ResultDownloadFilesName
		{
			get { return _fileName; }
		}
		/// <summary>
		/// ファイル化の状態
		/// </summary>
		public CameraDownloadStatus ResultDownloadFilesStatus
		{
			get { return _filesStatus; }
		}
		/// <summary>
		/// 最大のファイル数
		/// </summary>
		public int FileMax
		{
			get { return _fileMax; }
		}
		/// <summary>
        /// 現在のファイル数
		/// </summary>
		public int DownloadedNum
		{
			get { return _downloadedNum; }
		}
    }
}
