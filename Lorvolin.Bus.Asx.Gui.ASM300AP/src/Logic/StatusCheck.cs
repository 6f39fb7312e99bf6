/*
 * Wraps the saving of master data with a stop and restart of the ASDB remote service.
 * SaveMasterDBData only attaches a DoWork handler to the progress dialog. When that work runs, it
 * stops the service and reports progress 50 with the save path as user state. That report is the
 * caller's cue to save and then call FinishProcess, which restarts the service. Result holds the
 * outcome as a CheckResult value.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.ASMServicesManagerService
{
    /// <summary>
    /// マスターデータ保存の前後でサービスを止め・再開する状態確認
    /// 保存の作業(WorkProgressDialog)は ASDB サービスを止めてから 50% を通知し、
    /// 呼び出し側はその通知で保存して FinishProcess でサービスを再開する。
    /// </summary>
    public class StatusCheck
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public enum CheckResult
        {
            /// <summary>成功</summary>
            Successe = 0,
            /// <summary>一般エラー</summary>
            ErrorGeneral,
            /// <summary>サービス停止エラー</summary>
            ErrorServiceStop,
            /// <summary>サービス開始エラー</summary>
            ErrorServiceStart,
            /// <summary>ログ取込エラー</summary>
            ErrorLogImport,
            /// <summary>レジストリ取込エラー</summary>
            ErrorRegistryImport,
        }

        /// <summary>サービス管理の再起動を待つ回数(1秒ごと)</summary>
        private const int RestartWaitCount = 60;

        /// <summary>
        /// 処理結果(CheckResult の値)
        /// </summary>
        public int Result { get; private set; } = (int)CheckResult.Successe;

        /// <summary>
        /// マスターデータ保存の作業を登録する（実行は呼び出し側の RunWork）
        /// </summary>
        /// <param name="saveFilePath">保存先</param>
        /// <param name="wpd">進捗ダイアログ</param>
        public void SaveMasterDBData(string saveFilePath, WorkProgressDialog wpd)
        {
            // Reset when the work is registered, not when it runs.
            Result = (int)CheckResult.Successe;
            wpd.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                APLog.Print("StatusCheck", APLog.LogLevel.Info, "SaveMasterDBData() " + saveFilePath);
                wpd.ReportProgress(10, null);
                try
                {
                    // 保存中に DB を書き換えられないよう ASDB サービスを止める
                    if (SMRemoteObjectWrapper.StopASDBRemoteService() != 0)
                    {
                        // A non-zero return means the stop failed. The work still goes on to
                        // report 50 and leaves the caller to decide whether to save.
                        Result = (int)CheckResult.ErrorServiceStop;
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print("StatusCheck", APLog.LogLevel.Error, "SaveMasterDBData() stop: " + ex.Message);
                    Result = (int)CheckResult.ErrorServiceStop;
                }
                // Cancellation is recorded in e.Cancel, but the remaining progress reports are
                // still sent.
                if (wpd.CancellationPending)
                {
                    e.Cancel = true;
                }
                // 50: 呼び出し側が保存し、FinishProcess でサービスを再開する
                wpd.ReportProgress(50, saveFilePath);
                wpd.ReportProgress(100, null);
            };
        }

        /// <summary>
        /// 保存後にサービスを再開する
        /// </summary>
        /// <param name="result">それまでの処理結果</param>
        public void FinishProcess(int result)
        {
            Result = result;
            try
            {
                // A start failure is recorded only when nothing failed earlier:
                // FinishProcess(ErrorServiceStop) followed by a failed start keeps
                // ErrorServiceStop.
                if (SMRemoteObjectWrapper.StartASDBRemoteService() != 0 && Result == (int)CheckResult.Successe)
                {
                    Result = (int)CheckResult.ErrorServiceStart;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("StatusCheck", APLog.LogLevel.Error, "FinishProcess() start: " + ex.Message);
                if (Result == (int)CheckResult.Successe)
                {
                    Result = (int)CheckResult.ErrorServiceStart;
                }
            }
        }

        /// <summary>
        /// サービス管理(ASMServiceManager)が再起動して応答するまで待つ
        /// </summary>
        /// <returns>応答したら true</returns>
        public bool CheckRestartASMServiceManager()
        {
            // Tries up to 60 times, one second apart, so it gives up after about a minute.
            for (int i = 0; i < RestartWaitCount; i++)
            {
                try
                {
                    // A status of 1 counts as answered; an exception thrown while the manager
                    // restarts just leads to the next try.
                    if (SMRemoteObjectWrapper.GetStatus() == 1)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    // 再起動中は応答しない
                }
                Thread.Sleep(1000);
            }
            APLog.Print("StatusCheck", APLog.LogLevel.Error, "CheckRestartASMServiceManager() no answer");
            return false;
        }
    }
}
