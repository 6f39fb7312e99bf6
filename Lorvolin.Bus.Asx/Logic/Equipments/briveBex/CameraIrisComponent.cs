/*
 * Drives the camera iris for one equipment. Open and Close start a repeating CGI post that sends
 * the same iris command every _interval milliseconds until End, Reset or another Open or Close
 * stops it, while Reset sends a single post. Each public call first looks up the channel in the
 * camera list loaded at construction; a channel set for direct access is forwarded to that
 * camera's own CameraIris command and nothing is posted here. The repeat uses a one-shot
 * System.Timers.Timer that IrisClock re-enables after each post, and StopTimer disposes it. _error
 * keeps the last status so Certificate_Error is raised only while _error is 0.
 */
using System.Globalization;
using System.Collections.ObjectModel;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System.Threading;
using System.Timers;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    public class CameraIrisComponent : ICameraIris
    {
        /// <summary>
        /// Argument array for the repeating post, holding the channel number as text; Open or Close
        /// set it before TimerStart reads it.
        /// </summary>
        private string[] _args = null;
        /// <summary>
        /// Static, so one timer slot is shared by every instance of this class, while the locks
        /// below are taken on each instance.
        /// </summary>
        private static System.Timers.Timer _timer = null;
        private briveBexComponent _equipment;
        private const string COMMAND_NAME = "CameraIris";
        /// <summary>
        /// Last CGI status code; Certificate_Error fires only while this is 0, so a run of failures
        /// is reported once. Only StopTimer clears it back to 0, and only when a timer was running.
        /// </summary>
        private int _error = 0;

        /// <summary>
        /// Repeat period in milliseconds; the overloads with timeInterval overwrite it and the new
        /// value stays for later calls made without one.
        /// </summary>
        private int _interval = 1000;
        private string _cgiName = "Iris_End_Cgi";

        private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        //コンストラクタ
        public CameraIrisComponent(IEquipment equipment)
        {
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.CameraIrisComponent()");

            // The cast throws InvalidCastException for equipment of any other type.
            _equipment = (briveBexComponent)equipment;
            // The camera list is read only here, so CheckDirectCamera does not see later changes
            // to it.
            ASDBRemoteObjectWrapper.GetCameraList(_equipment.EquipmentId, ref _cameraModels);
        }

        #region ICameraIris メンバ

        //カメラIRISを開す
        public virtual void Open(int chNo)
        {
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.Open()");

            ICommand directCommand;

            // A direct-access channel returns here even when no command was found, so nothing is
            // sent for it.
            if (this.CheckDirectCamera(chNo, out directCommand))
            {
                if (directCommand != null)
                {
                    ((ICameraIris)directCommand).Open(chNo);
                }
                return;
            }

            // Stopping first keeps a previous Open or Close from repeating alongside the new
            // command.
            this.StopTimer();

            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            _cgiName = "Iris_Open_Cgi";

            this.TimerStart();
        }

        public virtual void Open(int chNo, int timeInterval)
        {
            // Stored before Open runs so TimerStart uses it; a direct camera receives only the
            // channel, not the interval.
            _interval = timeInterval;
            this.Open(chNo);
        }

        //カメラIRISを閉じる
        public virtual void Close(int chNo)
        {
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.Close()");

            ICommand directCommand;

            if (this.CheckDirectCamera(chNo, out directCommand))
            {
                if (directCommand != null)
                {
                    ((ICameraIris)directCommand).Close(chNo);
                }
                return;
            }

            this.StopTimer();

            _args = new string[1];
            _args[0] = chNo.ToString(CultureInfo.CurrentCulture);
            _cgiName = "Iris_Close_Cgi";

            this.TimerStart();
        }

        public virtual void Close(int chNo, int timeInterval)
        {
            _interval = timeInterval;
            this.Close(chNo);
        }

        public virtual void Reset(int chNo)
        {
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.Reset()");

            ICommand directCommand;

            if (this.CheckDirectCamera(chNo, out directCommand))
            {
                if (directCommand != null)
                {
                    ((ICameraIris)directCommand).Reset(chNo);
                }
                return;
            }

            // Reset ends any running Open or Close repetition and then posts a single reset CGI
            // without starting a timer.
            this.StopTimer();

            //1. CGIの引数を作成
            string[] args = new string[1];
            args[0] = chNo.ToString(CultureInfo.CurrentCulture);

            //2. CGI通信
            int statusCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                _equipment.HttpPort,
                _equipment.UserName,
                _equipment.Password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                "Iris_Reset_Cgi",
                _equipment.Uid, args,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref statusCode);

            // Example: after StopTimer _error is 0; a first failing status X calls
            // Certificate_Error(X) and stores X, so a second failure is not reported until _error
            // is 0 again.
            if ((statusCode != (int)CgiStatus.NORMAL_TERMINATION) && (_error == 0))
            {
                _equipment.Certificate_Error(statusCode);
            }
            _error = statusCode;
        }

        public virtual void End(int chNo)
        {
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.End()");

            ICommand directCommand;

            if (this.CheckDirectCamera(chNo, out directCommand))
            {
                if (directCommand != null)
                {
                    ((ICameraIris)directCommand).End(chNo);
                }
                return;
            }

            // With no timer running there is nothing to stop, so End only has an effect after Open
            // or Close started a repetition.
            if (_timer == null)
            {
                return;
            }

            this.StopTimer();
        }

        #endregion


        private void TimerStart()
        {
            APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.TimerStart()");

            // The command is posted once right away, and the timer then repeats it after each
            // interval.
            int statusCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName,
                                                    _equipment.HttpPort,
                                                    _equipment.UserName,
                                                    _equipment.Password,
                                                    _equipment.ProxySetting,
                                                    _equipment.ProxyName,
                                                    _equipment.ProxyPort,
                                                    _equipment.HealthCheckResult,
                                                    _cgiName, _equipment.Uid, _args,
                                                    _equipment.SslFlag,
                                                    _equipment.Authentication,
                                                    ref statusCode);

            if ((statusCode != (int)CgiStatus.NORMAL_TERMINATION) && (_error == 0))
            {
                _equipment.Certificate_Error(statusCode);
            }
            _error = statusCode;

            // AutoReset is false, so Elapsed fires once per enabling; IrisClock re-enables it
            // after its post, so each interval counts from the end of the previous post.
            _timer = new System.Timers.Timer();
            _timer.Elapsed += new ElapsedEventHandler(this.IrisClock);
            _timer.Interval = _interval;
            _timer.AutoReset = false;
            _timer.Enabled = true;	// Enable it
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer elapses; the lock and the null check make a
        /// tick that runs after StopTimer has cleared _timer skip the post.
        /// </summary>
        private void IrisClock(object sender, ElapsedEventArgs e)
        {
            lock (this)
            {
                if (_timer != null)
                {
                    APLog.Print(ConstantManager.ProjectName, APLog.LogLevel.Success, "CameraIrisComponent.IrisClock() cgi=" + _cgiName);
                    int statusCode = 0;
                    ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName,
                                                            _equipment.HttpPort,
                                                            _equipment.UserName,
                                                            _equipment.Password,
                                                            _equipment.ProxySetting,
                                                            _equipment.ProxyName,
                                                            _equipment.ProxyPort,
                                                            _equipment.HealthCheckResult,
                                                            _cgiName, _equipment.Uid, _args,
                                                            _equipment.SslFlag,
                                                            _equipment.Authentication,
                                                            ref statusCode);

                    if ((statusCode != (int)CgiStatus.NORMAL_TERMINATION) && (_error == 0))
                    {
                        _equipment.Certificate_Error(statusCode);
                    }
                    _error = statusCode;

                    // Re-arming here, inside the lock and after the post, is what makes the
                    // one-shot timer repeat.
                    _timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns true for the first camera model whose channel matches and whose GetTarget is
        /// DIRECT, with command set to the CameraIris command registered for that camera's id;
        /// command can still be null when true is returned. Returns false with a null command when
        /// no model matches, including when the list is empty.
        /// </summary>
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            bool ret = false;
            command = null;

            foreach (CameraModel model in _cameraModels)
            {
                if (model.ChannelId == chNo && model.GetTarget == (int)EQUIPMENT_CAMERA_GET_METHOD.DIRECT)
                {
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(model.CameraId, COMMAND_NAME, null);
                    command = commandInfo.Command;
                    ret = true;
                    break;
                }
            }

            return ret;
        }


        private void StopTimer()
        {
            lock (this)
            {
                if (_timer != null)
                {
                    // Disposing stops further Elapsed events; _error is cleared so the next run
                    // reports its first failure again.
                    _timer.Dispose();
                    _timer = null;
                    _error = 0;
                }
            }
        }

    }
}
