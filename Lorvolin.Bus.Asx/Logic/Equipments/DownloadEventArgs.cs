using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
	/// <summary>
	/// <para>Xfer成功イベント</para>
	/// </summary>
	public class DownloadEventArgs : EventArgs
	{
		/// <summary>
		/// ファイル名
		/// </summary>
		private string _fileName;
		/// <summary>
		/// ファイル化の状態
		/// </summary>
		private DownloadStatus _filesStatus;
		/// <summary>
		/// 最大のファイル数
		/// </summary>
		private int _fileMax;
		/// <summary>
		/// サブフォルダ名
		/// </summary>
		private string _subfolder;

		/// <summary>
		/// This list is initialised so that the single-name constructors can add their file name to
		/// it.
		/// </summary>
		private List<string> _fileNames = new List<string>();

		/// <summary>
		/// <para>コンストラクタ</para>
		/// <para>ファイル化成功イベントを設定する。</para>
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="subfolder">サブフォルダ名</param>
		/// <param name="filesStatus">ファイル化の状態</param>
		/// <param name="fileMax">最大のファイル数</param>
		public DownloadEventArgs(
				string fileName, 
				string subfolder,
				DownloadStatus filesStatus, 
				int fileMax )
		{
			_fileName = fileName;
			_filesStatus = filesStatus;
			_fileMax = fileMax;
			_subfolder = subfolder;
			// With the single-name constructors, FileNames always holds exactly the one file name,
			// even when it is null.
			this._fileNames.Add(fileName);
		}

		/// <summary>
		/// <para>コンストラクタ</para>
		/// <para>ファイル化成功イベントを設定する。</para>
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="filesStatus">ファイル化の状態</param>
		/// <param name="fileMax">最大のファイル数</param>
		public DownloadEventArgs(
				string fileName,
				DownloadStatus filesStatus,
				int fileMax)
		{
			_fileName = fileName;
			_filesStatus = filesStatus;
			_fileMax = fileMax;
			// Without a subfolder argument, SubFolder is null, not empty.
			_subfolder = null;
			this._fileNames.Add(fileName);
		}

		/// <summary>
		/// <para>コンストラクタ</para>
		/// <para>ファイル化成功イベントを設定する。</para>
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="subfolder">サブフォルダ名</param>
		/// <param name="filesStatus">ファイル化の状態</param>
		/// <param name="fileMax">最大のファイル数</param>
		/// <param name="fileNames">ファイル名リスト</param>
		public DownloadEventArgs(
				string fileName,
				string subfolder,
				DownloadStatus filesStatus,
				int fileMax,
				List<string> fileNames)
		{
			_fileName = fileName;
			_filesStatus = filesStatus;
			_fileMax = fileMax;
			_subfolder = subfolder;
			// This constructor replaces the default list with the caller's list by reference, so
			// fileName is not added to it. A null argument makes FileNames null.
			_fileNames = fileNames;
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
		public DownloadStatus ResultDownloadFilesStatus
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
		/// サブフォルダ名
		/// </summary>
		public string SubFolder
		{
			get { return _subfolder; }
		}
		/// <summary>
		/// ファイル名リスト
		/// </summary>
		public List<string> FileNames
		{
			get { return _fileNames; }
		}
    }
}
