/*
 * Background-work handlers for the maintenance screen that save settings and database files. The
 * registry save reads the current settings, copies them into _sqlMaintenance, and rewrites the
 * registry table through two SQLite transaction commands. The local save exports the database,
 * joins capability files into the export and copies it to _saveFilePath. The timeline and HDD-info
 * saves stop a remote service, copy a database file next to _saveFilePath under another extension,
 * and restart the service in finally. All four share the Result field: work goes ahead only while
 * it is 0, and a caught failure sets it to 1.
 */
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;


    using Lorvolin.Bus.Asx.FW.DBConnectionLib;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.Common;
    
    using Microsoft.Win32;


    public partial class DatabaseMaintenance : IDisposable
    {
        /// <summary>
        /// Sends progress through RemoteStatus at each stage and checks for cancellation twice,
        /// between the coarse steps.
        /// </summary>
        private void workProgressDialog_SaveRegistryDoWork(object sender, DoWorkEventArgs e)
        {

            #region "Global参照の格納先"
            BackgroundWorker worker = null;

            // The type is matched by its exact name, so a null sender or a subclass with another
            // name leaves worker null, and the cancellation checks below are then skipped.
            if (sender != null && sender.GetType().Name == "BackgroundWorker")
                worker = (BackgroundWorker)sender;  // to access argument: worker
            #endregion

            #region "メインスレッドの記載"

            try
            {
                // 設定値取得
                RemoteStatus.Instance.NoticeStatusChange(0, 0, null, false);
                // A cancel requested while this call runs only takes effect once it returns, at
                // the check below.
                GetSettingRegValue();

                if (worker != null && worker.CancellationPending)
                {
                    // The finally block still runs after this return, so status 50 with the
                    // current Result is sent after this 100.
                    RemoteStatus.Instance.NoticeStatusChange(100, 0, null, false);
                    e.Cancel = true;
                    return;
                }

                RemoteStatus.Instance.NoticeStatusChange(MAX_SCREEN_MINI, 0, null, false);
                // Must run before the table commands so that _sqlMaintenance holds the values just
                // read.
                SaveRegistrySettingRegValue();

                if (worker != null && worker.CancellationPending)
                {
                    RemoteStatus.Instance.NoticeStatusChange(100, 0, null, false);
                    e.Cancel = true;
                    return;
                }

                RemoteStatus.Instance.NoticeStatusChange(30, 0, null, false);
                // The drop runs first and the insert second, each as its own ExecTransCommand
                // call.
                SQLiteDBConnection.ExecTransCommand(_sqlMaintenance.DropRegistryTableExecTrans, 0, 1000, false);
                SQLiteDBConnection.ExecTransCommand(_sqlMaintenance.InsertRegistryTableExecTrans, 0, 1000, false);
                // Taken only after both commands succeed; if either throws, the finally block
                // reports whatever Result held before.
                this.Result = _sqlMaintenance.Result;

                #endregion "メインスレッドの記載"
            }
            catch
            {
                // Rethrows with the original stack, and the finally block still reports status and
                // sleeps first.
                throw;
            }
            finally
            {
                #region "仕上げ処理の向け先"
                RemoteStatus.Instance.NoticeStatusChange(50, Result, null, false);

                // Blocks the worker thread for one second before the handler returns.
                Thread.Sleep(1000);
                #endregion
            }
        }
        /// <summary>
        /// Copies each setting field into the matching _sqlMaintenance property. A property that is
        /// not assigned here keeps whatever value _sqlMaintenance already holds.
        /// </summary>
        private void SaveRegistrySettingRegValue()
        {
            #region レジストリ設定値をメンバ変数に格納

            // 言語
            this._sqlMaintenance.LanguageValue = _languageValue;
            // 日付表示形式
            this._sqlMaintenance.DateFormatValue = _datetimeFormatValue;
            // 時刻表示形式
            this._sqlMaintenance.HourFormatValue = _hourFormatValue;
            //カラータイプの取得
            this._sqlMaintenance.ColorType = _colorType;
            //音声ライブ
            this._sqlMaintenance.AudioLivePlay = _audioLivePlay;
            //HD300iリフレッシュレート
            this._sqlMaintenance.HD300RefreshRate = _HD300RefreshRate;
            //操作監視サーバー連動の取得
            this._sqlMaintenance.OpeStartMonitor = _opeStartMonitor;
            //画像表示方式の取得
            this._sqlMaintenance.ImageDisplayMethod = _imageDisplayMethod;
            //外部インタフェースの取得
            this._sqlMaintenance.OuterInterface = _outerInterface;
            //ポート番号の取得
            this._sqlMaintenance.OuterInterfacePort = _outerInterfacePort;
            //画面なめらか再生の取得
            this._sqlMaintenance.SmoothFastPlay = _smoothFastPlay;
            // 画面なめらか再生 コマ送り数 の取得
            this._sqlMaintenance.SmoothFastPlaySkip = _smoothFastPlaySkip;
            //魚眼デコードモードの取得
            this._sqlMaintenance.FishEyeDecodeMode = _fishEyeDecodeMode;
            //魚眼デコードの取得
            this._sqlMaintenance.FishEyeDecodeEnabled = _fishEyeDecodeEnabled;
            //顔検索監視連動の取得
            this._sqlMaintenance.FaceSearchMonitorStarter = _faceSearchMonitorStarter;
            //スムース表示
            this._sqlMaintenance.SmoothView = _smoothView;
            //ロゴを表示及びその設定
            this._sqlMaintenance.Logo = _logo;
            //色合いの取得
            this._sqlMaintenance.Halftone = _halftone;
            //フルレンジ
            this._sqlMaintenance.Fullrange = _fullrange;
            //描画モード
            this._sqlMaintenance.Drawmode = _drawmode;
            //MIC音量
            this._sqlMaintenance.MicVolume = _micVolume;
            //表示サイズ使用
            this._sqlMaintenance.UseDisplaySize = _useDisplaySize;

            this._sqlMaintenance.PanelBar = _panelBar;
            this._sqlMaintenance.HierarchyMode = _hierarchyMode;
            this._sqlMaintenance.PlayContinue = _playContinue;
            this._sqlMaintenance.AutoLogout = _autoLogout;
            this._sqlMaintenance.CameraSelectDisplay = _cameraSelectDisplay;
            this._sqlMaintenance.ImageSave = _imageSave;
            this._sqlMaintenance.PlayStream = _playStream;

            this._sqlMaintenance.ToolTipDisplay = _toolTipDisplay;
            //表示情報
            this._sqlMaintenance.ImageInfoDisplay = _imageInfoDisplay;
            //画像情報表示色
            this._sqlMaintenance.ImageInfoDisplayColor = _imageInfoDisplayColor;

            //アラームログ設定
            this._sqlMaintenance.AlarmLog = _alarmLog;
            //機器エラー通知ログ設定
            this._sqlMaintenance.EquipmentErrorLog = _equipmentErrorLog;
            //ネットワークエラー通知ログ設定
            this._sqlMaintenance.NetworkErrorLog = _networkErrorLog;
            //カメラ名称表示
            this._sqlMaintenance.CameraNameDisplay = _cameraNameDisplay;

            //マッププレビュー表示
            this._sqlMaintenance.MapPreview = _mapPreview;
            //カメラ枠線表示
            this._sqlMaintenance.CameraBorder = _cameraBorder;
            //タブ固定設定
            this._sqlMaintenance.TabFixedSetting = _tabFixedSetting;
            //マップ名称表示設定
            this._sqlMaintenance.MapNameDisplay = _mapNameDisplay;
            //フィッシュアイ表示方式
            this._sqlMaintenance.FishEyeDisplayMethod = _fishEyeDisplayMethod;
            //ビデオズーム表示
            this._sqlMaintenance.ZoomVideoDisplay = _zoomVideoDisplay;
            //自由矩形振幅超過の是非
            this._sqlMaintenance.CentralBeyondLimit = _centralBeyondLimit;
            //ジョイスティック操作 移動量
            this._sqlMaintenance.JoystickMovingSpeed = _joystickMovingSpeed;
            //高負荷時の画像間引き
            this._sqlMaintenance.ThinningDuringHighLoad = _thinningDuringHighLoad;
            //プライバシーガードOFF時の表示を停止
            this._sqlMaintenance.AiPrivacyGuardOffDisplay = _aiPrivacyGuardOffDisplay;
            //設備ﾌｨｯｼｭｱｲ１ 表示設定
            this._sqlMaintenance.FishEye1PtzDecodeEnabled = _fishEye1PtzDecodeEnabled;
            //WEB画面表示方法
            this._sqlMaintenance.WebBrowser = _webBrowser;
            //PCパフォーマンスエラー通知確認メッセージ有効/無効設定値
            this._sqlMaintenance.PerformanceCheck = _performanceCheck;
            //PCパフォーマンスエラー通知確認メッセージ自動クローズ設定値
            this._sqlMaintenance.PerformanceMessageAutoClose = _performanceMessageAutoClose;
            //PCパフォーマンスエラー通知確認間隔（秒）設定値
            this._sqlMaintenance.PerformanceInterval = _performanceInterval;
            //PCパフォーマンスエラー通知回数上限（回）設定値
            this._sqlMaintenance.PerformanceErrorCountLimit = _performanceErrorCountLimit;
            //PCパフォーマンスＣＰＵ判定閾値（％）設定値
            this._sqlMaintenance.PerformanceCpuThreshold = _performanceCpuThreshold;
            //PCパフォーマンスメモリ判定閾値（％）設定値
            this._sqlMaintenance.PerformanceMemoryThreshold = _performanceMemoryThreshold;
            //PCパフォーマンスエラー通知回数上限メッセージ有効/無効設定値
            this._sqlMaintenance.PerformanceLimitMessage = _performanceLimitMessage;
            //PCパフォーマンスエラー通知回数上限メッセージ自動クローズ設定値
            this._sqlMaintenance.PerformanceLimitMessageAutoClose = _performanceLimitMessageAutoClose;
            //電子ズーム実行時権限無し時の確認メッセージ表示抑止
            this._sqlMaintenance.ElZoomNoPermissionCheck = _elZoomNoPermissionCheck;
            //モニタ表示時の確認メッセージ表示区分
            this._sqlMaintenance.MonitorConfirmationMessage = _monitorConfirmationMessage;
            #endregion
        }

        /// <summary>
        /// Progress goes to the Progress property, not RemoteStatus, and failures are logged and
        /// turned into Result = 1 instead of being rethrown.
        /// </summary>
        private void workProgressDialog_SaveLocalDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this._sqlMaintenance.ExportDBData();
                this.Progress = 80;
                
                this.Result = _sqlMaintenance.Result;
                // A non-zero Result from the export skips the join and the copy, and Progress
                // still ends at 100.
                if (Result == 0)
                {
                    try
                    {
                        // Runs before the copy, so the file copied from FilePath is the one left
                        // after JoinFile returns.
                        FW.Equipments.CapabilityInfoManager.Instance.JoinFile(_sqlMaintenance.FilePath, _sqlMaintenance.FilePath2, _sqlMaintenance.FilePath3, _sqlMaintenance.FilePath4, FW.Equipments.RecCapabilityInfoManager.FileName);
                        // The overwrite flag replaces an existing file at _saveFilePath.
                        System.IO.File.Copy(this._sqlMaintenance.FilePath, this._saveFilePath, true);
                    }
                    catch (Exception ex)
                    {
                        // The inner catch swallows the error, so the worker still completes
                        // normally and callers must check Result.
                        APLog.Print("TRACE", APLog.LogLevel.ERROR, "DatabaseMaintenance.workProgressDialog_SaveLocalDoWork ex=" + ex.ToString());
                        Result = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from ExportDBData itself, and from anything else in the outer
                // block.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "DatabaseMaintenance.workProgressDialog_SaveLocalDoWork ex=" + ex.ToString());
                Result = 1;
            }
            finally
            {
                // Set on every path, including both failure paths.
                this.Progress = 100;
            }

        }

        /// <summary>
        /// e may be null, so the handler can also be called directly. Then progress goes through
        /// RemoteStatus instead of ReportProgress.
        /// </summary>
        private void workProgressDialog_TLSaveDoWork(object sender, DoWorkEventArgs e)
        {


            // Built by plain string concatenation, so any path separators must already be in
            // ASDBPATH and DB_FILE_ASM300TL.
            string SourceFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300TL;
            try
            {
                if (e != null)
                    this.ReportProgress(MAX_SCREEN_MINI);
                else
                    RemoteStatus.Instance.NoticeStatusChange(MAX_SCREEN_MINI, 0, null, false);

                if (e != null)
                    this.ReportProgress(40);
                else
                    RemoteStatus.Instance.NoticeStatusChange(40, 0, null, false);

                // The matching restart is in finally, so the service is restarted even when the
                // stop or the copy throws.
                SMRemoteObjectManager.Instance.DBMaintenance.StopTimeLineServerService();

                if (e != null)
                    this.ReportProgress(60);
                else
                    RemoteStatus.Instance.NoticeStatusChange(60, 0, null, false);

                if (e != null)
                    this.ReportProgress(80);
                else
                    RemoteStatus.Instance.NoticeStatusChange(80, 0, null, false);

                // ここからファイルCOPYする
                this.Result = _sqlMaintenance.Result;
                
                if (Result == 0)
                {
                    try
                    {
                        string ASTLDBBackupFileName = "";
                        // DB Backに「.tba」を付けて出力する
                        ASTLDBBackupFileName = getASTLDBBackupFileName(this._saveFilePath);
                        // Overwrites an existing backup of the same name.
                        System.IO.File.Copy(SourceFilePath, ASTLDBBackupFileName, true);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("FileCopyError", APLog.LogLevel.ERROR, ex.ToString());
                        // When e is non-null, this value is not sent anywhere here, because only
                        // ReportProgress(100) is called in finally.
                        Result = 1;
                    }
                }
            }
            catch
            {
                // The finally block still restarts the service and reports 100 before the
                // exception leaves the handler.
                throw;
            }
            finally
            {
                SMRemoteObjectManager.Instance.DBMaintenance.StartTimeLineServerService();

                if (e != null)
                    this.ReportProgress(100);
                else
                    RemoteStatus.Instance.NoticeStatusChange(100, Result, null, false);

                // Blocks the worker thread for one second after the final status.
                Thread.Sleep(1000);
            }
        }
        #region "ASTL_DBパッケージファイル名の取得"
        /// <summary>
        /// ASTLDBパッケージファイル名の取得
        /// </summary>
        /// <param name="ASDBBackupFileName"></param>
        /// <returns></returns>
        private string getASTLDBBackupFileName(string ASDBBackupFileName)
        {
            // Without a "." anywhere, lastpos is -1 and Substring throws
            // ArgumentOutOfRangeException, which the caller's catch turns into Result = 1. The
            // last dot may also sit in a folder name: "C:\a.b\db" gives "C:\a.tba".
            int lastpos = ASDBBackupFileName.LastIndexOf(".");
            // Everything from the last dot onward is dropped, so "x.tar.bak" becomes "x.tar"
            // before the new extension is added.
            string tempStr = ASDBBackupFileName.Substring(0, lastpos);
            return tempStr + ".tba";
        }
        #endregion
        /// <summary>
        /// Same sequence as the timeline save, but for the HDD-info database, the HDD SMART-info
        /// service and the ".hba" extension.
        /// </summary>
        private void workProgressDialog_HDDInfoSaveDoWork(object sender, DoWorkEventArgs e)
        {
            #region コピー元DB(パッケージDB設定)

            // Plain concatenation again, so ASDBPATH and DB_FILE_ASM300HDD_INFO must supply the
            // separators.
            string SourceFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300HDD_INFO;

            #endregion コピー元DB(パッケージDB設定)
            try
            {
                if (e != null)
                    this.ReportProgress(MAX_SCREEN_MINI);
                else
                    RemoteStatus.Instance.NoticeStatusChange(MAX_SCREEN_MINI, 0, null, false);

                if (e != null)
                    this.ReportProgress(40);
                else
                    RemoteStatus.Instance.NoticeStatusChange(40, 0, null, false);
                //HDD情報コレクトサービスを停止する
                SMRemoteObjectManager.Instance.DBMaintenance.StopHDDSmartInfoService();

                if (e != null)
                    this.ReportProgress(60);
                else
                    RemoteStatus.Instance.NoticeStatusChange(60, 0, null, false);

                if (e != null)
                    this.ReportProgress(80);
                else
                    RemoteStatus.Instance.NoticeStatusChange(80, 0, null, false);

                // ここからファイルCOPYする
                this.Result = _sqlMaintenance.Result;
                
                if (Result == 0)
                {
                    try
                    {
                        // DB Backに「.hba」を付けて出力する
                        int lastpos = _saveFilePath.LastIndexOf(".");
                        // Same rule as getASTLDBBackupFileName: with no "." the Substring throws,
                        // and the catch below sets Result = 1. For example, "D:\bk\db.bak" becomes
                        // "D:\bk\db.hba".
                        string tempStr = _saveFilePath.Substring(0, lastpos);
                        tempStr = tempStr + ".hba";

                        // Overwrites any existing ".hba" file of that name.
                        System.IO.File.Copy(SourceFilePath, tempStr, true);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("FileCopyError", APLog.LogLevel.ERROR, ex.ToString());
                        Result = 1;
                    }
                }
            }
            catch
            {
                // The finally block still restarts the service and reports completion before the
                // exception propagates.
                throw;
            }
            finally
            {
                //HDD情報コレクトサービスを開始する
                SMRemoteObjectManager.Instance.DBMaintenance.StartHDDSmartInfoService();

                if (e != null)
                    this.ReportProgress(100);
                else
                    RemoteStatus.Instance.NoticeStatusChange(100, Result, null, false);

                // Blocks the worker thread for one second after the final status.
                Thread.Sleep(1000);
            }
        }
    }
}
