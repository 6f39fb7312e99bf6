/*
 * Runs one timeline service action on a BackgroundWorker. The caller sets ServiceAction, then
 * TimeLineServiceControl wires bw_DoWork and starts the worker, and bw_DoWork reads the action and
 * calls the DBMaintenance remote object. The combined actions handle the ASDB remote service and
 * the timeline server service in a fixed order, taking the second step only when the first returns
 * 0. Success is signalled by reporting progress 180, and exceptions are passed to
 * ExceptionManager.
 */
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class TimeLineServiceRebootControl
    {
        #region Enum
        /// <summary>
        /// Compared against the int ServiceAction, so Reboot and any value not listed here take the
        /// restart path in bw_DoWork.
        /// </summary>
        public enum ServiceActionType
        {
            Reboot = 0,
            Start = 1,
            Stop = 2,
            StartWithAsdbRemote = 3,
            StopWithAsdbRemote = 4
        }
        #endregion

        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        private BackgroundWorker _bw;
        /// <summary>
        /// Read on the worker thread when bw_DoWork runs, so it must be set before
        /// TimeLineServiceControl is called.
        /// </summary>
        private int _serviceAction = 0;
        public int ServiceAction { set { _serviceAction = value; } get { return _serviceAction; } }


        #region Method
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Start")]
        public void TimeLineServiceControl(BackgroundWorker bw)
        {
            // Detaches the handler before attaching it, so reusing the same worker for a second call
            // runs bw_DoWork once per start.
            _bw = bw;
            this._bw.DoWork -= this.bw_DoWork;
            this._bw.DoWork += this.bw_DoWork;
            _bw.WorkerSupportsCancellation = true;
            _bw.WorkerReportsProgress = true;
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy with an
            // earlier run.
            _bw.RunWorkerAsync();
        }

        /// <summary>
        /// バックグラウンド処理、リモートオブジェクトのメソッド呼出し
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                switch (this._serviceAction)
                {
                    case (int)ServiceActionType.Start:
                        SMRemoteObjectManager.Instance.DBMaintenance.StartTimeLineServerService();
                        break;
                    case (int)ServiceActionType.Stop:
                        SMRemoteObjectManager.Instance.DBMaintenance.StopTimeLineServerService();
                        break;
                    case (int)ServiceActionType.StartWithAsdbRemote:
                        // Start order is ASDB remote first, then timeline; a nonzero result skips
                        // the timeline start.
                        if (0 == SMRemoteObjectManager.Instance.DBMaintenance.StartASDBRemoteService())
                        {
                            SMRemoteObjectManager.Instance.DBMaintenance.StartTimeLineServerService();
                        }
                        break;
                    case (int)ServiceActionType.StopWithAsdbRemote:
                        // Stop order is the reverse: timeline first, then ASDB remote only when
                        // the timeline stop returns 0.
                        if (0 == SMRemoteObjectManager.Instance.DBMaintenance.StopTimeLineServerService())
                        {
                             SMRemoteObjectManager.Instance.DBMaintenance.StopASDBRemoteService();
                        }
                        break;
                    default:
                        SMRemoteObjectManager.Instance.DBMaintenance.ReStartTimeLineServerService();
                        break;
                }
                // Reached only when no exception was thrown, so ProgressChanged handlers see 180
                // only after the action completed.
                _bw.ReportProgress(180, null);
            }
            catch (Exception ex)
            {
                // Any exception from the remote calls, including from ReportProgress, is passed to
                // ExceptionManager instead of ending the worker with an error result.
                ExceptionManager.Instance.ThrowException(ex);
            }
        }
        #endregion
    }
}
