using System;
using System.Drawing;
using System.Threading;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 録画データのダウンロード の機能を提供するインターフェース
    /// </summary>
    public interface IFtpDownload
    {
        /// <summary>ダウンロードの進捗</summary>
        event EventHandler<DownloadEventArgs> DownloadEvent;

        /// <summary>ダウンロードの終了</summary>
        event EventHandler<DownloadFinalEventArgs> DownloadFinalEvent;

        /// <summary>期間のダウンロードファイル名</summary>
        System.Collections.ObjectModel.Collection<string> GetDownloadFileNames(int[] chNo, AsDateTime startTime, AsDateTime endTime, bool audioCheck, EXTENSION extension);

        /// <summary>ダウンロードを始める</summary>
        void StartDownloadFiles(System.Collections.ObjectModel.Collection<string> downloadFileNameList, string path, bool viewerCheck, bool sdCheck, bool audioCheck);
    }
}
