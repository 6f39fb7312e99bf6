/*
 * Event data that hands one ViewerCopyResult to handlers; the value is fixed at construction and
 * read back unchanged through the ViewerCopyResult property.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
	/// <summary>
	/// <para>ダウンロード後の路線タイマー再開イベント</para>
	/// </summary>
	public class DownloadFinalEventArgs : EventArgs
	{
		private ViewerCopyResult _viewerCopyResult;

		/// <summary>
		/// <para>コンストラクタ</para>
		/// </summary>
		/// <param name="viewerCopyCheck">路線タイマー判定結果</param>
		public DownloadFinalEventArgs(
				ViewerCopyResult viewerCopyCheck)
		{
			// Stored exactly as passed, with no null check.
			this._viewerCopyResult = viewerCopyCheck;
		}

		/// <summary>
		/// 路線タイマー判定結果
		/// </summary>
		public ViewerCopyResult ViewerCopyResult
		{
			get { return this._viewerCopyResult; }
		}
    }
}
